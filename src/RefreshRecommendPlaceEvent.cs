/*
 * Message with no fields, so its type is the only signal it carries.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
public class RefreshRecommendPlaceEvent
{
    
    public RefreshRecommendPlaceEvent()
    {
    }
}
