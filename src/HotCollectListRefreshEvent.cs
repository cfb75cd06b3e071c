/*
 * Declares an empty class whose instances carry no data beyond their type.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class HotCollectListRefreshEvent  {    
}
