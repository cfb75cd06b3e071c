/*
 * Connects a Unity view to an ExploreARViewModel. On initialization it copies two inspector
 * strings into the view model. On Bind it can route ExploreId changes to ExploreIdChanged and
 * IdChange commands to IdChangeExecuted, both empty virtual hooks for subclasses. The
 * ExecuteIdChange overloads send commands on the view model's signal with Sender set.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;


namespace TaldeTec
{
    public class ExploreRoleViewBase : ViewBase
    {
        [UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
        public string _ExploreCompleteData;
		
        /// <summary>
        /// FormerlySerializedAs lets a value saved under the listed name load into this field. The
        /// flag is passed to BindProperty as its only-when-changed argument for ExploreId.
        /// </summary>
        [SerializeField]
		[HideInInspector]
        [FormerlySerializedAs("_ExploreIdonlyWhenChanged")]
		[UFGroup("ExploreId")]
		protected bool _ExploreIdOnlyWhenChanged;
		
		[HideInInspector]
		[UFToggleGroup("ExploreId")]
		public bool _BindExploreId = true;
		
        [UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
        public string _ExploreId;
		
		[HideInInspector]
		[UFToggleGroup("IdChange")]
		public bool _BindIdChange = true;
		

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType
        {
            get { return typeof (ExploreARViewModel); }
        }

        /// <summary>
        /// Casts ViewModelObject, so reading this while a view model of another type is bound
        /// throws InvalidCastException.
        /// </summary>
        public ExploreARViewModel ExploreAR
        {
            get { return (ExploreARViewModel) ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var modelCasted = (ExploreARViewModel) model;
            // The inspector values become the view model's starting values; ExploreCompleteData is
            // copied here but is not bound to any callback in Bind.
            modelCasted.ExploreCompleteData = this._ExploreCompleteData;
            modelCasted.ExploreId = this._ExploreId;
        }

        public override void Bind()
        {
            base.Bind();
			if(_BindExploreId)
			{
			    this.BindProperty(ExploreAR.ExploreIdProperty, ExploreIdChanged, this._ExploreIdOnlyWhenChanged);
			}
			if(_BindIdChange)
			{
			    this.BindCommandExecuted(ExploreAR.IdChange, IdChangeExecuted);
			}

        }
        public virtual void ExploreIdChanged(string arg1)
        {

        }

        public virtual void IdChangeExecuted(IdChangeCommand command)
        {
        }

        public virtual void ExecuteIdChange()
        {
            ExploreAR.IdChange.OnNext(new IdChangeCommand() { Sender = this.ExploreAR });
        }

        public virtual void ExecuteIdChange(IdChangeCommand command)
        {
            // Overwrites any Sender already on the command; a null command throws here before
            // anything is sent.
            command.Sender = this.ExploreAR;
            ExploreAR.IdChange.OnNext(command);
        }
    }
}
