/*
 * Passes the atlas item's picture, picture index and place id on to the AtlasItemImage component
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
    public class AtlasItemView : AtlasItemViewBase
    {
        public AtlasItemView()
        {
        }


        public override void AtlasPictureChanged(Texture2D arg1)
        {
            // Null textures are dropped, leaving the current image as it is.
            if (arg1 == null) return;
            AtlasItemImage.SetImage(arg1);
        }

        public override void PictureIndexChanged(int arg1)
        {
            AtlasItemImage.SetIndex(arg1);
        }

        public override void PlaceIdChanged(int arg1)
        {
            // A place id of 0 is skipped and the previous id stays, so 7 reaches SetPlaceId but 0
            // does not. PictureIndexChanged, by contrast, forwards every value.
            if (arg1 == 0) return;
            AtlasItemImage.SetPlaceId(arg1);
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
