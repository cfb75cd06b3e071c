/*
 * A base view component that reads its bound view model as a PlaceThemeItemViewModel. It publishes
 * ClickPlaceCommand objects into that view model's ClickPlace stream, with Sender set to the view
 * model.
 */
using FensaBex;
using TaldeTec;
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


namespace TaldeTec
{
	public class PlaceThemeImageObjBase : ViewComponent
	{
	    public PlaceThemeImageObjBase () : base()
		{
		}
	    
		public virtual PlaceThemeItemViewModel PlaceThemeItem
	    {
	        get
	        {
	            // This is a direct cast, so it throws if the View is bound to a view model of
	            // another type.
	            return (PlaceThemeItemViewModel) View.ViewModelObject;
	        }
	    }
	    
		
	    
	    public virtual void ExecuteClickPlace()
	    {
	         PlaceThemeItem.ClickPlace.OnNext(new ClickPlaceCommand() { Sender = PlaceThemeItem });
	    }
	    
	    public virtual void ExecuteClickPlace(ClickPlaceCommand command)
	    {
	        // This overwrites any Sender the caller had already set on the command.
	        command.Sender = PlaceThemeItem;
	        PlaceThemeItem.ClickPlace.OnNext(command);
	    }
	    
	}

}
