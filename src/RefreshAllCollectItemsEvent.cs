/*
 * Declares a class holding one public list of CollectItemViewModel instances, named Collcets.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class RefreshAllCollectItemsEvent  {
    public System.Collections.Generic.List<TaldeTec.CollectItemViewModel> Collcets;
}
