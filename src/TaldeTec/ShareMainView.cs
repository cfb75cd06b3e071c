/*
 * Share-screen view built on ShareMainViewBase. It draws icon changes onto the ShareIcon image and
 * calls SetIcon on DownLoadIcon when the view model is initialized. Each SharePop change also
 * fires the Pop command.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using FensaBex.Common;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ShareMainView : ShareMainViewBase
    {
        public override void IconChanged(UnityEngine.Texture2D arg1)
        {
            // The ShareIcon getter creates or finds the component if the serialized reference is
            // null.
            UnityUtils.ChangeImageSprite(ShareIcon.GetComponent<Image>(), arg1);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            DownLoadIcon.SetIcon();
        }

        public override void Bind()
        {
            base.Bind();
            
        }

        public override void SharePopChanged(string arg1)
        {
            base.SharePopChanged(arg1);
            // Fires on every SharePop change the binding reports, and raises Pop with this view's
            // model as Sender.
            ExecutePop();
            ExecuteIntro(arg1);
        }

        void ExecuteIntro(string arg1)
        {
        }
    }
}
