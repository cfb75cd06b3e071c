/*
 * Gives a view component typed access to its view's PersonalInfoViewModel and pushes personal info
 * commands into that view model's command streams. PersonalInfo casts View.ViewModelObject on
 * every read, so the view must be bound to a PersonalInfoViewModel.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
	public class NicknameTextBase : ViewComponent
	{
		
		public virtual PersonalInfoViewModel PersonalInfo
		{
			get
			{
				return (PersonalInfoViewModel)this.View.ViewModelObject;
			}
		}
		
		public virtual void ExecuteChangePersonalInfo()
		{
			this.PersonalInfo.ChangePersonalInfo.OnNext(new ChangePersonalInfoCommand() { Sender = this.PersonalInfo } );
		}
		
		public virtual void ExecuteGetPersonalInfo()
		{
			this.PersonalInfo.GetPersonalInfo.OnNext(new GetPersonalInfoCommand() { Sender = this.PersonalInfo } );
		}
		
		/// <summary>
		/// The overloads that take a command overwrite any Sender already set on it before
		/// publishing it with OnNext.
		/// </summary>
		public virtual void ExecuteChangePersonalInfo(ChangePersonalInfoCommand command)
		{
			command.Sender = this.PersonalInfo;
			this.PersonalInfo.ChangePersonalInfo.OnNext(command);
		}
		
		public virtual void ExecuteGetPersonalInfo(GetPersonalInfoCommand command)
		{
			command.Sender = this.PersonalInfo;
			this.PersonalInfo.GetPersonalInfo.OnNext(command);
		}
		
	}
}
