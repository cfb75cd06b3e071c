/*
 * Carries no data; only the type of an instance has meaning.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
public class RefreAtlasEvent
{
    
    public RefreAtlasEvent()
    {
    }
}
