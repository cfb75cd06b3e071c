/*
 * Pushes IdChange and BackBtn commands into the PublicPlaceDetailInfoViewModel bound to its View,
 * reading and casting View.ViewModelObject on each call. Parameterless overloads create a fresh
 * command, while overloads that take a command replace its Sender with the view model before
 * pushing, so a null command throws.
 */
using UniRx;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using TaldeTec;

namespace TaldeTec
{
    public class PPIntroBase : ViewComponent
    {
        
        public virtual PublicPlaceDetailInfoViewModel PublicPlaceDetailInfo
        {
           get { return (PublicPlaceDetailInfoViewModel)View.ViewModelObject; }
        }
        public virtual void ExecuteIdChange()
        {
            PublicPlaceDetailInfo.IdChange.OnNext(new IdChangeCommand(){
                Sender = PublicPlaceDetailInfo        });
        }
        public virtual void ExecuteBackBtn()
        {
            PublicPlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand(){
                Sender = PublicPlaceDetailInfo        });
        }
        public virtual void ExecuteIdChange(IdChangeCommand command)
        {
            command.Sender = PublicPlaceDetailInfo;
            PublicPlaceDetailInfo.IdChange.OnNext(command);
        }
        public virtual void ExecuteBackBtn(BackBtnCommand command)
        {
            command.Sender = PublicPlaceDetailInfo;
            PublicPlaceDetailInfo.BackBtn.OnNext(command);
        }
    }
}
