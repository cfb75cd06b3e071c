/*
 * Partial subclass of MainPageRouteProcessControllerBase whose declaration here holds only an
 * empty constructor, so creating and tracking view models comes from the base.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    using FensaBex.Common;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    
    
    public partial class MainPageRouteProcessController : MainPageRouteProcessControllerBase
    {
        
        public MainPageRouteProcessController()
        {
        }
    }
}
