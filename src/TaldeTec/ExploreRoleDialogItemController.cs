/*
 * Controller for ExploreRoleDialogItem view models that adds no behaviour of its own.
 * Initialization defers entirely to the base class, and the property-change region is empty.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class ExploreRoleDialogItemController : ExploreRoleDialogItemControllerBase
    {
        public override void InitializeExploreRoleDialogItem(ExploreRoleDialogItemViewModel viewModel)
        {
            base.InitializeExploreRoleDialogItem(viewModel);
        }



        #region Property Changed Events
        
        #endregion





    }

}
