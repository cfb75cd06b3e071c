/*
 * Builds this screen's header: on Init it creates a shared header under the "Header" reference and
 * gives it a fixed title and the normal back type.
 */
using FensaBex.Common;
using System;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class AllTravelNotesGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
        }

        /// <summary>
        /// Init returns before this finishes, because the header is created asynchronously.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "全部游记", GuiHeader.BackType.Normal);
        }
    }
}
