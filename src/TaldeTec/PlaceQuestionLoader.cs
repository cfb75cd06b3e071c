/*
 * Loader for the quiz module; it keeps the base registration of managers and controllers
 * unchanged.
 */
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class PlaceQuestionLoader : PlaceQuestionLoaderBase
    {
        public PlaceQuestionLoader() : base()
        {
        }

        public override void Load()
        {
            base.Load();
        }
    }
}
