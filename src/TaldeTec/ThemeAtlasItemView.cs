/*
 * Shows each non-null Picture value through ThemeAtlasPicture.SetImage.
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
    public class ThemeAtlasItemView : ThemeAtlasItemViewBase {
        #region Binding functions
        public override void PictureChanged(Texture2D arg1) {
            // A null picture is skipped, so SetImage only ever receives a texture.
            if(arg1 == null) return;
             this.ThemeAtlasPicture.SetImage(arg1); 
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }

        #endregion
    }
}
