/*
 * Registers the message-center pieces in the IOC container. The base loader registers a view-model
 * manager for NewMessageViewModel and the NewMessageController. The subclass then adds
 * MessageService and GetMessageService as services.
 */
using Assets.Code.MessageCenter.Services;
using uFrame.MVVM;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using TaldeTec;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class MessageCenterLoaderBase : SystemLoader
    {
        private NewMessageController _NewMessageController;

		public MessageCenterLoaderBase()
        {
        }

        [Inject]
        public virtual NewMessageController NewMessageController
        {
            get
            {
                // If nothing was injected, the first read builds the controller through the
                // container, so its own injections are filled, and caches it for later reads.
                if (_NewMessageController == null)
                {
                     _NewMessageController = Container.CreateInstance(typeof(NewMessageController), null) as NewMessageController;
                }
                return _NewMessageController;
            }
            set { _NewMessageController = value;  }
        }

        public override void Load()
        {
            Container.RegisterViewModelManager<NewMessageViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<NewMessageViewModel>());
            Container.RegisterController<NewMessageController>(this.NewMessageController);
        }
	}
}

namespace TaldeTec
{
    public class MessageCenterLoader : MessageCenterLoaderBase
    {
        public override void Load()
        {
            // base.Load runs first, so the view-model manager and controller are registered before
            // the two services.
            base.Load();
            Container.RegisterService(new Assets.Code.MessageCenter.Services.MessageService());
            Container.RegisterService(new Assets.Code.MessageCenter.Services.GetMessageService());

        }
    }
}
