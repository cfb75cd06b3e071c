/*
 * Shows the detail of one award chosen elsewhere. A SetShowAwardEvent records the item id and an
 * optional time. The GetData call run on initialization then uses them to fetch the item, its icon
 * texture and a use-by date. The event must arrive before initialization; otherwise the id is
 * still 0 and nothing is loaded.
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
    /// <summary>
    /// 展示奖品GUI控制器
    /// </summary>
    public class ShowAwardGuiController : ShowAwardGuiControllerBase
	{
        [Inject]
        public AwardService AwardService { get; set; }
        [Inject]
        public ImageCacheService ImageCacheService { get; set; }
		private int _itemId;
		private DateTime? _time;

		public override void Setup()
		{
			base.Setup();
			this.OnEvent<SetShowAwardEvent>().Subscribe(this.SetId);
		}

		private void SetId(SetShowAwardEvent evt)
		{
			_itemId = evt.ItemId;
			_time = evt.Time;
		}


		public override void InitializeShowAwardGui(ShowAwardGuiViewModel viewModel)
		{
			base.InitializeShowAwardGui(viewModel);
			GetData(viewModel);
		}

        public async override void GetData(ShowAwardGuiViewModel viewModel)
        {
            base.GetData(viewModel);
            if (viewModel == null || this._itemId == 0)
                return;
            // Intro and UseTime are filled only after both the item fetch and the icon load have
            // finished.
            var item = await AwardService.GetItemById(this._itemId);
            viewModel.ItemId = item.Id;
            viewModel.ItemName = item.Name;
            var icon = await ImageCacheService.LoadTexture2DFromServer(item.IconName);
            viewModel.ItemIcon = icon;
            viewModel.ItemIntro = item.Intro;
            if (this._time.HasValue)
            {
                viewModel.UseTime = "限" + this._time.Value.ToShortDateString() + "前使用";
            }
            else
            {
                // Without a time from the event, the use-by date is three days after today.
                viewModel.UseTime = "限" + DateTime.Today.AddDays(3).ToShortDateString() + "前使用";
            }
               
        }
	}
}
