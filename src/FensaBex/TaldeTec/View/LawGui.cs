/*
 * Shows the user agreement page under a shared header and, a fixed delay after each open, sets its
 * scroll content's height to that of the content's first child.
 */
using FensaBex.Common;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
	public class LawGui : BaseGui 
	{
        // Methods
        public LawGui()
            : base() 
        { 
		}

        public override void Init()
		{
            base.Init();

            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
        }
        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }

        public override void Open()
        {
            base.Open();
            StartCoroutine(SetContentH());
        }

        /// <summary>
        /// Init does not wait for this async void method; the header is set up with its title and
        /// back behaviour only once CreateUIGameObject completes.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
            header.Init(this, "用户协议", GuiHeader.BackType.Normal);
        }

        /// <summary>
        /// Waits a fixed 2 seconds so the content can lay out, then copies the first child's height
        /// to Content. Content needs at least one child, or GetChild(0) throws.
        /// </summary>
        IEnumerator SetContentH()
        {
            yield return new WaitForSeconds(2f);
            var refs = GetComponent<GameObjectRef>();
            var height = refs["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;
            refs["Content"].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
