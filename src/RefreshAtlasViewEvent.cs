/*
 * Message with one field, AtlasId, an int that defaults to 0.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
public class RefreshAtlasViewEvent
{
    
    public int AtlasId;
    
    public RefreshAtlasViewEvent()
    {
    }
}
