/*
 * Builds this screen's header: on Init it creates a shared header under the "Header" reference and
 * gives it a fixed title and the normal back type.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using UnityEngine;

namespace TaldeTec
{
    public class AllTravelHotelGui : BaseGui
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
            header.Init(this, "全部酒店", GuiHeader.BackType.Normal);
        }
    }
}
