/*
 * Loads accomplishments from AccomplishmentService into an AccomplishmentsViewModel and reloads
 * them on every RefreshAccomplishsEvent. InitializeAccomplishments stores the view model in a
 * field and loads at once. Refresh reuses that field, so an event received before initialization
 * passes null and GetAccomplishments returns early. Each load clears the item list and then builds
 * up to three AccomplishmentItemViewModel instances. For each one it awaits the badge texture from
 * ImageCacheService before adding it.
 */
using System;
using System.Linq;
using Assets.Code.Accomplishment.Dto;
using Assets.Code.Accomplishment.Services;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace TaldeTec
{
    public partial class AccomplishmentsController : AccomplishmentsControllerBase
    {
        /// <summary>
        /// Both services are filled by the uFrame container and are used only inside
        /// GetAccomplishments.
        /// </summary>
        [Inject] public AccomplishmentService AccomplishmentService;
        [Inject] public ImageCacheService ImageCacheService;
        private AccomplishmentsViewModel _accomplishmentsViewModel;
        private bool _isAccomplishment3;

        public AccomplishmentsController()
        {
            
        }

        public override void Setup()
        {
            base.Setup();
            // The subscription is made in Setup, so the refresh handler exists before any view
            // model has been stored.
            this.OnEvent<RefreshAccomplishsEvent>().Subscribe(Refresh);
        }

        public override void InitializeAccomplishments(AccomplishmentsViewModel viewModel)
        {
            // The base wires the command and registers the view model, and only then is the view
            // model remembered and loaded.
            base.InitializeAccomplishments(viewModel);
            _accomplishmentsViewModel = viewModel;
            GetAccomplishments(viewModel);
        }

        public async override void GetAccomplishments(AccomplishmentsViewModel viewModel)
        {
            base.GetAccomplishments(viewModel);
            if (viewModel == null) return;
            // The list is cleared only after the service call returns, so the previous items stay
            // shown while it runs.
            var achievements = await AccomplishmentService.GetAccomplishments();
            viewModel.AccomplishmentItem.Clear();
            
            // Reads at most the first three entries the service returns.
            for (int i = 0; i < 3 && i < achievements.Count(); i++)
            {
                // A null entry is skipped but still uses up one of the three slots. For example,
                // entries [a, null, b, c] add only a and b.
                if (achievements[i] != null)
                {
                    var item = this.CreateViewModel<AccomplishmentItemViewModel>();
                    item.Id = achievements[i].Id;
                    item.Name = achievements[i].Name;
                    // Each texture is awaited before its item is added, so items appear one at a
                    // time in list order.
                    item.BadgePicture = await ImageCacheService.LoadTexture2DFromServer(achievements[i].BadgePicture);
                    item.Condition = achievements[i].Condition;
                    // The enum state is stored on the view model as its int value.
                    item.State = (int)achievements[i].State;
                    // A missing earn time becomes an empty string. Otherwise the date uses the
                    // current culture's short date format.
                    item.GetTime = achievements[i].GetTime.HasValue
                        ? achievements[i].GetTime.Value.ToShortDateString()
                        : "";
                    item.Order = achievements[i].Order;
                    viewModel.AccomplishmentItem.Add(item);
                }
            }
        }

        private void Refresh(RefreshAccomplishsEvent evt)
        {
            // This reloads into the view model stored at initialization, not into any command
            // sender.
            GetAccomplishments(_accomplishmentsViewModel);
        }
    }
    
}
