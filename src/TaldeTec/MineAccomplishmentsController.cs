/*
 * Fills a MineAccomplishmentsViewModel with accomplishments from AccomplishmentService and reloads
 * them whenever a RefreshAccomplishsEvent arrives. InitializeMineAccomplishments stores the view
 * model in a field and starts the first load. Refresh reloads into that stored field, so an event
 * that arrives first passes null and the load returns at once. Each load empties
 * AccomplishmentItems and then adds up to three items, awaiting each badge texture from
 * ImageCacheService. A missing earn time becomes null here rather than an empty string.
 */
using System;
using System.Linq;
using Assets.Code.Accomplishment.Dto;
using Assets.Code.Accomplishment.Services;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace TaldeTec
{
    public partial class MineAccomplishmentsController : MineAccomplishmentsControllerBase
    {
        /// <summary>
        /// Injected by the uFrame container and used only by GetAccomplishments.
        /// </summary>
        [Inject] public AccomplishmentService AccomplishmentService;
        [Inject] public ImageCacheService ImageCacheService;
        private MineAccomplishmentsViewModel _mineAccomplishmentsViewModel;

        public MineAccomplishmentsController()
        {
            
        }

        public override void Setup()
        {
            base.Setup();
            // Subscribing in Setup means the refresh handler is in place before any view model is
            // stored.
            this.OnEvent<RefreshAccomplishsEvent>().Subscribe(Refresh);
        }

        public override async void GetAccomplishments(MineAccomplishmentsViewModel viewModel)
        {
            base.GetAccomplishments(viewModel);
            if (viewModel == null) return;
            var achievements = await AccomplishmentService.GetAccomplishments();
            // Clearing waits until the service has answered, so the old items remain visible
            // during the call.
            viewModel.AccomplishmentItems.Clear();
            // Takes at most the first three entries.
            var count = Math.Min(3, achievements.Count());
            // With five entries, count is 3. With two entries, it is 2, so the index never runs
            // past the end.
            for (int i = 0; i < count; i++)
            {
                // A null entry is skipped but still uses one of the three slots, so fewer than
                // three items can appear.
                if (achievements[i] != null)
                {
                    var item = this.CreateViewModel<AccomplishmentItemViewModel>();
                    item.Id = achievements[i].Id;
                    item.Name = achievements[i].Name;
                    // The texture is awaited before the item is added, so items are added one by
                    // one in order.
                    item.BadgePicture = await ImageCacheService.LoadTexture2DFromServer(achievements[i].BadgePicture);
                    item.Condition = achievements[i].Condition;
                    item.State = (int)achievements[i].State;
                    item.GetTime = achievements[i].GetTime.HasValue
                        ? achievements[i].GetTime.Value.ToShortDateString()
                        : null;
                    item.Order = achievements[i].Order;
                    viewModel.AccomplishmentItems.Add(item);
                }
            }
        }

        public override void InitializeMineAccomplishments(MineAccomplishmentsViewModel viewModel)
        {
            // The base binds the command and registers the view model before it is stored and
            // loaded.
            base.InitializeMineAccomplishments(viewModel);
            _mineAccomplishmentsViewModel = viewModel;
            GetAccomplishments(viewModel);
        }
        
        private void Refresh(RefreshAccomplishsEvent evt)
        {
            // This always reloads into the view model stored at initialization.
            GetAccomplishments(_mineAccomplishmentsViewModel);
        }
    }
    
}
