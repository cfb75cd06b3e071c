/*
 * Lets a view component reach its view's UserIconViewModel and publish change, set and get user
 * icon commands on that view model's streams. The UserIcon property casts View.ViewModelObject on
 * every read, so it throws an InvalidCastException if the view holds another view model type.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
	public class UserIconImageBase : ViewComponent
	{
		
		public virtual UserIconViewModel UserIcon
		{
			get
			{
				return (UserIconViewModel)this.View.ViewModelObject;
			}
		}
		
		public virtual void ExecuteChangeUserIcon()
		{
			this.UserIcon.ChangeUserIcon.OnNext(new ChangeUserIconCommand() { Sender = this.UserIcon } );
		}
		
		public virtual void ExecuteSetUserIcon()
		{
			this.UserIcon.SetUserIcon.OnNext(new SetUserIconCommand() { Sender = this.UserIcon } );
		}
		
		public virtual void ExecuteGetUserIcon()
		{
			this.UserIcon.GetUserIcon.OnNext(new GetUserIconCommand() { Sender = this.UserIcon } );
		}
		
		/// <summary>
		/// These overloads reuse the caller's command but always replace its Sender with the
		/// current view model before OnNext.
		/// </summary>
		public virtual void ExecuteChangeUserIcon(ChangeUserIconCommand command)
		{
			command.Sender = this.UserIcon;
			this.UserIcon.ChangeUserIcon.OnNext(command);
		}
		
		public virtual void ExecuteSetUserIcon(SetUserIconCommand command)
		{
			command.Sender = this.UserIcon;
			this.UserIcon.SetUserIcon.OnNext(command);
		}
		
		public virtual void ExecuteGetUserIcon(GetUserIconCommand command)
		{
			command.Sender = this.UserIcon;
			this.UserIcon.GetUserIcon.OnNext(command);
		}
		
	}
}
