/*
 * Controller for ExploreRoleItem view models with no added behaviour. Initialization goes straight
 * to the base class, and no property-change handlers are defined.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;


namespace TaldeTec
{
    public class ExploreRoleItemController : ExploreRoleItemControllerBase
    {
        public override void InitializeExploreRoleItem(ExploreRoleItemViewModel viewModel)
        {
            base.InitializeExploreRoleItem(viewModel);
        }



        #region Property Changed Events
        
        #endregion





    }

}
