using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

namespace TaldeTec
{
    public partial class ServeGuiController
    {
        public override void GetAllServes(ServeGuiViewModel viewModel)
        {
            base.GetAllServes(viewModel);
            RefreshViewHandle(null);
        }

        /// <summary>
        /// Loads every serve, turns each into a ServeItemViewModel (its picture fetched through the
        /// image cache) and publishes them as the services menu's recommendations. The event
        /// carries nothing, so a null one (as InitializeServeGui passes) works the same. A failed
        /// request publishes nothing.
        /// </summary>
        private async void RefreshViewHandle(RefreshServesGuiEvent evt)
        {
            var serves = await ServeService.GetAllServes();
            if (serves == null) return;
            var recommends = new List<ServeItemViewModel>();
            foreach (var serve in serves)
            {
                var item = new ServeItemViewModel(EventAggregator);
                item.Name = serve.Name;
                item.Intro = serve.Intro;
                if (!string.IsNullOrEmpty(serve.ServePicture))
                    item.ServePicture = await ImageCacheService.LoadTexture2DFromServer(serve.ServePicture);
                recommends.Add(item);
            }
            Publish(new RefreshServeRecommendEvent { Recommends = recommends });
        }
    }
}
