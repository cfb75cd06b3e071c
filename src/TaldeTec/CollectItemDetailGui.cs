/*
 * Shows the detail popup for one collectable item: Init binds the view to a new view model and
 * wires the close button, and SetArgs refreshes the view with an item id.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class CollectItemDetailGui:BaseGui
    {
        public CollectItemDetailView View;
        public override void Init()
        {
            base.Init();
            View.ViewModelObject = uFrame.Kernel.uFrameKernel.Container.Resolve<CollectItemDetailController>().Create("CollectItemDetail");
            var uiRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(uiRef["CloseBtn"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("exit");
                GuiManager.Instance.Close(this);
            };
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a bool; when it is true, args[1] must unbox to ExchangeItemType and
            // args[2] to int, or the casts throw.
            var isCollect = (bool)args[0];
            if (isCollect)
            {
                var type = (ExchangeItemType) args[1];
                var id = (int) args[2];

                View.ExecuteRefreshItem(id);

            }
        }
    }

}
