/*
 * Connects a Unity view for a single food item to a StoreFoodItemViewModel through uFrame MVVM and
 * exposes a StoreFoodLabelObj component from the same GameObject. InitializeViewModel seeds the
 * view model from serialized fields. Bind then ties FoodName, PersonalPay, DiscussSum and Sum to
 * uGUI Text elements and routes FoodPicture, FoosLable and FoodId to empty overridable handlers.
 * This view defines no command methods.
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
    
    
    public class StoreFoodItemViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Cached StoreFoodLabelObj reference, either set in the inspector or filled on the first
        /// read of the StoreFoodLabelObj property.
        /// </summary>
        [UnityEngine.SerializeField()]
        private StoreFoodLabelObj _StoreFoodLabelObj;

        /// <summary>
        /// First of the serialized starting values for the view model, hidden from the default
        /// inspector. InitializeViewModel copies all seven, from this texture through _Sum, onto
        /// the view model.
        /// </summary>
        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public UnityEngine.Texture2D _FoodPicture;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public int _FoodId;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _FoosLable;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _PersonalPay;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _DiscussSum;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _FoodName;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _Sum;

        /// <summary>
        /// Last argument to BindProperty for FoodPicture. FormerlySerializedAs keeps data saved
        /// under _FoodPictureonlyWhenChanged loading into this field. _FoosLableOnlyWhenChanged and
        /// _FoodIdOnlyWhenChanged do the same for their bindings.
        /// </summary>
        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("FoodPicture")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodPictureonlyWhenChanged")]
        protected bool _FoodPictureOnlyWhenChanged;

        /// <summary>
        /// uGUI Text that Bind ties to FoodName. The PersonalPay, DiscussSum and Sum Input fields
        /// below serve their string properties the same way.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("FoodName")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodNameinput")]
        protected UnityEngine.UI.Text _FoodNameInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("FoosLable")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoosLableonlyWhenChanged")]
        protected bool _FoosLableOnlyWhenChanged;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("PersonalPay")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PersonalPayinput")]
        protected UnityEngine.UI.Text _PersonalPayInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("DiscussSum")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_DiscussSuminput")]
        protected UnityEngine.UI.Text _DiscussSumInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Sum")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Suminput")]
        protected UnityEngine.UI.Text _SumInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("FoodId")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FoodIdonlyWhenChanged")]
        protected bool _FoodIdOnlyWhenChanged;

        /// <summary>
        /// Each _Bind flag defaults to true and gates exactly one block in Bind. For example,
        /// _BindFoodId = false means FoodIdChanged is never wired to the view model's FoodId.
        /// </summary>
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("FoodPicture")]
        public bool _BindFoodPicture = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("FoodName")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindFoodName = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("FoosLable")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindFoosLable = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("PersonalPay")]
        public bool _BindPersonalPay = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("DiscussSum")]
        public bool _BindDiscussSum = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Sum")]
        public bool _BindSum = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("FoodId")]
        public bool _BindFoodId = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Names the view model type for the uFrame base class. StoreFoodItem casts ViewModelObject
        /// to the same type, giving null when none is set and an InvalidCastException for any other
        /// type.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(StoreFoodItemViewModel);
            }
        }
        
        public StoreFoodItemViewModel StoreFoodItem
        {
            get
            {
                return ((StoreFoodItemViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Returns the cached component when it is set; otherwise it obtains one from
        /// EnsureComponent on this GameObject and caches it. Every later read then returns the same
        /// instance unless the field is reassigned.
        /// </summary>
        public virtual StoreFoodLabelObj StoreFoodLabelObj
        {
            get
            {
                return _StoreFoodLabelObj ?? (_StoreFoodLabelObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<StoreFoodLabelObj>(gameObject));
            }
        }
        
        /// <summary>
        /// After base initialization, copies the seven serialized values onto the view model. For
        /// example, a _FoodId of 7 and a texture assigned to _FoodPicture in the inspector give
        /// vm.FoodId 7 and vm.FoodPicture holding that same texture reference.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            StoreFoodItemViewModel vm = ((StoreFoodItemViewModel)(model));
            vm.FoodPicture = this._FoodPicture;
            vm.FoodId = this._FoodId;
            vm.FoosLable = this._FoosLable;
            vm.PersonalPay = this._PersonalPay;
            vm.DiscussSum = this._DiscussSum;
            vm.FoodName = this._FoodName;
            vm.Sum = this._Sum;
        }
        
        /// <summary>
        /// Calls base.Bind, then adds one binding per enabled flag. FoodPicture, FoosLable and
        /// FoodId go through BindProperty with their handler and OnlyWhenChanged flag; the four
        /// string display properties go through BindTextToProperty. FoosLable is a string but is
        /// sent to a handler rather than a Text element.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if ((this._BindFoodPicture == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.StoreFoodItem.FoodPictureProperty, this.FoodPictureChanged, this._FoodPictureOnlyWhenChanged);
            }
            if ((this._BindFoodName == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._FoodNameInput, this.StoreFoodItem.FoodNameProperty);
            }
            if ((this._BindFoosLable == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.StoreFoodItem.FoosLableProperty, this.FoosLableChanged, this._FoosLableOnlyWhenChanged);
            }
            if ((this._BindPersonalPay == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._PersonalPayInput, this.StoreFoodItem.PersonalPayProperty);
            }
            if ((this._BindDiscussSum == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._DiscussSumInput, this.StoreFoodItem.DiscussSumProperty);
            }
            if ((this._BindSum == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._SumInput, this.StoreFoodItem.SumProperty);
            }
            if ((this._BindFoodId == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.StoreFoodItem.FoodIdProperty, this.FoodIdChanged, this._FoodIdOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook that receives the new Texture2D from the FoodPicture binding. Only a subclass
        /// override can display it, because no Texture2D target is bound here.
        /// </summary>
        public virtual void FoodPictureChanged(UnityEngine.Texture2D arg1)
        {
        }
        
        /// <summary>
        /// Empty hooks for the FoosLable string and FoodId int bindings; override them in a
        /// subclass to react to those updates.
        /// </summary>
        public virtual void FoosLableChanged(string arg1)
        {
        }
        
        public virtual void FoodIdChanged(int arg1)
        {
        }
    }
}
