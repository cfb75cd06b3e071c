using System.Collections;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Detail screen of one figure (图鉴详情), hosting FigureDetailGuiView. Args are (figureId,
    /// exploreId[, false]): the extra false opens a figure the user has not found yet, which shows
    /// the "Null" panel instead of the "Info" panel and hides the pictures.
    /// The "ArBtn" opens the figure's model (ModelDisplayGui with the explore id), "ShareBtn" shares
    /// the figure's share picture (ShareGui). Setting IsReadyToPlayEffect before the screen has
    /// appeared shows the "GetEffect" object for EffectSeconds once it has.
    /// </summary>
    public class FigureDetailGui : BaseGui
    {
        public FigureDetailGuiView View;
        public float EffectSeconds = 2f;

        private GameObjectRef _refs;
        private int _figureId;
        private int _exploreId;
        private bool _isGot;

        /// <summary>
        /// Plays the "found" effect once the screen has appeared (set by the AR role screen after a
        /// figure was won).
        /// </summary>
        public bool IsReadyToPlayEffect
        {
            get { return _isReadyToPlayEffect; }
            set
            {
                _isReadyToPlayEffect = value;
                // Set after the screen has already appeared (no transition): play at once.
                if (value && IsOpened)
                    OnAppearEnd();
            }
        }

        private bool _isReadyToPlayEffect;

        public override void Init()
        {
            base.Init();
            View.ViewModelObject = uFrameKernel.Container.Resolve<FigureDetailGuiController>().Create("FigureDetailGui");
            _refs = GetComponent<GameObjectRef>();
            OpenHeader(_refs);
            EventTriggerListener.Get(_refs["ArBtn"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<ModelDisplayGui>(_exploreId);
            };
            EventTriggerListener.Get(_refs["ShareBtn"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<ShareGui>(View.ShareTexture, _exploreId);
            };
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "图鉴详情", GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            _figureId = (int)args[0];
            _exploreId = args.Length > 1 ? (int)args[1] : 0;
            _isGot = args.Length < 3 || (bool)args[2];
            _refs["Info"].SetActive(_isGot);
            _refs["Null"].SetActive(!_isGot);
            _refs["ShareBtn"].SetActive(_isGot);
            _refs["GetEffect"].SetActive(false);
            if (!_isGot)
                View.HideFigureImage();
            View.ExecuteRefreshFigureDetail(_figureId);
        }

        public override void OnAppearEnd()
        {
            base.OnAppearEnd();
            if (_isReadyToPlayEffect)
            {
                _isReadyToPlayEffect = false;
                StartCoroutine(PlayEffect());
            }
        }

        private IEnumerator PlayEffect()
        {
            var effect = _refs["GetEffect"];
            effect.SetActive(true);
            yield return new WaitForSeconds(EffectSeconds);
            effect.SetActive(false);
        }

        public override void Close()
        {
            base.Close();
            StopAllCoroutines();
            _isReadyToPlayEffect = false;
        }
    }
}
