/*
 * Keeps each NewMessage view model's isNewMessage flag in step with the mailbox. Every
 * RefreshMainEmailRedPointEvent runs HaveNewMessage on all managed view models, and each run asks
 * EmailServicer.HasEmail.
 */
using UnityEngine;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    public class NewMessageController : NewMessageControllerBase
    {
        [Inject] public EmailServicer EmailServicer { get; set; }

        public override void Setup()
        {
            base.Setup();
            // The red dot follows the mailbox: login, the main screen, reads, claims and hub pushes ask again.
            this.OnEvent<RefreshMainEmailRedPointEvent>().Subscribe(evt =>
            {
                foreach (var viewModel in NewMessageViewModels)
                    HaveNewMessage(viewModel);
            });
        }

        public override void InitializeNewMessage(NewMessageViewModel viewModel)
        {
            base.InitializeNewMessage(viewModel);
        }

        public override async void HaveNewMessage(NewMessageViewModel viewModel)
        {
            base.HaveNewMessage(viewModel);
            // The flag is set only after HasEmail completes, so HaveNewMessage can return to its
            // caller before the value changes.
            viewModel.isNewMessage = await EmailServicer.HasEmail();
        }
    }
}
