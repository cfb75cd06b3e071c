/*
 * Gives a view component typed access to its view's accomplishment item view model, and pushes
 * click commands into that view model's ClickAccomplishment stream. ClickAccomplishmentCommand is
 * the empty command type that stream carries.
 */
using TaldeTec;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class AccomplishmentImageBase : uFrame.MVVM.Views.ViewComponent
    {
        /// <summary>
        /// 成就图标信息
        /// </summary>
        public virtual AccomplishmentItemViewModel AccomplishmentItem
        {
            // The cast runs on every read, so the view must be bound to an
            // AccomplishmentItemViewModel.
            get { return (AccomplishmentItemViewModel)View.ViewModelObject; }
        }

        /// <summary>
        /// 点击成就事件
        /// </summary>
        public virtual void ExecuteClickAccomplishment()
        {
            this.AccomplishmentItem.ClickAccomplishment.OnNext(new ClickAccomplishmentCommand()
            {
                Sender = AccomplishmentItem,
            });
        }

        /// <summary>
        /// 点击成就事件
        /// </summary>
        public virtual void ExecuteClickAccomplishment(ClickAccomplishmentCommand command)
        {
            // Any Sender already set on the passed command is overwritten with this item.
            command.Sender = AccomplishmentItem;
            this.AccomplishmentItem.ClickAccomplishment.OnNext(command);
        }
    }
    public class ClickAccomplishmentCommand : ViewModelCommand
    {

    }
}
