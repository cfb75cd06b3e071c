/*
 * Base view for a single award entry. Inspector-serialized fields seed the OneAwardViewModel in
 * InitializeViewModel. Bind then subscribes to each property whose _Bind flag is set and routes
 * changes to empty virtual Changed methods that a subclass overrides. Introduce is the exception:
 * it is written straight into a UI Text. The OneAwardImage component is resolved on first use and
 * cached for subclasses to draw with.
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
    public class OneAwardViewBase : ViewBase {
        
        /// <summary>
        /// The nine fields in this group, one per view model property, are copied into the view
        /// model by InitializeViewModel. They are hidden from the default inspector.
        /// </summary>
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _AwardType;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _ItemPicture;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _ItemType;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _IsUse;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _ItemId;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Sum;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _BoxCount;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _ItemName;
        
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Introduce;
        
        /// <summary>
        /// Each OnlyWhenChanged flag is passed as the last argument of the matching BindProperty
        /// call in Bind, and all default to false. FormerlySerializedAs keeps values that were
        /// saved under the older lowercase field names.
        /// </summary>
        [SerializeField()]
        [UFGroup("AwardType")]
        [HideInInspector()]
        [FormerlySerializedAs("_AwardTypeonlyWhenChanged")]
        protected bool _AwardTypeOnlyWhenChanged = false;
        
        [SerializeField()]
        [UFGroup("ItemType")]
        [HideInInspector()]
        [FormerlySerializedAs("_ItemTypeonlyWhenChanged")]
        protected bool _ItemTypeOnlyWhenChanged = false;
        
        [SerializeField()]
        [UFGroup("Sum")]
        [HideInInspector()]
        [FormerlySerializedAs("_SumonlyWhenChanged")]
        protected bool _SumOnlyWhenChanged = false;
        
        [FormerlySerializedAs("_ItemPictureonlyWhenChanged")]
        [SerializeField()]
        [UFGroup("ItemPicture")]
        [HideInInspector()]
        protected bool _ItemPictureOnlyWhenChanged = false;
        
        [SerializeField()]
        [UFGroup("BoxCount")]
        [HideInInspector()]
        [FormerlySerializedAs("_BoxCountonlyWhenChanged")]
        protected bool _BoxCountOnlyWhenChanged = false;
        
        [FormerlySerializedAs("_ItemNameonlyWhenChanged")]
        [UFGroup("ItemName")]
        [HideInInspector()]
        [SerializeField()]
        protected bool _ItemNameOnlyWhenChanged = false;
        
        /// <summary>
        /// Target Text for Introduce. Bind passes it to BindTextToProperty whenever _BindIntroduce
        /// is true, so Introduce has no OnlyWhenChanged flag and no Changed hook.
        /// </summary>
        [UFGroup("Introduce")]
        [SerializeField()]
        [FormerlySerializedAs("_Introduceinput")]
        [HideInInspector()]
        protected Text _IntroduceInput;
        
        [UFGroup("ItemId")]
        [FormerlySerializedAs("_ItemIdonlyWhenChanged")]
        [SerializeField()]
        [HideInInspector()]
        protected bool _ItemIdOnlyWhenChanged = false;
        
        [SerializeField()]
        [FormerlySerializedAs("_IsUseonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("IsUse")]
        protected bool _IsUseOnlyWhenChanged = false;
        
        /// <summary>
        /// Each _Bind flag defaults to true. Clearing one makes Bind skip that property's
        /// subscription, so its Changed method is never called from there.
        /// </summary>
        [UFToggleGroup("AwardType")]
        [HideInInspector()]
        public bool _BindAwardType = true;
        
        [HideInInspector()]
        [UFToggleGroup("Introduce")]
        public bool _BindIntroduce = true;
        
        [UFToggleGroup("ItemType")]
        [HideInInspector()]
        public bool _BindItemType = true;
        
        [HideInInspector()]
        [UFToggleGroup("Sum")]
        public bool _BindSum = true;
        
        [UFToggleGroup("ItemPicture")]
        [HideInInspector()]
        public bool _BindItemPicture = true;
        
        [HideInInspector()]
        [UFToggleGroup("IsUse")]
        public bool _BindIsUse = true;
        
        [HideInInspector()]
        [UFToggleGroup("BoxCount")]
        public bool _BindBoxCount = true;
        
        [UFToggleGroup("ItemName")]
        [HideInInspector()]
        public bool _BindItemName = true;
        
        [UFToggleGroup("ItemId")]
        [HideInInspector()]
        public bool _BindItemId = true;
        
        /// <summary>
        /// Serialized so it can be set in the inspector. When left empty, the OneAwardImage getter
        /// fills it on first use.
        /// </summary>
        [SerializeField()]
        private OneAwardImage _OneAwardImage;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Declares the view model type this view expects, and OneAward casts to the same type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(OneAwardViewModel);
            }
        }

        /// <summary>
        /// ViewModelObject is cast directly, so a view model of another type throws
        /// InvalidCastException. Bind reads properties through this, so a view model must be set
        /// before Bind runs.
        /// </summary>
        public OneAwardViewModel OneAward {
            get {
                return ((OneAwardViewModel)(this.ViewModelObject));
            }
        }

        /// <summary>
        /// Returns the cached component. Otherwise it gets one for this GameObject through
        /// ViewBindings.EnsureComponent and stores it, so later calls skip the lookup.
        /// </summary>
        public virtual OneAwardImage OneAwardImage {
            get {
                return this._OneAwardImage ?? (this._OneAwardImage = ViewBindings.EnsureComponent<OneAwardImage>(this.gameObject));
            }
        }

        /// <summary>
        /// Runs the base initialization, then overwrites all nine view model properties with the
        /// serialized field values, so inspector values replace whatever the model held. Example:
        /// _BoxCount set to 3 in the inspector leaves the model's BoxCount at 3.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var concreteViewModel = ((OneAwardViewModel)(model));
            concreteViewModel.AwardType = this._AwardType;
            concreteViewModel.ItemId = this._ItemId;
            concreteViewModel.IsUse = this._IsUse;
            concreteViewModel.ItemPicture = this._ItemPicture;
            concreteViewModel.ItemType = this._ItemType;
            concreteViewModel.Sum = this._Sum;
            concreteViewModel.BoxCount = this._BoxCount;
            concreteViewModel.ItemName = this._ItemName;
            concreteViewModel.Introduce = this._Introduce;
        }
        
        /// <summary>
        /// Subscriptions are made in a fixed order, AwardType first and Sum last, so any handler
        /// calls made during Bind happen in this order. Introduce is the only property bound to a
        /// UI Text instead of a handler.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindAwardType) {
                this.BindProperty(this.OneAward.AwardTypeProperty, _ => this.AwardTypeChanged(_), this._AwardTypeOnlyWhenChanged); ;
            }
            if (this._BindItemName) {
                this.BindProperty(this.OneAward.ItemNameProperty, _ => this.ItemNameChanged(_), this._ItemNameOnlyWhenChanged); ;
            }
            if (this._BindIntroduce) {
                this.BindTextToProperty(this._IntroduceInput, this.OneAward.IntroduceProperty);
            }
            if (this._BindIsUse) {
                this.BindProperty(this.OneAward.IsUseProperty, _ => this.IsUseChanged(_), this._IsUseOnlyWhenChanged); ;
            }
            if (this._BindItemType) {
                this.BindProperty(this.OneAward.ItemTypeProperty, _ => this.ItemTypeChanged(_), this._ItemTypeOnlyWhenChanged); ;
            }
            if (this._BindItemId) {
                this.BindProperty(this.OneAward.ItemIdProperty, _ => this.ItemIdChanged(_), this._ItemIdOnlyWhenChanged); ;
            }
            if (this._BindBoxCount) {
                this.BindProperty(this.OneAward.BoxCountProperty, _ => this.BoxCountChanged(_), this._BoxCountOnlyWhenChanged); ;
            }
            if (this._BindItemPicture) {
                this.BindProperty(this.OneAward.ItemPictureProperty, _ => this.ItemPictureChanged(_), this._ItemPictureOnlyWhenChanged); ;
            }
            if (this._BindSum) {
                this.BindProperty(this.OneAward.SumProperty, _ => this.SumChanged(_), this._SumOnlyWhenChanged); ;
            }
        }
        
        /// <summary>
        /// The Changed methods below are empty hooks. Without an override, a bound property change
        /// has no visible effect from this class.
        /// </summary>
        public virtual void AwardTypeChanged(int arg1) {
        }
        
        public virtual void ItemNameChanged(string arg1) {
        }
        
        public virtual void IsUseChanged(bool arg1) {
        }
        
        public virtual void ItemTypeChanged(int arg1) {
        }
        
        public virtual void ItemIdChanged(int arg1) {
        }
        
        public virtual void BoxCountChanged(int arg1) {
        }
        
        public virtual void ItemPictureChanged(string arg1) {
        }
        
        public virtual void SumChanged(string arg1) {
        }
    }
}
