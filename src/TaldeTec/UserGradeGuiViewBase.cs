/*
 * Shows a user's grade text from a UserGradeGuiViewModel. The Grade string is seeded from the
 * inspector, and Bind ties an optional Text to GradeProperty. Two Execute pairs push GetUserGrade
 * and Commands commands with the model as sender. A UserGradeText component on the same GameObject
 * is fetched lazily and cached.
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
    
    public class UserGradeGuiViewBase : ViewBase {
        
        #pragma warning disable 0109

        /// <summary>
        /// Cached reference behind the UserGradeText property. Setting it in the inspector skips
        /// the lookup.
        /// </summary>
        [UnityEngine.SerializeField()]
        private UserGradeText _UserGradeText;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _Grade;
        
        [UFGroup("Grade")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_Gradeinput")]
        protected Text _GradeInput;
        
        [HideInInspector()]
        [UFToggleGroup("Grade")]
        public bool _BindGrade = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(UserGradeGuiViewModel);
            }
        }
        
        public UserGradeGuiViewModel UserGradeGui {
            get {
                return ((UserGradeGuiViewModel)(ViewModelObject));
            }
        }
        
        public virtual UserGradeText UserGradeText {
            get {
                // On first access, ViewBindings.EnsureComponent supplies the component and the
                // result is stored, so later calls reuse the same instance.
                return _UserGradeText ?? (this._UserGradeText = ViewBindings.EnsureComponent<UserGradeText>(gameObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            UserGradeGuiViewModel concreteModel = ((UserGradeGuiViewModel)(model));
            // Runs after the base initialization, so the inspector Grade is the value the model
            // holds when this method returns.
            concreteModel.Grade = this._Grade;
        }
        
        public override void Bind() {
            base.Bind();
            // With _BindGrade cleared, this view leaves the label untouched.
            if ((this._BindGrade == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._GradeInput, this.UserGradeGui.GradeProperty);
            }
        }
        
        /// <summary>
        /// Pushes a new GetUserGradeCommand whose only field set here is Sender.
        /// </summary>
        public virtual void ExecuteGetUserGrade() {
            this.UserGradeGui.GetUserGrade.OnNext(new GetUserGradeCommand() {
                        Sender = this.UserGradeGui});
        }
        
        public virtual void ExecuteCommands() {
            this.UserGradeGui.Commands.OnNext(new CommandsCommand() {
                        Sender = this.UserGradeGui});
        }
        
        public virtual void ExecuteGetUserGrade(GetUserGradeCommand command) {
            // Any caller-supplied Sender is replaced with this view's model.
            command.Sender = this.UserGradeGui;
            this.UserGradeGui.GetUserGrade.OnNext(command);
        }
        
        public virtual void ExecuteCommands(CommandsCommand command) {
            command.Sender = this.UserGradeGui;
            this.UserGradeGui.Commands.OnNext(command);
        }
    }
}
