/*
 * A concrete component class that adds nothing to what it inherits from AllPlaceItemObjBase.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;



namespace TaldeTec
{
    public class AllPlaceItemObj : AllPlaceItemObjBase
    {
    }
}
