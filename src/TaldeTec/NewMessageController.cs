using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Only forwards to the base behaviour.
    /// </summary>
    public class NewMessageController : NewMessageControllerBase
    {
        public override void InitializeNewMessage(NewMessageViewModel viewModel)
        {
            base.InitializeNewMessage(viewModel);
        }

        public override void HaveNewMessage(NewMessageViewModel viewModel)
        {
            base.HaveNewMessage(viewModel);
        }
    }
}
