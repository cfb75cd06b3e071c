/*
 * Declares a class with one public integer field, CollectExchangeId, and no behaviour.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

    public class ExchangeItemEvent  {        
        public int CollectExchangeId;
    }
