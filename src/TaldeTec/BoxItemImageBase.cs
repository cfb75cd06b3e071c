using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    /// <summary>
    /// Component of a BoxItemObj view; it reads the view's BoxItemObj view model. The element has
    /// no commands.
    /// </summary>
    public class BoxItemImageBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public BoxItemImageBase()
        {
        }
        
        /// <summary>
        /// Casts on every read, so it follows whatever model the view is bound to now; a wrong type
        /// throws.
        /// </summary>
        public virtual BoxItemObjViewModel BoxItemObj
        {
            get
            {
                return ((BoxItemObjViewModel)(View.ViewModelObject));
            }
        }
    }
}
