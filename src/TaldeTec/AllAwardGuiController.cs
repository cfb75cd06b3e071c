/*
 * Builds the full award list in the award GUI from two AwardService calls: the user's treasure
 * boxes and the exchangeable items. InitializeAllAwardGui stores the view model and does the first
 * load. Setup subscribes to login, logout and refresh events, and each of these reloads the same
 * stored model through Refresh. Each load clears OneAwards and refills it with boxes first, then
 * items, and sets IsNull when nothing was added.
 */
using UnityEngine;
using System;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using TaldeTec;

namespace TaldeTec
{
	public class AllAwardGuiController : AllAwardGuiControllerBase
	{
		private AllAwardGuiViewModel _allAwardGuiViewModel;
		/// <summary>
		/// Box count label: a box with GetNumber 3 shows "x3".
		/// </summary>
		private const string BoxDeadLineStr = "x{0}";
		private const string ItemDeadLineStr = "限{0}前兑换";
		[Inject]
		public AwardService AwardService { get; set; }

		public override void Setup()
		{
			base.Setup();
			this.OnEvent<LoginEvent>().Subscribe(this.Login);
			this.OnEvent<LogoutEvent>().Subscribe(this.Logout);
			this.OnEvent<RefreshAwardsEvent>().Subscribe(this.RefreshAwards);
		}

		public override void InitializeAllAwardGui(AllAwardGuiViewModel viewModel)
		{
			base.InitializeAllAwardGui(viewModel);
			this._allAwardGuiViewModel = viewModel;
			this.GetAllAwards(viewModel);
		}

		public async override void GetAllAwards(AllAwardGuiViewModel viewModel)
		{
			base.GetAllAwards(viewModel);
			// This checks the stored model, not the argument. Events that arrive before
			// InitializeAllAwardGui therefore stop here without calling the service.
			if (this._allAwardGuiViewModel == null)
				return;
			var userTreasureBoxDtos = await AwardService.GetUserBoxs();
			var exchangeItems = await AwardService.GetAllAwards();
			// Clearing only after both awaits keeps the old entries until the new data has
			// arrived.
			viewModel.OneAwards.Clear();
			if (userTreasureBoxDtos != null)
			{
				foreach (var userTreasureBox in userTreasureBoxDtos)
				{
					// Boxes with a count of zero are left out. Shown boxes are AwardType 1 with
					// ItemType 0, while exchange items below are AwardType 2 with ItemType 2.
					if (userTreasureBox.GetNumber > 0)
					{
						var oneAwardViewModel = this.CreateViewModel<OneAwardViewModel>();
						oneAwardViewModel.AwardType = 1;
						oneAwardViewModel.ItemId = userTreasureBox.Id;
						oneAwardViewModel.ItemType = 0;
						oneAwardViewModel.ItemName = userTreasureBox.Name;
						oneAwardViewModel.Introduce = userTreasureBox.Intro;
						oneAwardViewModel.BoxCount = userTreasureBox.GetNumber;
						oneAwardViewModel.Sum = string.Format(BoxDeadLineStr, userTreasureBox.GetNumber);
						viewModel.OneAwards.Add(oneAwardViewModel);
					}
				}
			}
			if (exchangeItems != null)
			{
				foreach (var exchangeItem in exchangeItems)
				{
					var oneAwardViewModel = this.CreateViewModel<OneAwardViewModel>();
					oneAwardViewModel.AwardType = 2;
					oneAwardViewModel.ItemType = 2;
					oneAwardViewModel.ItemId = exchangeItem.Id;
					oneAwardViewModel.ItemName = exchangeItem.Name;
					oneAwardViewModel.Introduce = exchangeItem.Intro;
					oneAwardViewModel.ItemPicture = exchangeItem.IconName;
					oneAwardViewModel.IsUse = exchangeItem.IsUse;
					if (exchangeItem.GetTime.HasValue)
					{
						// The redeem-by date is three days after GetTime, formatted as a short
						// date into ItemDeadLineStr. Items without GetTime leave Sum unset.
						oneAwardViewModel.Sum = string.Format(ItemDeadLineStr, exchangeItem.GetTime.Value.AddDays(3).ToShortDateString());
					}
					viewModel.OneAwards.Add(oneAwardViewModel);
				}
			}
			viewModel.IsNull = viewModel.OneAwards.Count == 0;
		}

		private void Refresh()
		{
			this.GetAllAwards(_allAwardGuiViewModel);
		}

		private void RefreshAwards(RefreshAwardsEvent evt)
		{
			this.Refresh();
		}

		private void Login(LoginEvent evt)
		{
			this.Refresh();
		}

		private void Logout(LogoutEvent evt)
		{
			this.Refresh();
		}
	}
}
