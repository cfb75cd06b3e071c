/*
 * Connects inspector-stored values and UI to the ExploreEventMain view model. InitializeViewModel
 * copies the stored FreshView, RouteId and ExploreId into the view model; Bind then, per toggle,
 * links a UI Text to FreshView, routes FreshView and ExploreId changes to their Changed hooks and
 * RefreshEvent to RefreshEventExecuted. ExecuteRefreshEvent sends the command with the view model
 * as Sender, which the controller's handler reads to find what to refresh.
 */
using UnityEngine;
using UnityEngine.Serialization;
using TaldeTec;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using System;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ExploreEventMainViewBase : uFrame.MVVM.Views.ViewBase
    {
        /// <summary>
        /// Each _Bind flag, true by default, decides whether Bind creates the matching bindings.
        /// </summary>
        [SerializeField, HideInInspector, UFToggleGroup("FreshView")] public bool _BindFreshView = true;
        [SerializeField, HideInInspector]
        [UFGroup("View Model Properties")] public string _FreshView;
        /// <summary>
        /// FormerlySerializedAs keeps values that were saved under the older lowercase field name
        /// when this field is loaded.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("FreshView"), FormerlySerializedAs("_FreshViewinput")] protected UnityEngine.UI.Text _FreshViewInput;
        [SerializeField, HideInInspector, UFGroup("FreshView"), FormerlySerializedAs("_FreshViewonlyWhenChanged")] protected bool _FreshViewOnlyWhenChanged;
        [SerializeField, HideInInspector, UFToggleGroup("RefreshEvent")] public bool _BindRefreshEvent = true;
        /// <summary>
        /// RouteId has no bind toggle and no binding; it only reaches the view model through
        /// InitializeViewModel.
        /// </summary>
        [SerializeField, HideInInspector]
        [UFGroup("View Model Properties")] public int _RouteId;
        [SerializeField, HideInInspector, UFToggleGroup("ExploreId")] public bool _BindExploreId = true;
        [SerializeField, HideInInspector]
        [UFGroup("View Model Properties")] public int _ExploreId;
        [SerializeField, HideInInspector, UFGroup("ExploreId"), FormerlySerializedAs("_ExploreIdonlyWhenChanged")] protected bool _ExploreIdOnlyWhenChanged;
        public override string DefaultIdentifier { get { return base.DefaultIdentifier; } }
        public override System.Type ViewModelType
        {
            get { return typeof(ExploreEventMainViewModel); }
        }

        public ExploreEventMainViewModel ExploreEventMain
        {
            get { return (ExploreEventMainViewModel)base.ViewModelObject; }
        }
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            // A direct cast, so a model of another view model type throws here instead of becoming
            // null.
            var typedViewModel = (ExploreEventMainViewModel)model;
            typedViewModel.FreshView = _FreshView;
            typedViewModel.RouteId = _RouteId;
            typedViewModel.ExploreId = _ExploreId;
        }
        public override void Bind()
        {
            base.Bind();
            // data bindings
            if (_BindFreshView)
            {
                // _BindFreshView gates two bindings: this Text to property binding and the change
                // callback right after it.
                this.BindTextToProperty(_FreshViewInput, ExploreEventMain.FreshViewProperty);
            }
            if (_BindFreshView)
            {
                // _FreshViewOnlyWhenChanged is passed straight through to BindProperty, as
                // _ExploreIdOnlyWhenChanged is below.
                this.BindProperty(ExploreEventMain.FreshViewProperty, FreshViewChanged, _FreshViewOnlyWhenChanged);
            }
            if (_BindRefreshEvent)
            {
                this.BindCommandExecuted(ExploreEventMain.RefreshEvent, RefreshEventExecuted);
            }
            if (_BindExploreId)
            {
                this.BindProperty(ExploreEventMain.ExploreIdProperty, ExploreIdChanged, _ExploreIdOnlyWhenChanged);
            }
        }
        /// <summary>
        /// The Changed and Executed hooks are empty here; overriding them is how a subclass reacts
        /// to the bindings set up in Bind.
        /// </summary>
        public virtual void FreshViewChanged(string arg1)
        {
        }
        public virtual void RefreshEventExecuted(RefreshEventCommand command)
        {
        }
        public virtual void ExploreIdChanged(int arg1)
        {
        }
        /// <summary>
        /// Sets Sender to this view's view model, which the controller's handler casts to find the
        /// view model it refreshes.
        /// </summary>
        public virtual void ExecuteRefreshEvent()
        {
            this.ExploreEventMain.RefreshEvent.OnNext(new RefreshEventCommand() { Sender = this.ExploreEventMain });
        }
        /// <summary>
        /// Overwrites any Sender already on the passed command before sending it.
        /// </summary>
        public virtual void ExecuteRefreshEvent(RefreshEventCommand command)
        {
            command.Sender = this.ExploreEventMain;
            this.ExploreEventMain.RefreshEvent.OnNext(command);
        }
    }
}
