/*
 * Builds the short award list for the user's own award panel: every treasure box with a positive
 * count, followed by at most the first two exchange items ordered by GetTime. InitializeMineAward
 * stores the view model and loads it. The RefreshMineAwardEvent, login and logout handlers from
 * Setup reload that stored model. IsNullAward is reset before the service calls and set again from
 * the final entry count.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using TaldeTec;
using System.Linq;
using System.Timers;
using System;

namespace TaldeTec
{
	public class MineAwardController : MineAwardControllerBase
	{
		private MineAwardViewModel _mineAwardViewModel;
		[Inject]
		public AwardService AwardService { get; set; }

		public override void Setup()
		{
			base.Setup();
			this.OnEvent<RefreshMineAwardEvent>().Subscribe(this.RefreshAwards);
			this.OnEvent<LoginEvent>().Subscribe(this.Login);
			this.OnEvent<LogoutEvent>().Subscribe(this.Logout);
		}

		public override void InitializeMineAward(MineAwardViewModel viewModel)
		{
			base.InitializeMineAward(viewModel);
			this._mineAwardViewModel = viewModel;
			this.GetAwards(viewModel);
		}

		public async override void GetAwards(MineAwardViewModel viewModel)
		{
			base.GetAwards(viewModel);
			if (viewModel == null)
				return;
            viewModel.IsNullAward = false;
            var userTreasureBoxDtos = await AwardService.GetUserBoxs();
            var exchangeItems = await AwardService.GetAllAwards();
            // Ascending order on a nullable date puts items without GetTime first, so those take
            // the two slots before any dated item.
            var items = exchangeItems.OrderBy(p => p.GetTime).ToList();
            viewModel.OneAwards.Clear();

			if (userTreasureBoxDtos != null)
			{
				foreach (var item in userTreasureBoxDtos)
				{
					if (item.GetNumber > 0)
					{
						// Entries are built directly with the controller's EventAggregator, not
						// through CreateViewModel.
						var oneAwardViewModel = new OneAwardViewModel(EventAggregator);
						oneAwardViewModel.AwardType = 1;
						oneAwardViewModel.ItemId = item.Id;
						oneAwardViewModel.ItemName = item.Name;
						oneAwardViewModel.Introduce = item.Intro;
						// The label is built by concatenation: a count of 4 gives "x4".
						oneAwardViewModel.Sum = "x" + item.GetNumber;
						oneAwardViewModel.BoxCount = item.GetNumber;
						viewModel.OneAwards.Add(oneAwardViewModel);
					}
				}
			}
            if (items.Count != 0)
            {
                // Takes at most two exchange items, at indexes 0 and 1 of the sorted list.
                for (int i = 0; i < 2; i++)
                {
                    if (i + 1 > items.Count)
                        return;
                    var oneAwardViewModel = new OneAwardViewModel(EventAggregator);
                    oneAwardViewModel.AwardType = 2;
                    oneAwardViewModel.ItemId = items[i].Id;
                    oneAwardViewModel.ItemType = (int)items[i].Type;
                    oneAwardViewModel.ItemName = items[i].Name;
                    oneAwardViewModel.Introduce = items[i].Intro;
                    if (items[i].GetTime != null)
                        oneAwardViewModel.Sum = "限" + items[i].GetTime.Value.AddDays(3).ToShortDateString() + "前兑换";
                    oneAwardViewModel.ItemPicture = items[i].IconName;
                    oneAwardViewModel.IsUse = items[i].IsUse;
                    viewModel.OneAwards.Add(oneAwardViewModel);
                }
            }
			Debug.Log("MineAwards  " + viewModel.OneAwards.Count);
			viewModel.IsNullAward = viewModel.OneAwards.Count == 0;
		}
        private void RefreshAwards(RefreshMineAwardEvent evt)
		{
			this.GetAwards(_mineAwardViewModel);
		}

		private void Login(LoginEvent evt)
		{
			this.GetAwards(_mineAwardViewModel);
		}

		private void Logout(LogoutEvent evt)
		{
			this.GetAwards(_mineAwardViewModel);
		}
	}
}
