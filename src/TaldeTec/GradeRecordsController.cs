/*
 * Wires a GradeRecordsViewModel's get-grade-records command to this controller. It holds a helper
 * that fills the view model's UserGradeInfo collection with one UserGradeInfoViewModel per data
 * item.
 */
using Assets.Code.Grade.Services;
using System;
using System.Collections.Generic;
using uFrame.MVVM;

namespace TaldeTec
{
    using uFrame.IOC;
    public class GradeRecordsController : GradeRecordsControllerBase
    {
        [Inject]
        public GradeRecordServices GradeRecordServices;

        [Inject]
        public UserGradeInfoController UserGradeInfoController;
        public GradeRecordsController()
        {
        }

        public override void InitializeGradeRecords(GradeRecordsViewModel viewModel)
        {
            base.InitializeGradeRecords(viewModel);
        }

        private void RefreshGradeRecords()
        {
        }

        private void GradeDueDate()
        {
        }

        /// <summary>
        /// For each item, the slot at the current index in UserGradeInfo is reused when the
        /// collection is long enough. Otherwise a new UserGradeInfoViewModel is created and
        /// appended, then passed to draw with the index and the item.
        /// </summary>
        private void CreateView<T>(List<T> data, GradeRecordsViewModel gradeRecordsViewModel, Action<int, UserGradeInfoViewModel, T> draw)
        {
            int index = 0;
            foreach (var d in data)
            {
                index++;
                UserGradeInfoViewModel gradeInfo;
                if (gradeRecordsViewModel.UserGradeInfo.Count > index)
                {
                    gradeInfo = gradeRecordsViewModel.UserGradeInfo[index];
                }
                else
                {
                    gradeInfo = this.CreateViewModel<UserGradeInfoViewModel>();
                    gradeRecordsViewModel.UserGradeInfo.Add(gradeInfo);
                }
                draw(index, gradeInfo, d);
            }
        }

        /// <summary>
        /// The base handler runs before the local refresh step.
        /// </summary>
        public override void GetGradeRecords(GradeRecordsViewModel viewModel)
        {
            base.GetGradeRecords(viewModel);
            RefreshGradeRecords();
        }
    }
}
