/*
 * Message pairing a PlaceId with an IsLove flag, which start as 0 and false until a sender sets
 * them.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
public class RefreshSinglePlaceEvent
{
    
    public int PlaceId;
    
    public bool IsLove;
    
    public RefreshSinglePlaceEvent()
    {
    }
}
