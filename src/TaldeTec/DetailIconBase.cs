/*
 * Routes UI actions to the PublicPlaceDetailInfoViewModel bound to the owning view. Each Execute
 * method publishes a command on the view model stream of the same name, with Sender set to that
 * view model. The parameterless forms build a fresh command, and the overloads publish one the
 * caller supplies.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using TaldeTec;

namespace TaldeTec
{ 
    public class DetailIconBase : uFrame.MVVM.Views.ViewComponent
    {
        #region AUTO-GENERATED
        public DetailIconBase()
        {
        }
		#region PROPERTIES
		public virtual PublicPlaceDetailInfoViewModel PublicPlaceDetailInfo
		{
			get
			{
				return (PublicPlaceDetailInfoViewModel)View.ViewModelObject;
			}
		}
		#endregion
		#region COMMAND EVENTS
		public virtual void ExecuteIdChange()
		{
			PublicPlaceDetailInfo.IdChange.OnNext(new IdChangeCommand() { Sender = PublicPlaceDetailInfo});
		}
		
		public virtual void ExecuteBackBtn()
		{
			PublicPlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand() { Sender = PublicPlaceDetailInfo});
		}
		
		public virtual void ExecuteIdChange(IdChangeCommand command)
		{
			// This overwrites any Sender the caller set. A null command throws here, before
			// anything is published.
			command.Sender = PublicPlaceDetailInfo;
			PublicPlaceDetailInfo.IdChange.OnNext(command);
		}
		
		public virtual void ExecuteBackBtn(BackBtnCommand command)
		{
			command.Sender = PublicPlaceDetailInfo;
			PublicPlaceDetailInfo.BackBtn.OnNext(command);
		}

		#endregion

		#endregion
    }
}
