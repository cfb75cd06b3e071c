/*
 * Forwards each bound property of a box item view model (picture, item type, id and count)
 * straight to the BoxItemImage component, which does all the rendering.
 */
namespace TaldeTec
{
	using UnityEngine;
	using UniRx;

	public class BoxItemView : BoxItemViewBase
	{

	    public BoxItemView()
	    {

	    }

        /// <summary>
        /// No null or range checks are made here, so every value, including a null texture, reaches
        /// BoxItemImage unchanged.
        /// </summary>
        public override void BoxPictureChanged(UnityEngine.Texture2D arg1)
        {
            BoxItemImage.SetAwardIcon(arg1);
        }
        public override void ItemTypeChanged(int arg1)
        {
            BoxItemImage.SetItemType(arg1);
        }

        public override void BoxIdChanged(int arg1)
        {
            BoxItemImage.SetItemId(arg1);
        }

        public override void BoxCountChanged(int arg1)
        {
            BoxItemImage.SetCount(arg1);
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
	    {
	        base.InitializeViewModel(model);
	    }
	    
	    public override void Bind()
	    {
	        base.Bind();
	    }
	}
}
