/*
 * Partial subclass of MainpageControllerBase whose declaration here holds only an empty
 * constructor, so all behaviour comes from the base.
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
    
    
    public partial class MainpageController : MainpageControllerBase
    {
        
        public MainpageController()
        {
        }
    }
}
