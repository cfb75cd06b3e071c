/*
 * Base view for an ExchangeItemViewModel. InitializeViewModel copies five serialized values into a
 * new model. Bind ties IconName and IsExchange to overridable hooks and Name to a Text, each only
 * when its _Bind toggle is set. The hooks are empty here; the derived view supplies their
 * behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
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
    public class ExchangeItemViewBase : ViewBase
    {
        /// <summary>
        /// Seed values for the model; Type and Id get no binding and are only copied in.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _IconName;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Boolean _IsExchange;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _Name;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _Type;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _Id;
        /// <summary>
        /// Passed to BindProperty as the third argument for the icon binding; FormerlySerializedAs
        /// still loads the value saved under the old lower-case field name.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_IconNameonlyWhenChanged")]
        [UFGroup("IconName")]
        protected System.Boolean _IconNameOnlyWhenChanged;
        /// <summary>
        /// Target Text for the Name binding.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_Nameinput")]
        [UFGroup("Name")]
        protected Text _NameInput;
        /// <summary>
        /// Plays the same role as the icon flag, for the IsExchange binding.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_IsExchangeonlyWhenChanged")]
        [UFGroup("IsExchange")]
        protected System.Boolean _IsExchangeOnlyWhenChanged;
        /// <summary>
        /// All three toggles default to true; a false value keeps Bind from touching that property.
        /// </summary>
        [UFToggleGroup("IconName")]
        [HideInInspector]
        public bool _BindIconName = true;
        [UFToggleGroup("Name")]
        [HideInInspector]
        public bool _BindName = true;
        [UFToggleGroup("IsExchange")]
        [HideInInspector]
        public bool _BindIsExchange = true;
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
                return typeof(ExchangeItemViewModel);
            }
        }

        public ExchangeItemViewModel ExchangeItem
        {
            get
            {
                // Throws on a model of a different type; a null model comes back as null.
                return (ExchangeItemViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The cast assumes the model matches ViewModelType.
            var vModel = (ExchangeItemViewModel)model;
            vModel.IconName = _IconName;
            vModel.IsExchange = _IsExchange;
            vModel.Name = _Name;
            vModel.Type = _Type;
            vModel.Id = _Id;
        }

        public override void Bind()
        {
            base.Bind();
            if (_BindIconName)
            {
                this.BindProperty(ExchangeItem.IconNameProperty, IconNameChanged, _IconNameOnlyWhenChanged);
            }

            if (_BindName)
            {
                this.BindTextToProperty(_NameInput, ExchangeItem.NameProperty);
            }

            if (_BindIsExchange)
            {
                this.BindProperty(ExchangeItem.IsExchangeProperty, IsExchangeChanged, _IsExchangeOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Called with each new icon name the binding delivers; empty here.
        /// </summary>
        public virtual void IconNameChanged(string arg1)
        {
        }

        /// <summary>
        /// Called with each new IsExchange value; empty here.
        /// </summary>
        public virtual void IsExchangeChanged(bool arg1)
        {
        }
    }
}
