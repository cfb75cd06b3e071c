using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	public class UserGradeInfoView : UserGradeInfoViewBase
	{
	    public UserGradeInfoView()
		{
		}
		
		protected override void InitializeViewModel(ViewModel model)
		{
            base.InitializeViewModel(model);
		}

		public override void Bind()
		{
		    base.Bind();
		}

        public override void GradeChanged(int arg1)
        {
            // Pushes every grade change into GradeInfoState, so it holds the latest bound grade.
            GradeInfoState.SetGrade(arg1);
        }
    }
}
