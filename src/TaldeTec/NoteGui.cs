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
        private string _title;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenUiGameobject(refs);
        }

        /// <summary>
        /// async void: _header stays null until creation completes, so SetArgs uses it only if it
        /// has been set by then; a title that came first is put in when it is.
        /// </summary>
        private async void OpenUiGameobject(GameObjectRef refs)
        {
            _header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            _header.Init(this, _title ?? string.Empty, GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // The first arg is the title and the optional second is the article; either may be
            // left out.
            if(args.Length>0)
                _title = args[0].ToString();
            if(args.Length>0 && _header!=null)
                _header.SetTitle(_title);
            // A null article arg is skipped.
            if(args.Length>1 && args[1]!=null)
                NoteView.Load(args[1].ToString());
        }
    }
}
