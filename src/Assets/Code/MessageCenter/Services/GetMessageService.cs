using uFrame.Kernel;

namespace Assets.Code.MessageCenter.Services
{
    /// <summary>
    /// The message centre's second service, registered next to MessageService by
    /// MessageCenterLoader. Nothing in the app calls into it, so it adds nothing to the kernel's
    /// service steps (Setup, Loaded).
    /// </summary>
    public class GetMessageService : SystemService
    {
    }
}
