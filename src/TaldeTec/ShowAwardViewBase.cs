/*
 * Base view for the award detail panel, backed by ShowAwardGuiViewModel. Serialized fields seed
 * the view model in InitializeViewModel. Bind then ties ItemName, ItemIntro and UseTime directly
 * to UI Text components and routes ItemIcon and ItemId changes to overridable virtual methods. The
 * two ExecuteGetData overloads push a GetData command, with this view model as sender, into the
 * view model's command stream.
 */
namespace TaldeTec
{
    using UnityEngine;
    using UnityEngine.Serialization;
    using uFrame.MVVM;
    using uFrame.IOC;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using System;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using uFrame.MVVM.Attributes;
    using UnityEngine.UI;
    using UniRx;
    #pragma warning disable
    public class ShowAwardViewBase : ViewBase {
        
        /// <summary>
        /// The five fields in this group overwrite the matching view model properties in
        /// InitializeViewModel.
        /// </summary>
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _UseTime;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _ItemId;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _ItemIntro;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public Texture2D _ItemIcon;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _ItemName;
        
        /// <summary>
        /// The three Input Text fields are the targets of BindTextToProperty in Bind.
        /// FormerlySerializedAs keeps values that were saved under the lowercase input names.
        /// </summary>
        [FormerlySerializedAs("_ItemNameinput")]
        [SerializeField()]
        [UFGroup("ItemName")]
        [HideInInspector()]
        protected Text _ItemNameInput;
        
        /// <summary>
        /// Passed as the last argument of the ItemIcon BindProperty call. It is false by default,
        /// like _ItemIdOnlyWhenChanged.
        /// </summary>
        [UFGroup("ItemIcon")]
        [FormerlySerializedAs("_ItemIcononlyWhenChanged")]
        [SerializeField()]
        [HideInInspector()]
        protected bool _ItemIconOnlyWhenChanged = false;

        [UFGroup("ItemIntro")]
        [FormerlySerializedAs("_ItemIntroinput")]
        [SerializeField()]
        [HideInInspector()]
        protected Text _ItemIntroInput;

        [UFGroup("UseTime")]
        [FormerlySerializedAs("_UseTimeinput")]
        [SerializeField()]
        [HideInInspector()]
        protected Text _UseTimeInput;

        [HideInInspector()]
        [UFGroup("ItemId")]
        [FormerlySerializedAs("_ItemIdonlyWhenChanged")]
        [SerializeField()]
        protected bool _ItemIdOnlyWhenChanged = false;

        /// <summary>
        /// Each _Bind flag defaults to true, and clearing one makes Bind skip that property.
        /// </summary>
        [UFToggleGroup("ItemName")]
        [HideInInspector()]
        public bool _BindItemName = true;
        
        [HideInInspector()]
        [UFToggleGroup("ItemIcon")]
        public bool _BindItemIcon = true;
        
        [UFToggleGroup("ItemIntro")]
        [HideInInspector()]
        public bool _BindItemIntro = true;
        
        [HideInInspector()]
        [UFToggleGroup("UseTime")]
        public bool _BindUseTime = true;
        
        [HideInInspector()]
        [UFToggleGroup("ItemId")]
        public bool _BindItemId = true;
        
        /// <summary>
        /// Filled on first use by the ShowAwardImage getter when it is not set in the inspector.
        /// </summary>
        [SerializeField()]
        private ShowAwardImage _ShowAwardImage;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(ShowAwardGuiViewModel);
            }
        }

        /// <summary>
        /// Casts ViewModelObject directly, so Bind and ExecuteGetData both need a
        /// ShowAwardGuiViewModel to be set.
        /// </summary>
        public ShowAwardGuiViewModel ShowAwardGui {
            get {
                return ((ShowAwardGuiViewModel)(this.ViewModelObject));
            }
        }

        public virtual ShowAwardImage ShowAwardImage {
            get {
                return this._ShowAwardImage ?? (this._ShowAwardImage = ViewBindings.EnsureComponent<ShowAwardImage>(this.gameObject));
            }
        }

        /// <summary>
        /// Runs the base initialization first, then all five serialized values replace the model's,
        /// including a null _ItemIcon.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var concreteViewModel = ((ShowAwardGuiViewModel)(model));
            concreteViewModel.UseTime = this._UseTime;
            concreteViewModel.ItemId = this._ItemId;
            concreteViewModel.ItemIntro = this._ItemIntro;
            concreteViewModel.ItemIcon = this._ItemIcon;
            concreteViewModel.ItemName = this._ItemName;
        }
        
        /// <summary>
        /// Only ItemIcon and ItemId pass through handlers. The other three properties are written
        /// into their Text fields.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindItemName) {
                this.BindTextToProperty(this._ItemNameInput, this.ShowAwardGui.ItemNameProperty);
            }
            if (this._BindItemIcon) {
                this.BindProperty(this.ShowAwardGui.ItemIconProperty, _ => this.ItemIconChanged(_), this._ItemIconOnlyWhenChanged); ;
            }
            if (this._BindItemIntro) {
                this.BindTextToProperty(this._ItemIntroInput, this.ShowAwardGui.ItemIntroProperty);
            }
            if (this._BindUseTime) {
                this.BindTextToProperty(this._UseTimeInput, this.ShowAwardGui.UseTimeProperty);
            }
            if (this._BindItemId) {
                this.BindProperty(this.ShowAwardGui.ItemIdProperty, _ => this.ItemIdChanged(_), this._ItemIdOnlyWhenChanged); ;
            }
        }
        
        public virtual void ItemIconChanged(Texture2D arg1) {
        }
        
        public virtual void ItemIdChanged(int arg1) {
        }

        /// <summary>
        /// Builds a new command with Sender set and pushes it with OnNext, so every subscriber to
        /// GetData on the view model receives it.
        /// </summary>
        public virtual void ExecuteGetData() {
            this.ShowAwardGui.GetData.OnNext(new GetDataCommand() {
                        Sender = this.ShowAwardGui
                    });
        }

        /// <summary>
        /// Reuses a command built by the caller, overwriting any Sender it carried with this view's
        /// view model before pushing it.
        /// </summary>
        public virtual void ExecuteGetData(GetDataCommand command) {
            command.Sender = this.ShowAwardGui;
            this.ShowAwardGui.GetData.OnNext(command);
        }

    }
}
