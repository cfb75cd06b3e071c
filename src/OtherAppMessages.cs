/*
 * Message classes: one carries a chosen guide button's place type; the other two are empty
 * signals.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;





public class ChooseGuideBtnEvent
{
    public PlaceType Type;
}

public class RefreshPlaceListEvent
{
}

public class ResetMainRouteNameEvent 
{
    
}
