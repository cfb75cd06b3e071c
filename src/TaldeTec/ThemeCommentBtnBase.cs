/*
 * A base button component that treats its bound view model as a ThemeGuiViewModel. It pushes
 * RefreshCommand objects into that view model's Refresh stream, with Sender set to the view model.
 */
using FensaBex;
using TaldeTec;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


namespace TaldeTec
{
	public class ThemeCommentBtnBase : ViewComponent
	{
	    public ThemeCommentBtnBase () : base()
		{
		}
	    
		public virtual ThemeGuiViewModel ThemeGui
	    {
	        get
	        {
	            return (ThemeGuiViewModel) View.ViewModelObject;
	        }
	    }
	    
		
	    
	    public virtual void ExecuteRefresh()
	    {
	         ThemeGui.Refresh.OnNext(new RefreshCommand() { Sender = ThemeGui });
	    }
	    
	    public virtual void ExecuteRefresh(RefreshCommand command)
	    {
	        // This replaces whatever Sender the caller supplied on the command.
	        command.Sender = ThemeGui;
	        ThemeGui.Refresh.OnNext(command);
	    }
	    
	}

}
