/*
 * Message with one auto-property, isOpen, a flag that is false until the sender sets it.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class ScenicAreaMapEvent
    {
        
        public bool isOpen
        {
            get;
            set;
        }
        
        public ScenicAreaMapEvent()
        {
        }
    }
}
