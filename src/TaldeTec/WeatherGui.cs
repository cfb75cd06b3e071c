/*
 * Init gets a view model named "Weather" from WeatherController, assigns it to View, and then
 * builds a titled header under the "Header" child. Each Open asks the view to refresh its data.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class WeatherGui : BaseGui
    {
        public WeatherView View;

        public override void Init()
        {
            base.Init();
            View.ViewModelObject = uFrameKernel.Container.Resolve<WeatherController>().Create("Weather");
            CreateUi(GetComponent<GameObjectRef>());
        }

        /// <summary>
        /// Because this is async void, Init returns before the header exists, and an exception
        /// thrown here does not reach Init's caller.
        /// </summary>
        private async void CreateUi(GameObjectRef refs)
        {
            var title = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
            title.Init(this, "天气", GuiHeader.BackType.Normal);
        }

        public override void Open()
        {
            base.Open();
            View.ExecuteRefreshData();
        }
    }

}
