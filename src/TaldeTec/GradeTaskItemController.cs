/*
 * Concrete controller for grade-task items whose overrides only call the base, and the base
 * command hooks are empty, so clicking a task or requesting tasks does nothing beyond the base
 * wiring.
 */
using Newtonsoft.Json;
using uFrame.IOC;
using UnityEngine;
using Newtonsoft.Json.Linq;

// ReSharper disable once CheckNamespace
namespace TaldeTec
{
    public class GradeTaskItemController : GradeTaskItemControllerBase
    {
        public GradeTaskItemController()
        {

        }

        public override void InitializeGradeTaskItem(GradeTaskItemViewModel viewModel)
        {
            base.InitializeGradeTaskItem(viewModel);
        }

        public override void GetGradeTasks(GradeTaskItemViewModel viewModel)
        {
            base.GetGradeTasks(viewModel);
        }

        public override void ClickGradeTask(GradeTaskItemViewModel viewModel)
        {
            base.ClickGradeTask(viewModel);
        }
    }
}
