/*
 * Loader subclass whose Load override only calls SearchLoaderBase.Load and adds no behaviour of
 * its own.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using TaldeTec;
    
    
    public class SearchLoader : SearchLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
