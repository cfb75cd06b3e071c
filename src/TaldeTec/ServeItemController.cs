namespace TaldeTec
{
    using UnityEngine;
    using uFrame.MVVM;
    using TaldeTec;
    
    
    public class ServeItemController : ServeItemControllerBase
    {        
        /// <summary>
        /// Called when a View is initialized in Unity
        /// </summary>
        /// <param name="viewModel"></param>
        public override void InitializeServeItem(ServeItemViewModel viewModel)
        {
            // Overrides must keep this base call, or the view model is never registered with the
            // manager.
            base.InitializeServeItem(viewModel);
        }
    }
}
