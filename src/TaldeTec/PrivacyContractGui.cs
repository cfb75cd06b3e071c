/*
 * Shows a privacy policy screen with a header created asynchronously under the Header child. Two
 * seconds after each Open, it resizes the Content rect vertically to its first child's height.
 */
using FensaBex.Common;
using System.Collections;
using UnityEngine;

namespace TaldeTec
{
    using FensaBex.TaldeTec.View;

    public class PrivacyContractGui : BaseGui
    {
        public PrivacyContractGui() { }

        public override void Init()
        {
            base.Init();

            var refs = GetComponent<GameObjectRef>();

            OpenHeader(refs);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var guiHeader = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            guiHeader.Init(this, "隐私政策", GuiHeader.BackType.Normal);
        }

        public override void Open()
        {
            base.Open();

            StartCoroutine(SetContentH());
        }

        IEnumerator SetContentH()
        {
            // Waits a fixed two seconds before measuring. Content needs at least one child with a
            // RectTransform, or GetChild throws.
            yield return new WaitForSeconds(2);

            var refs = GetComponent<GameObjectRef>();

            var height = refs["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;
            refs["Content"].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
        }
    }
}
