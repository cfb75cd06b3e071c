/*
 * Drives the Unity UI for one answer item, whose view model type is AnswerItemViewModel. When a
 * model is initialized, its Content is seeded from the serialized `_Content` string. During Bind,
 * Content is routed to the overridable ContentChanged callback and into a UI Text component, and
 * the inspector flags decide whether either binding is made.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using TaldeTec;

namespace TaldeTec
{
    public class AnswerViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _Content;
        
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Content")]
        [FormerlySerializedAs("_ContentonlyWhenChanged")]
        [HideInInspector()]
        protected bool _ContentOnlyWhenChanged = false;
        
        [FormerlySerializedAs("_Contentinput")]
        [HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Content")]
        protected UnityEngine.UI.Text _ContentInput;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Content")]
        [HideInInspector()]
        public bool _BindContent = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(AnswerItemViewModel);
            }
        }
        
        /// <summary>
        /// Casts the bound model. A model of any other type makes this throw InvalidCastException,
        /// and a null ViewModelObject gives null.
        /// </summary>
        public AnswerItemViewModel AnswerItem
        {
            get
            {
                return ((AnswerItemViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Content is assigned only after the base step, so the model starts with the inspector
        /// string, even if that string is empty or null.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = ((AnswerItemViewModel)(model));
            typedModel.Content = this._Content;
        }
        
        public override void Bind()
        {
            base.Bind();
            if (this._BindContent)
            {
                // Subscribes ContentChanged to the Content property and passes
                // `_ContentOnlyWhenChanged` through as the binding's only-when-changed option.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.AnswerItem.ContentProperty, this.ContentChanged, _ContentOnlyWhenChanged);;
            }
            if (this._BindContent)
            {
                // Mirrors Content into the `_ContentInput` Text. This step and the callback use
                // the same `_BindContent` flag, so clearing the flag leaves both unbound.
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._ContentInput, this.AnswerItem.ContentProperty);
            }
        }
        
        /// <summary>
        /// Empty hook that subclasses override to react to each Content value the binding delivers.
        /// </summary>
        public virtual void ContentChanged(string arg1)
        {
        }
    }
}
