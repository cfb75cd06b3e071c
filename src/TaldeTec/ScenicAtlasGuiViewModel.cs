/*
 * Subclass of ScenicAtlasGuiViewModelBase that adds no members; its constructor passes the event
 * aggregator straight to the base.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ScenicAtlasGuiViewModel : ScenicAtlasGuiViewModelBase
    {
        public ScenicAtlasGuiViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
