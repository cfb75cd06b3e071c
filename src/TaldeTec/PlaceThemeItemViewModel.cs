#pragma warning disable 168
#pragma warning disable 169
#pragma warning disable 108

using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using System;
using Object = System.Object;

namespace TaldeTec {
    /// <summary>
    /// Extension point for the generated base; the aggregator is passed straight through.
    /// </summary>
    public class PlaceThemeItemViewModel : PlaceThemeItemViewModelBase {
        public PlaceThemeItemViewModel(IEventAggregator aggregator)
            : base(aggregator) {
        }
    }
}
