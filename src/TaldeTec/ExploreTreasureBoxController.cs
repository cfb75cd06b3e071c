/*
 * Handles the treasure box open command: after the base handling runs, it awaits the injected
 * award service's use of a treasure box and logs a message when zero comes back.
 */
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec
{
	public class ExploreTreasureBoxController : ExploreTreasureBoxControllerBase
	{
		[Inject]
		public AwardService AwardService { get; set; }

		[Inject]
		public ImageCacheService ImageCacheService { get; set; }

		public override void InitializeExploreTreasureBox(ExploreTreasureBoxViewModel viewModel)
		{
			base.InitializeExploreTreasureBox(viewModel);
		}

		public override async void OpenBox(ExploreTreasureBoxViewModel viewModel)
		{
			base.OpenBox(viewModel);
			var code = await AwardService.UseTreasureBox(1);
			if (code == 0)
			{
				Debug.Log("未添加奖励");
			}
		}

	}
}
