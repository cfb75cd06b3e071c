/*
 * Forwards the place icon, theme icon and place id to PlaceThemeImageObj, ignoring null textures
 * and a zero id, and publishes a ClickPlaceThemeEvent from Click.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.IOC;
using UniRx;


namespace TaldeTec {
    public class PlaceThemeView : PlaceThemeViewBase {
        #region Binding functions
        public override void PlaceIconChanged(Texture2D arg1) {
            // A null texture never reaches SetIcon.
            if(arg1 == null) return;
            this.PlaceThemeImageObj.SetIcon(arg1);
        }
        public override void PlaceThemeIconChanged(Texture2D arg1) {
            if(arg1 == null) return;
            this.PlaceThemeImageObj.SetFigure(arg1); 
        }
        public override void PlaceIdChanged(int arg1) {
            // Zero is treated as no place and is not forwarded to SetId.
            if(arg1 == 0) return;
            this.PlaceThemeImageObj.SetId(arg1);
        }

        #endregion
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }

        /// <summary>
        /// Publishes an event carrying the given id rather than pushing the model's ClickPlace
        /// command.
        /// </summary>
        public void Click(int placeId)
        {
            this.Publish(new ClickPlaceThemeEvent()
            {
                PlaceId = placeId,
            });
        }
    }
}
