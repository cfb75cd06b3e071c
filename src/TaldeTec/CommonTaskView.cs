/*
 * Task view that pushes bound status and id changes into CommonTaskObj, and lets listeners refresh
 * common tasks through a published event.
 */
using FensaBex.TaldeTec;
using UniRx;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
	public class CommonTaskView : CommonTaskViewBase
	{				
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
		{
			base.InitializeViewModel(model);
						
		}
		
		
		public override void Bind()
		{
			base.Bind();
								  
		}
		
		public override void StatusChanged(int arg1)
		{
			CommonTaskObj.SetStatus(arg1);
		}

		public override void GradeTaskIdChanged(int arg1)
		{
			CommonTaskObj.SetId(arg1);
		}

		public void RefreshTask()
		{
			// Only publishes the event; whatever handles RefreshCommonTaskEvent does the refresh.
			Publish(new RefreshCommonTaskEvent());
		}
	}
}
