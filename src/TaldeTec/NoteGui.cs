using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class NoteGui : BaseGui
    {
        public ImageTextView NoteView;
        private GuiHeader _header;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenUiGameobject(refs);
        }

        /// <summary>
        /// async void: _header stays null until creation completes, so SetArgs uses it only if it
        /// has been set by then.
        /// </summary>
        private async void OpenUiGameobject(GameObjectRef refs)
        {
            _header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            _header.Init(this, string.Empty, GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // The first arg is the title and the optional second is the article; either may be
            // left out.
            if(args.Length>0)
                _header.SetTitle(args[0].ToString());
            // A null article arg is skipped.
            if(args.Length>1 && args[1]!=null)
                NoteView.Load(args[1].ToString());
        }
    }
}
