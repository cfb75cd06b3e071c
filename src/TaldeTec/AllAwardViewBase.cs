/*
 * Unity view that binds an AllAwardGuiViewModel to the scene. InitializeViewModel seeds the
 * model's IsNull from the serialized _IsNull. Bind then attaches the OneAwards collection to child
 * views and IsNull to a callback, each only when its inspector toggle is set. The Added, Removed
 * and Changed hooks are empty here so a subclass can override them. Both ExecuteGetAllAwards
 * overloads push a command, with this view's model as Sender, into the model's GetAllAwards
 * signal.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UnityEngine.Serialization;

namespace TaldeTec
{
    public class AllAwardViewBase : ViewBase
    {
        /// <summary>
        /// When false, Bind skips the OneAwards collection, so no child views are created and
        /// _OneAwardsParent and _OneAwardsViewFirst go unused.
        /// </summary>
        [SerializeField]
        [UFToggleGroup("OneAwards")]
        [HideInInspector()]
        public bool _BindOneAwards = true;

        [SerializeField]
        [UFGroup("OneAwards")]
        [HideInInspector()]
        [FormerlySerializedAs("_OneAwardsparent")]
        protected Transform _OneAwardsParent;

        [SerializeField]
        [UFGroup("OneAwards")]
        [HideInInspector()]
        [FormerlySerializedAs("_OneAwardsviewFirst")]
        protected bool _OneAwardsViewFirst;

        [SerializeField]
        [UFToggleGroup("IsNull")]
        [HideInInspector()]
        public bool _BindIsNull = true;

        /// <summary>
        /// Seed value that InitializeViewModel copies into the model's IsNull.
        /// </summary>
        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _IsNull;

        [SerializeField]
        [UFGroup("IsNull")]
        [HideInInspector()]
        [FormerlySerializedAs("_IsNullonlyWhenChanged")]
        protected bool _IsNullOnlyWhenChanged;

        [SerializeField]
        private AwardNullObj _AwardNullObj;
        
        [SerializeField]
        private AwardObj _AwardObj;
        
        public AllAwardViewBase()
        {
        }
        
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
                return typeof(AllAwardGuiViewModel);
            }
        }
        
        public AllAwardGuiViewModel AllAwardGui
        {
            get
            {
                return ((AllAwardGuiViewModel)(ViewModelObject));
            }
        }
        
        public virtual AwardNullObj AwardNullObj
        {
            get
            {
                // On first access EnsureComponent finds or adds an AwardNullObj on this GameObject
                // and caches it in the serialized field, so later reads return that same
                // component.
                return _AwardNullObj ?? (_AwardNullObj = this.gameObject.EnsureComponent<AwardNullObj>());
            }
        }
        
        public virtual AwardObj AwardObj
        {
            get
            {
                return _AwardObj ?? (_AwardObj = this.gameObject.EnsureComponent<AwardObj>());
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The cast throws InvalidCastException unless model is an AllAwardGuiViewModel, the
            // type ViewModelType reports.
            var typedModel = ((AllAwardGuiViewModel)(model));
            typedModel.IsNull = this._IsNull;
        }
        
        #region Binding
        public override void Bind()
        {
            base.Bind();
            if (_BindOneAwards)
            {
                // OneAwardsCreateView builds a view for each item view model, and OneAwardsAdded
                // or OneAwardsRemoved are called as views are added or removed under
                // _OneAwardsParent.
                this.BindToViewCollection(this.AllAwardGui.OneAwards, OneAwardsCreateView, OneAwardsAdded, OneAwardsRemoved, _OneAwardsParent, _OneAwardsViewFirst);
            }

            if (_BindIsNull)
            {
                // _IsNullOnlyWhenChanged is passed as BindProperty's only-when-changed argument
                // for IsNullChanged.
                this.BindProperty(this.AllAwardGui.IsNullProperty, IsNullChanged, _IsNullOnlyWhenChanged);
            }
        }
        
        #region OneAwards
        public virtual ViewBase OneAwardsCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void OneAwardsAdded(ViewBase view)
        {
        }
        
        public virtual void OneAwardsRemoved(ViewBase view)
        {
        }
        #endregion
        
        #region IsNull
        public virtual void IsNullChanged(bool arg1)
        {
        }
        #endregion
        #endregion
        
        #region Commands
        public virtual void ExecuteGetAllAwards()
        {
            // Builds a fresh command whose Sender is this view's model and publishes it to
            // GetAllAwards subscribers.
            this.AllAwardGui.GetAllAwards.OnNext(new GetAllAwardsCommand()
                    {
                        Sender = this.AllAwardGui,
                    });
        }
        
        public virtual void ExecuteGetAllAwards(GetAllAwardsCommand command)
        {
            // Overwrites any Sender the caller set, so the published command names this view's
            // model.
            command.Sender = this.AllAwardGui;
            this.AllAwardGui.GetAllAwards.OnNext(command);
        }
        #endregion
    }
}
