/*
 * Base view for a CollectItemViewModel. It exposes the model through CollectItem and seeds a new
 * model from serialized values. Bind adds nothing beyond the base bindings, so property changes
 * reach the derived view only through its own code.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
namespace TaldeTec
{
    public class CollectItemViewBase : ViewBase
    {
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _CollectExchangeId;
        /// <summary>
        /// A view reference, not a model; InitializeViewModel resolves it to that view's model.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public ViewBase _ExchangeItem;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _MaterialType;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _CollectState;
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(CollectItemViewModel);
            }
        }

        public CollectItemViewModel CollectItem
        {
            get
            {
                // Throws if a different model type is assigned; a null model comes back as null.
                return (CollectItemViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var vModel = (CollectItemViewModel)model;
            vModel.CollectExchangeId = _CollectExchangeId;
            // ExchangeItem ends up null if the view is missing, or if the fetched model is any
            // type other than ExchangeItemViewModel, because of the as cast.
            vModel.ExchangeItem = _ExchangeItem == null ? null : ViewService.FetchViewModel(_ExchangeItem) as TaldeTec.ExchangeItemViewModel;
            vModel.MaterialType = _MaterialType;
            vModel.CollectState = _CollectState;
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
