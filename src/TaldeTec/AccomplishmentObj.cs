/*
 * Lets a view component ask its accomplishments view model to fetch accomplishments by pushing a
 * GetAccomplishmentsCommand into that view model's GetAccomplishments stream, with the view model
 * as sender. AccomplishmentObj adds nothing to its base, and the command carries no data of its
 * own.
 */
using Assets.Code.Accomplishment.Dto;
using TaldeTec;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class AccomplishmentObjBase : ViewComponent
    {
        /// <summary>
        /// 成就
        /// </summary>
        public virtual AccomplishmentsViewModel Accomplishments
        {
            // The cast runs on every read, so the view must be bound to an
            // AccomplishmentsViewModel.
            get { return (AccomplishmentsViewModel)View.ViewModelObject; }
        }

        /// <summary>
        /// 获取成就
        /// </summary>
        public virtual void ExecuteGetAccomplishments()
        {
            this.Accomplishments.GetAccomplishments.OnNext(new GetAccomplishmentsCommand()
            {
                Sender = Accomplishments,
            });
        }

        /// <summary>
        /// 获取成就
        /// </summary>
        public virtual void ExecuteGetAccomplishments(GetAccomplishmentsCommand command)
        {
            command.Sender = Accomplishments;
            this.Accomplishments.GetAccomplishments.OnNext(command);
        }
    }
    public class AccomplishmentObj : AccomplishmentObjBase
    {

    }
    public class GetAccomplishmentsCommand : ViewModelCommand
    {

    }
}
