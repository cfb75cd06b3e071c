/*
 * Shows the details of one figure. When a bound image URL changes, it fetches the texture through
 * ImageCacheService and puts it into an Image; when the figure type changes, it toggles the AR
 * button. The big-image URL fills both _figureBigIcon and _nullFigureIcon. The share URL is only
 * loaded into ShareTexture for other code to read. HideFigureImage shrinks both big images to zero
 * scale, and the next non-empty ImagesChanged sets them back to full scale once loading finishes.
 */
namespace TaldeTec {
    using System;
    using FensaBex.Common;
    using UnityEngine;
    using UnityEngine.UI;

    public class FigureDetailGuiView : FigureDetailGuiViewBase
    {
        [SerializeField]
        private Image _figureSmallIcon;
        [SerializeField]
        private Image _figureBigIcon;
        [SerializeField]
        private Image _nullFigureIcon;
        [SerializeField]
        private GameObject _arBtn;
        public Texture2D ShareTexture;

        /// <summary>
        /// This is async void, so the caller regains control at the first await and the sprites
        /// change later. A null or empty URL leaves the current sprites and scale as they are.
        /// </summary>
        public async override void ImagesChanged(string arg1)
        {
            base.ImagesChanged(arg1);

            if (!string.IsNullOrEmpty(arg1))
            {
                var image = this._figureBigIcon;
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
                UnityUtils.ChangeImageSprite(image, texture);
                this._figureBigIcon.SetNativeSize();
                image = this._nullFigureIcon;
                texture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
                UnityUtils.ChangeImageSprite(image, texture);
                this._nullFigureIcon.SetNativeSize();

                this._figureBigIcon.transform.localScale = Vector3.one;
                this._nullFigureIcon.transform.localScale = Vector3.one;
            }
            
        }

        public void HideFigureImage()
        {
            _figureBigIcon.transform.localScale = Vector3.zero;
            _nullFigureIcon.transform.localScale = Vector3.zero;
        }

        public async override void ShareImageChanged(string arg1)
        {
            base.ShareImageChanged(arg1);

            if (!string.IsNullOrEmpty(arg1))
            {
                this.ShareTexture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
            }
        }

        public async override void FigurePicturesChanged(string arg1)
        {
            base.FigurePicturesChanged(arg1);

            if (!string.IsNullOrEmpty(arg1))
            {
                var image = this._figureSmallIcon;
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
                UnityUtils.ChangeImageSprite(image, texture);
            }
        }

        public override void FigureTypeChanged(int arg1)
        {
            base.FigureTypeChanged(arg1);


            // A type of 0 hides the AR button, and any other value shows it.
            _arBtn.SetActive(arg1 != 0);
        }
    }
}
