using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    /// <summary>
    /// Component of a OneAward view; it reads the view's OneAward view model. The element has no
    /// commands.
    /// </summary>
    public class OneAwardImageBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public OneAwardImageBase()
        {
        }
        
        /// <summary>
        /// Casts on every read, so it follows whatever model the view is bound to now; a wrong type
        /// throws.
        /// </summary>
        public virtual OneAwardViewModel OneAward
        {
            get
            {
                return ((OneAwardViewModel)(View.ViewModelObject));
            }
        }
    }
}
