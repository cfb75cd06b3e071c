/*
 * Event type that carries a list of SearchData entries in its public Historys field, which stays
 * null until a caller assigns it.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using TaldeTec;

public class RefreshSearchHistoryEvent {
    
    public List<SearchData> Historys;
    
    public RefreshSearchHistoryEvent() {
    }
}
