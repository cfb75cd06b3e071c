/*
 * Connects a hotel screen's Unity GameObject to a HotelGuiViewModel through uFrame MVVM. When the
 * view model is created, InitializeViewModel copies the inspector-set seed values into it. Bind
 * then links each property whose _Bind flag is set, either to a Text field or to a virtual change
 * handler. The component accessors fetch or add HotelLabelObj, HotelServiceObj and HotelCarousel
 * on the same GameObject on first use and cache them in their serialized fields. ExecuteRefresh
 * pushes a RefreshCommand into the view model's Refresh stream, with the bound view model as
 * sender.
 */
using System;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;

namespace TaldeTec
{
    public class HotelGuiViewBase : ViewBase
    {
        #region Private Members
        /// <summary>
        /// Seed values for the view model, hidden from the default inspector and grouped under View
        /// Model Properties. InitializeViewModel is the only place in this class that reads them,
        /// and nothing here writes them back when the view model changes later.
        /// </summary>
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _ShopTime;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Name;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _HotelLabel;
        /// <summary>
        /// The only non-string seed value; Bind routes it to HotelIdChanged rather than to a Text
        /// field.
        /// </summary>
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public int _HotelId;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Phone;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _HotelServices;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Site;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _ContentPictures;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Sum;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Pay;
        #endregion

        #region Exposed as Properties

        /// <summary>
        /// Defers entirely to ViewBase; override in a subclass to supply a different identifier.
        /// </summary>
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        /// <summary>
        /// Tells uFrame which view model type this view expects; HotelGui and InitializeViewModel
        /// cast to the same type, so all three must stay in step.
        /// </summary>
        public override System.Type ViewModelType
        {
            get { return typeof(HotelGuiViewModel); }
        }

        /// <summary>
        /// This is the view model that this view is bound to.
        /// </summary>
        public HotelGuiViewModel HotelGui
        {
            // Casts whatever view model the view currently holds: this yields null before one is
            // assigned and throws InvalidCastException if a different view model type is attached.
            get { return (HotelGuiViewModel)ViewModelObject; }
        }

        #endregion					

        #region Event -> Command Mappings
        /// <summary>
        /// Builds a fresh RefreshCommand for each call, with the bound view model as sender, and
        /// publishes it on Refresh; HotelGui is dereferenced, so a view model must already be
        /// bound.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            this.HotelGui.Refresh.OnNext(new RefreshCommand()
            {
                Sender = this.HotelGui
            });
        }
        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            // Overwrites any sender the caller set, so a published command always reports this
            // view's view model.
            command.Sender = this.HotelGui;
            this.HotelGui.Refresh.OnNext(command);
        }
        #endregion

        #region Components
        /// <summary>
        /// Serialized so that a component assigned in the inspector is used as is; if the slot is
        /// left empty, the matching property below fills it on first access.
        /// </summary>
        [SerializeField]
        private HotelLabelObj _HotelLabelObj;
        [SerializeField]
        private HotelServiceObj _HotelServiceObj;
        [SerializeField]
        private HotelCarousel _HotelCarousel;

        public virtual HotelLabelObj HotelLabelObj
        {
            get
            {
                // On the first read while the field is null, EnsureComponent is called on this
                // GameObject and the result is stored; later reads return the cached reference
                // without searching again.
                return _HotelLabelObj ?? (_HotelLabelObj = ViewBindings.EnsureComponent<HotelLabelObj>(gameObject));
            }
        }

        public virtual HotelServiceObj HotelServiceObj
        {
            get
            {
                return _HotelServiceObj ?? (_HotelServiceObj = ViewBindings.EnsureComponent<HotelServiceObj>(gameObject));
            }
        }

        public virtual HotelCarousel HotelCarousel
        {
            get
            {
                return _HotelCarousel ?? (_HotelCarousel = ViewBindings.EnsureComponent<HotelCarousel>(gameObject));
            }
        }

        #endregion
        #region View Model Data Updates
        /// <summary>
        /// The base call runs first, then all ten seed fields are copied over, so values chosen in
        /// the inspector replace whatever the view model held for these properties.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = (HotelGuiViewModel)model;
            typedModel.ShopTime = _ShopTime;
            typedModel.Name = _Name;
            typedModel.HotelLabel = _HotelLabel;
            typedModel.HotelId = _HotelId;
            typedModel.Phone = _Phone;
            typedModel.HotelServices = _HotelServices;
            typedModel.Site = _Site;
            typedModel.ContentPictures = _ContentPictures;
            typedModel.Sum = _Sum;
            typedModel.Pay = _Pay;
        }

        #endregion

        #region uFrame Binding Methods

        /// <summary>
        /// Text targets for BindTextToProperty in Bind; FormerlySerializedAs keeps scene data saved
        /// under the older lowercase-suffix field names.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_ShopTimeinput"), UFGroup("ShopTime"), HideInInspector]
        protected Text _ShopTimeInput;

        [SerializeField, FormerlySerializedAs("_Nameinput"), UFGroup("Name"), HideInInspector]
        protected Text _NameInput;

        [SerializeField, FormerlySerializedAs("_Siteinput"), UFGroup("Site"), HideInInspector]
        protected Text _SiteInput;

        ///<summary>
        /// Perform the binding routines here.  In general, all other binding methods 
        /// get called from this method.
        /// </summary>
        public override void Bind()
        {
            // Base bindings are set up before this view's own. Each block runs only when its _Bind
            // flag is true, and every flag defaults to true. ShopTime, Sum, Name, Site, Pay and
            // Phone go to Text fields; HotelLabel, HotelServices, HotelId and ContentPictures go
            // to the virtual Changed hooks.
            base.Bind();
            if (this._BindShopTime)
            {
                this.BindTextToProperty(this._ShopTimeInput, this.HotelGui.ShopTimeProperty);
            }
            if (this._BindSum)
            {
                this.BindTextToProperty(this._SumInput, this.HotelGui.SumProperty);
            }
            if (this._BindHotelLabel)
            {
                // The third argument is the per-property OnlyWhenChanged flag from the inspector,
                // which is false unless it is set there.
                this.BindProperty(this.HotelGui.HotelLabelProperty, this.HotelLabelChanged, this._HotelLabelOnlyWhenChanged);
            }
            if (this._BindHotelServices)
            {
                this.BindProperty(this.HotelGui.HotelServicesProperty, this.HotelServicesChanged, this._HotelServicesOnlyWhenChanged);
            }
            if (this._BindHotelId)
            {
                this.BindProperty(this.HotelGui.HotelIdProperty, this.HotelIdChanged, this._HotelIdOnlyWhenChanged);
            }
            if (this._BindName)
            {
                this.BindTextToProperty(this._NameInput, this.HotelGui.NameProperty);
            }
            if (this._BindSite)
            {
                this.BindTextToProperty(this._SiteInput, this.HotelGui.SiteProperty);
            }
            if (this._BindContentPictures)
            {
                this.BindProperty(this.HotelGui.ContentPicturesProperty, this.ContentPicturesChanged, this._ContentPicturesOnlyWhenChanged);
            }
            if (this._BindPay)
            {
                this.BindTextToProperty(this._PayInput, this.HotelGui.PayProperty);
            }
            if (this._BindPhone)
            {
                this.BindTextToProperty(this._PhoneInput, this.HotelGui.PhoneProperty);
            }
        }

        #endregion

        [SerializeField, UFGroup("Sum"), FormerlySerializedAs("_Suminput"), HideInInspector]
        protected Text _SumInput;

        /// <summary>
        /// Passed to BindProperty in Bind as the OnlyWhenChanged argument for the matching
        /// property; these flags default to false.
        /// </summary>
        [SerializeField, UFGroup("HotelLabel"), FormerlySerializedAs("_HotelLabelonlyWhenChanged"), HideInInspector]
        protected bool _HotelLabelOnlyWhenChanged;

        [SerializeField, UFGroup("HotelServices"), FormerlySerializedAs("_HotelServicesonlyWhenChanged"), HideInInspector]
        protected bool _HotelServicesOnlyWhenChanged;

        [SerializeField, UFGroup("HotelId"), FormerlySerializedAs("_HotelIdonlyWhenChanged"), HideInInspector]
        protected bool _HotelIdOnlyWhenChanged;

        [SerializeField, UFGroup("ContentPictures"), FormerlySerializedAs("_ContentPicturesonlyWhenChanged"), HideInInspector]
        protected bool _ContentPicturesOnlyWhenChanged;

        [SerializeField, UFGroup("Pay"), FormerlySerializedAs("_Payinput"), HideInInspector]
        protected Text _PayInput;

        [SerializeField, UFGroup("Phone"), FormerlySerializedAs("_Phoneinput"), HideInInspector]
        protected Text _PhoneInput;

        #region Binding Methods

        /// <summary>
        /// Per-property switches checked in Bind. Clearing one in the inspector skips that
        /// property's binding, but InitializeViewModel still copies its seed value.
        /// </summary>
        [HideInInspector, UFToggleGroup("ShopTime")]
        public bool _BindShopTime = true;

        [HideInInspector, UFToggleGroup("Sum")]
        public bool _BindSum = true;

        [HideInInspector, UFToggleGroup("HotelLabel")]
        public bool _BindHotelLabel = true;

        [HideInInspector, UFToggleGroup("HotelServices")]
        public bool _BindHotelServices = true;

        [HideInInspector, UFToggleGroup("HotelId")]
        public bool _BindHotelId = true;

        [HideInInspector, UFToggleGroup("Name")]
        public bool _BindName = true;

        [HideInInspector, UFToggleGroup("Site")]
        public bool _BindSite = true;

        [HideInInspector, UFToggleGroup("ContentPictures")]
        public bool _BindContentPictures = true;

        [HideInInspector, UFToggleGroup("Pay")]
        public bool _BindPay = true;

        [HideInInspector, UFToggleGroup("Phone")]
        public bool _BindPhone = true;

        /// <summary>
        /// This method is called when HotelLabel is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void HotelLabelChanged(string arg1)
        {
        }

        /// <summary>
        /// This method is called when HotelServices is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void HotelServicesChanged(string arg1)
        {
        }

        /// <summary>
        /// This method is called when HotelId is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void HotelIdChanged(int arg1)
        {
        }

        /// <summary>
        /// This method is called when ContentPictures is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void ContentPicturesChanged(string arg1)
        {
        }
        #endregion	
    }
}
