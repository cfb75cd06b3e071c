/*
 * Controller for a single grade record row; its initialization only calls the base class and adds
 * no behaviour of its own.
 */
namespace TaldeTec
{
    using UnityEngine.EventSystems;
    using uFrame.Kernel;
    using TaldeTec;
    using UnityEngine;
    using uFrame.MVVM;

    public class OneGradeRecordController : OneGradeRecordControllerBase
    {
        public override void InitializeOneGradeRecord(OneGradeRecordViewModel viewModel)
        {
            base.InitializeOneGradeRecord(viewModel);
        }
    }
}
