/*
 * Connects a Unity view to a StoreFoodGuiViewModel through uFrame MVVM and exposes a FoodCarousel
 * component from the same GameObject. InitializeViewModel seeds the view model from serialized
 * starting values. Bind then links each enabled property either to a uGUI Text element or, for
 * ContentPictures and StoreFoodId, to an overridable Changed handler. ExecuteRefresh publishes a
 * RefreshCommand on the view model's Refresh stream, with that view model as Sender.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using UnityEngine;
    
    
    public class StoreFoodGuiViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Cached FoodCarousel reference. It may be assigned in the inspector; otherwise the
        /// FoodCarousel property fills it on first read.
        /// </summary>
        [UnityEngine.SerializeField()]
        private FoodCarousel _FoodCarousel;

        /// <summary>
        /// First of the serialized starting values for the view model's properties. These fields
        /// are hidden from the default inspector, and InitializeViewModel copies each field in this
        /// View Model Properties group onto the view model.
        /// </summary>
        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _ContentPictures;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _PersonalPay;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.SerializeField()]
        public string _Phone;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _ShopTime;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _Sum;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _Name;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _Site;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _StoreLabel;

        /// <summary>
        /// _StoreFoodId is the only non-string starting value in this group. Its later changes
        /// reach StoreFoodIdChanged instead of a Text element.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public int _StoreFoodId;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _Meal;

        /// <summary>
        /// Last argument to the BindProperty call for ContentPictures. FormerlySerializedAs keeps
        /// data saved under _ContentPicturesonlyWhenChanged loading into this field.
        /// _StoreFoodIdOnlyWhenChanged plays the same role for StoreFoodId.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("ContentPictures")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ContentPicturesonlyWhenChanged")]
        protected bool _ContentPicturesOnlyWhenChanged;

        /// <summary>
        /// uGUI Text that Bind ties to StoreLabel. The Phone, ShopTime, Meal, Site, Name, Sum and
        /// PersonalPay Input fields below do the same for their string properties, and each keeps
        /// older saved data through its FormerlySerializedAs name.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("StoreLabel")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StoreLabelinput")]
        protected UnityEngine.UI.Text _StoreLabelInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Phone")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Phoneinput")]
        protected UnityEngine.UI.Text _PhoneInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("StoreFoodId")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StoreFoodIdonlyWhenChanged")]
        protected bool _StoreFoodIdOnlyWhenChanged;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("ShopTime")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ShopTimeinput")]
        protected UnityEngine.UI.Text _ShopTimeInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Meal")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Mealinput")]
        protected UnityEngine.UI.Text _MealInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Site")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Siteinput")]
        protected UnityEngine.UI.Text _SiteInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Name")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Nameinput")]
        protected UnityEngine.UI.Text _NameInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Sum")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Suminput")]
        protected UnityEngine.UI.Text _SumInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("PersonalPay")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PersonalPayinput")]
        protected UnityEngine.UI.Text _PersonalPayInput;

        /// <summary>
        /// Each _Bind flag defaults to true and gates exactly one block in Bind. For example,
        /// _BindPhone = false skips the Phone binding, so _PhoneInput is never linked to the view
        /// model.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("ContentPictures")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindContentPictures = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("StoreLabel")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindStoreLabel = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Phone")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindPhone = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("StoreFoodId")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindStoreFoodId = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("ShopTime")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindShopTime = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Meal")]
        public bool _BindMeal = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Site")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindSite = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Name")]
        public bool _BindName = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Sum")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindSum = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("PersonalPay")]
        public bool _BindPersonalPay = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Names the view model type for the uFrame base class. StoreFoodGui casts ViewModelObject
        /// to the same type.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(StoreFoodGuiViewModel);
            }
        }
        
        /// <summary>
        /// Typed view model accessor. It returns null when ViewModelObject is null and throws
        /// InvalidCastException when it holds another view model type.
        /// </summary>
        public StoreFoodGuiViewModel StoreFoodGui
        {
            get
            {
                return ((StoreFoodGuiViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Lazy accessor. It returns the cached field when it is set; otherwise it asks
        /// EnsureComponent for a FoodCarousel on this GameObject and stores the result, so later
        /// reads reuse that component. Subclasses may override it to supply the component another
        /// way.
        /// </summary>
        public virtual FoodCarousel FoodCarousel
        {
            get
            {
                return _FoodCarousel ?? (_FoodCarousel = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<FoodCarousel>(gameObject));
            }
        }
        
        /// <summary>
        /// Runs the base initialization first, then writes the ten serialized starting values onto
        /// the new view model. For example, _StoreFoodId = 12 and _Sum = "35" in the inspector give
        /// vm.StoreFoodId 12 and vm.Sum "35".
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            StoreFoodGuiViewModel vm = ((StoreFoodGuiViewModel)(model));
            vm.ContentPictures = this._ContentPictures;
            vm.PersonalPay = this._PersonalPay;
            vm.Phone = this._Phone;
            vm.ShopTime = this._ShopTime;
            vm.Sum = this._Sum;
            vm.Name = this._Name;
            vm.Site = this._Site;
            vm.StoreLabel = this._StoreLabel;
            vm.StoreFoodId = this._StoreFoodId;
            vm.Meal = this._Meal;
        }
        
        /// <summary>
        /// After base.Bind, adds up to ten bindings, one per enabled flag. ContentPictures and
        /// StoreFoodId go through BindProperty with their Changed handler and OnlyWhenChanged flag.
        /// The other eight are string properties tied to their Text fields through
        /// BindTextToProperty.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if ((this._BindContentPictures == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.StoreFoodGui.ContentPicturesProperty, this.ContentPicturesChanged, this._ContentPicturesOnlyWhenChanged);
            }
            if ((this._BindStoreLabel == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._StoreLabelInput, this.StoreFoodGui.StoreLabelProperty);
            }
            if ((this._BindPhone == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._PhoneInput, this.StoreFoodGui.PhoneProperty);
            }
            if ((this._BindStoreFoodId == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.StoreFoodGui.StoreFoodIdProperty, this.StoreFoodIdChanged, this._StoreFoodIdOnlyWhenChanged);
            }
            if ((this._BindShopTime == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._ShopTimeInput, this.StoreFoodGui.ShopTimeProperty);
            }
            if ((this._BindMeal == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._MealInput, this.StoreFoodGui.MealProperty);
            }
            if ((this._BindSite == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._SiteInput, this.StoreFoodGui.SiteProperty);
            }
            if ((this._BindName == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._NameInput, this.StoreFoodGui.NameProperty);
            }
            if ((this._BindSum == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._SumInput, this.StoreFoodGui.SumProperty);
            }
            if ((this._BindPersonalPay == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._PersonalPayInput, this.StoreFoodGui.PersonalPayProperty);
            }
        }
        
        /// <summary>
        /// Empty hook for the ContentPictures binding. The string is passed through unchanged and
        /// nothing here interprets it, so a subclass override decides what to do with it.
        /// </summary>
        public virtual void ContentPicturesChanged(string arg1)
        {
        }
        
        /// <summary>
        /// Empty hook for the StoreFoodId binding that receives the new id; override it in a
        /// subclass to react.
        /// </summary>
        public virtual void StoreFoodIdChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Publishes a new RefreshCommand on the view model's Refresh stream with Sender set to
        /// that view model, so callers need not build a command themselves.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            this.StoreFoodGui.Refresh.OnNext(new RefreshCommand() {
                        Sender = this.StoreFoodGui});
        }
        
        /// <summary>
        /// Takes a caller-built RefreshCommand, replaces its Sender with the current view model and
        /// publishes it. A null command throws before anything is published.
        /// </summary>
        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            command.Sender = this.StoreFoodGui;
            this.StoreFoodGui.Refresh.OnNext(command);
        }
    }
}
