/*
 * Builds, shows and tears down the views for the StoreFoodItems collection. On creation, a copy of
 * StoreFoodObj's game object is made for the given view model. Its CreateEventData is published
 * when present, and the copy is activated and returned. On removal, the base handling runs first
 * and then the view's game object is destroyed.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using TaldeTec;


namespace TaldeTec
{
    public class AllStoreFoodView : AllStoreFoodViewBase
    {
        public AllStoreFoodView()
        {
        }


        public override ViewBase StoreFoodItemsCreateView(ViewModel viewModel)
        {
            // Clones the template object instead of reusing it, so every view model gets a
            // separate view.
            var view  = InstantiateView(StoreFoodObj.gameObject,viewModel);
            if (view.CreateEventData != null)
            {
                Publish(view.CreateEventData.Value);
            }
            view.gameObject.SetActive(true);
            return view;
        }

        public override void StoreFoodItemsAdded(ViewBase view)
        { 
        }

        public override void StoreFoodItemsRemoved(ViewBase view)
        {
            base.StoreFoodItemsRemoved(view);
            UnityEngine.GameObject.Destroy(view.gameObject);
            
        }

        

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
