/*
 * A plain record for a place entry: its PlaceType, a numeric id, a name and a DateTime stamp, all
 * public mutable fields.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using System;

public class SearchData {
    
    public PlaceType Type;
    
    public int PlaceId;
    
    public string Name;
    
    public DateTime CacheTime;
    
    public SearchData() {
    }
}
