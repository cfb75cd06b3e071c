/*
 * Passes the atlas detail view model's picture and place id on to the AtlasDetailObj component
 * whenever they change.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using TaldeTec;


namespace TaldeTec
{
    public class AtlasDetailView : AtlasDetailViewBase
    {
        public AtlasDetailView()
        {
        }


        public override void PictureChanged(Texture2D arg1)
        {
            // A null texture is ignored, so the image already shown stays in place.
            if (arg1 == null) return;
            AtlasDetailObj.SetImage(arg1);
        }

        public override void PlaceIdChanged(int arg1)
        {
            // Every id is forwarded, including zero.
            AtlasDetailObj.SetPlaceId(arg1);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
