/*
 * A base view component that exposes its View's bound view model cast to ThemeAtlasItemViewModel,
 * and the cast throws if another type is bound.
 */
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


namespace TaldeTec
{
	public class ThemeAtlasPictureBase : ViewComponent
	{
	    public ThemeAtlasPictureBase () : base()
		{
		}
	    
		public virtual ThemeAtlasItemViewModel ThemeAtlasItem
	    {
	        get
	        {
	            return (ThemeAtlasItemViewModel) View.ViewModelObject;
	        }
	    }
	    
	}
	
}
