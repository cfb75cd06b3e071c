/*
 * Displays one grade record. Its three string properties are seeded from inspector fields when the
 * view model is initialized, and Bind then attaches each optional Text label to its reactive
 * property. ExecuteCommands pushes a CommandsCommand into the model's Commands stream with the
 * model set as sender. Each label binding can be switched off through its _Bind flag, which
 * defaults to true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UniRx;
using UnityEngine.SceneManagement;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec {
    
    public class OneGradeRecordViewBase : ViewBase {
        
        /// <summary>
        /// InitializeViewModel assigns these after the base initialization, so they are the values
        /// the model holds when that method returns.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _Sum;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _Name;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _GetTime;
        
        /// <summary>
        /// FormerlySerializedAs lets Unity load a reference stored under the older field name given
        /// in the attribute.
        /// </summary>
        [UFGroup("GetTime")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_GetTimeinput")]
        protected Text _GetTimeInput;
        
        [UFGroup("Sum")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_Suminput")]
        protected Text _SumInput;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("Name")]
        [FormerlySerializedAs("_Nameinput")]
        protected Text _NameInput;
        
        /// <summary>
        /// Clearing one of these flags makes Bind skip that label's binding.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("GetTime")]
        public bool _BindGetTime = true;
        
        [HideInInspector()]
        [UFToggleGroup("Sum")]
        public bool _BindSum = true;
        
        [HideInInspector()]
        [UFToggleGroup("Name")]
        public bool _BindName = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(OneGradeRecordViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject, so a view model of any other type throws InvalidCastException.
        /// </summary>
        public OneGradeRecordViewModel OneGradeRecord {
            get {
                return ((OneGradeRecordViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            OneGradeRecordViewModel concreteModel = ((OneGradeRecordViewModel)(model));
            concreteModel.Sum = this._Sum;
            concreteModel.Name = this._Name;
            concreteModel.GetTime = this._GetTime;
        }
        
        public override void Bind() {
            // The base binding runs first, then the label bindings in the fixed order GetTime,
            // Sum, Name.
            base.Bind();
            if ((this._BindGetTime == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._GetTimeInput, this.OneGradeRecord.GetTimeProperty);
            }
            if ((this._BindSum == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._SumInput, this.OneGradeRecord.SumProperty);
            }
            if ((this._BindName == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._NameInput, this.OneGradeRecord.NameProperty);
            }
        }
        
        public virtual void ExecuteCommands() {
            // Sets Sender to this record's model before pushing a new command into Commands.
            this.OneGradeRecord.Commands.OnNext(new CommandsCommand() {
                        Sender = this.OneGradeRecord});
        }
        
        public virtual void ExecuteCommands(CommandsCommand command) {
            // Any Sender the caller set is replaced by this view's model.
            command.Sender = this.OneGradeRecord;
            this.OneGradeRecord.Commands.OnNext(command);
        }
    }
}
