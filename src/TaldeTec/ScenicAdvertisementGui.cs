/*
 * Shows a titled image-and-text view: args[0] is the title and args[1] is loaded into NoteView.
 * The header is built asynchronously on Init, so the title is applied by whichever comes second,
 * SetArgs or header creation.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using UnityEngine;

namespace TaldeTec
{
    public class ScenicAdvertisementGui : BaseGui
    {
        public ImageTextView NoteView;
        private GuiHeader _header;
        private string _title;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            _header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            _header.Init(this, _title ?? string.Empty, GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // Expects at least two arguments, and both are converted to strings.
            _title = args[0].ToString();
            if (_header != null) _header.SetTitle(_title);
            NoteView.Load(args[1].ToString());
        }
    }
}
