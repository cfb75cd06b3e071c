/*
 * Sets a label's text and, at the end of that frame, resizes the height of the Image on the same
 * object to fit it; Awake must have run first so the Image is found.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DialogFrame : MonoBehaviour
    {
        [SerializeField]
        private Text _content;
        private Image _bg;
        [SerializeField]
        private float _bgOffest = 100f;

        private void Awake()
        {
            _bg = transform.GetComponent<Image>();
        }
        public void SetContent(string content)
        {
            _content.text = content;
            StartCoroutine(ResetBgSize());
        }

        IEnumerator ResetBgSize()
        {
            yield return new WaitForEndOfFrame();

            var size = _bg.rectTransform.sizeDelta;

            // With the default offset of 100, a preferred height of 240 gives a height of 340; the
            // width is kept.
            size.y = _content.preferredHeight + _bgOffest;

            _bg.rectTransform.sizeDelta = size;

        }
    }
}
