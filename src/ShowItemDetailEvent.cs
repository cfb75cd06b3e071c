/*
 * Declares a class pairing an ExchangeItemType with an item id in two public fields.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class ShowItemDetailEvent  {
    public TaldeTec.ExchangeItemType ItemType;
    public int ItemId;
}
