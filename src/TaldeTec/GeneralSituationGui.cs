/*
 * Builds the header for the overview page. Init gets the GameObjectRef lookup and hands it to an
 * async helper, which creates a GuiHeader under the "Header" slot and sets its title.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Newtonsoft.Json;


namespace TaldeTec
{
    public class GeneralSituationGui : BaseGui
    {
        public GeneralSituationGui()
        {
        }

        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenUiGameobject(refs);
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "概况", GuiHeader.BackType.Normal);
        }
    }
}
