/*
 * Sends the award detail view model's icon and id to ShowAwardImage. A null icon or an id of 0 is
 * ignored, so the image keeps its previous values in those cases.
 */
namespace TaldeTec
{
	using UnityEngine;
	using UniRx;

	public class ShowAwardView : ShowAwardViewBase
	{

	    public ShowAwardView()
	    {

	    }

	    public override void ItemIconChanged(Texture2D arg1)
	    {
	        if (arg1 == null)
	        {
	            return;
	        }

	        ShowAwardImage.SetIcon(arg1);

        }

	    public override void ItemIdChanged(int arg1)
	    {
            if (arg1 == 0)
                return;
	        ShowAwardImage.SetId(arg1);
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
