/*
 * Connects a scenic-area screen's Unity GameObject to a ScenicAreaGuiViewModel through uFrame
 * MVVM. InitializeViewModel copies inspector-set seed values into the new view model, including
 * four textures and a video URL. Bind then links five text properties to Text fields and four
 * image and video properties to virtual change handlers, each gated by its own _Bind flag.
 * VideoUrlChanged forwards each URL it receives to a ScenicAreaNode component that is fetched or
 * added on the same GameObject. ExecuteGetScenicArea publishes a GetScenicAreaCommand on the view
 * model's GetScenicArea stream, with the bound view model as sender.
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
    public class ScenicAreaViewBase : ViewBase
    {
        #region Private Members
        /// <summary>
        /// Seed values that only InitializeViewModel reads in this class; hidden from the default
        /// inspector under View Model Properties.
        /// </summary>
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Location;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Copyright;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _OpenTime;
        /// <summary>
        /// Icon is copied into the view model during initialization, but Bind registers no binding
        /// for it.
        /// </summary>
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public Texture2D _Icon;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _VideoUrl;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public Texture2D _Logo;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _Presentation;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _ScenicName;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public Texture2D _ScenicPicture1;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public Texture2D _ScenicPicture2;
        #endregion

        #region Exposed as Properties

        /// <summary>
        /// Defers entirely to ViewBase; a subclass can override it to supply a different
        /// identifier.
        /// </summary>
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        /// <summary>
        /// Must name the same type that ScenicAreaGui and InitializeViewModel cast to.
        /// </summary>
        public override System.Type ViewModelType
        {
            get { return typeof(ScenicAreaGuiViewModel); }
        }

        /// <summary>
        /// This is the view model that this view is bound to.
        /// </summary>
        public ScenicAreaGuiViewModel ScenicAreaGui
        {
            // Yields null before a view model is assigned and throws InvalidCastException if a
            // different view model type is attached.
            get { return (ScenicAreaGuiViewModel)ViewModelObject; }
        }

        #endregion					


        #region Components
        /// <summary>
        /// Inspector slot for the node; if it is left empty, the property below fills it and caches
        /// it on first read.
        /// </summary>
        [SerializeField]
        private ScenicAreaNode _ScenicAreaNode;

        public virtual ScenicAreaNode ScenicAreaNode
        {
            get
            {
                // EnsureComponent runs only while the cached field is null, so VideoUrlChanged can
                // use the property with no setup call beforehand.
                return _ScenicAreaNode ?? (_ScenicAreaNode = ViewBindings.EnsureComponent<ScenicAreaNode>(gameObject));
            }
        }

        #endregion
        #region View Model Data Updates
        protected override void InitializeViewModel(ViewModel model)
        {
            // Base initialization runs first, then all ten seed fields overwrite the matching view
            // model properties.
            base.InitializeViewModel(model);
            var typedModel = (ScenicAreaGuiViewModel)model;
            typedModel.Location = _Location;
            typedModel.Copyright = _Copyright;
            typedModel.OpenTime = _OpenTime;
            typedModel.Icon = _Icon;
            typedModel.VideoUrl = _VideoUrl;
            typedModel.Logo = _Logo;
            typedModel.Presentation = _Presentation;
            typedModel.ScenicName = _ScenicName;
            typedModel.ScenicPicture1 = _ScenicPicture1;
            typedModel.ScenicPicture2 = _ScenicPicture2;
        }

        #endregion

        #region uFrame Binding Methods

        /// <summary>
        /// Text target for Presentation; FormerlySerializedAs keeps scene data saved under the
        /// older lowercase-suffix name.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_Presentationinput"), UFGroup("Presentation"), HideInInspector]
        protected Text _PresentationInput;

        /// <summary>
        /// OnlyWhenChanged argument handed to BindProperty for Logo; like the other bool flags in
        /// this group, it defaults to false.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_LogoonlyWhenChanged"), UFGroup("Logo"), HideInInspector]
        protected bool _LogoOnlyWhenChanged;

        [SerializeField, FormerlySerializedAs("_VideoUrlonlyWhenChanged"), UFGroup("VideoUrl"), HideInInspector]
        protected bool _VideoUrlOnlyWhenChanged;

        [SerializeField, FormerlySerializedAs("_ScenicPicture2onlyWhenChanged"), UFGroup("ScenicPicture2"), HideInInspector]
        protected bool _ScenicPicture2OnlyWhenChanged;

        [SerializeField, FormerlySerializedAs("_Copyrightinput"), UFGroup("Copyright"), HideInInspector]
        protected Text _CopyrightInput;

        [SerializeField, FormerlySerializedAs("_OpenTimeinput"), UFGroup("OpenTime"), HideInInspector]
        protected Text _OpenTimeInput;

        [SerializeField, FormerlySerializedAs("_ScenicNameinput"), UFGroup("ScenicName"), HideInInspector]
        protected Text _ScenicNameInput;

        [SerializeField, FormerlySerializedAs("_Locationinput"), UFGroup("Location"), HideInInspector]
        protected Text _LocationInput;

        [SerializeField, FormerlySerializedAs("_ScenicPicture1onlyWhenChanged"), UFGroup("ScenicPicture1"), HideInInspector]
        protected bool _ScenicPicture1OnlyWhenChanged;

        ///<summary>
        /// Perform the binding routines here.  In general, all other binding methods 
        /// get called from this method.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindPresentation)
            {
                this.BindTextToProperty(this._PresentationInput, this.ScenicAreaGui.PresentationProperty);
            }
            if (this._BindLogo)
            {
                this.BindProperty(this.ScenicAreaGui.LogoProperty, this.LogoChanged, this._LogoOnlyWhenChanged);
            }
            if (this._BindVideoUrl)
            {
                // The only handler in this class with a body is VideoUrlChanged, so each value
                // this binding delivers reaches ScenicAreaNode.SetUrl.
                this.BindProperty(this.ScenicAreaGui.VideoUrlProperty, this.VideoUrlChanged, this._VideoUrlOnlyWhenChanged);
            }
            if (this._BindScenicPicture2)
            {
                this.BindProperty(this.ScenicAreaGui.ScenicPicture2Property, this.ScenicPicture2Changed, this._ScenicPicture2OnlyWhenChanged);
            }
            if (this._BindCopyright)
            {
                this.BindTextToProperty(this._CopyrightInput, this.ScenicAreaGui.CopyrightProperty);
            }
            if (this._BindOpenTime)
            {
                this.BindTextToProperty(this._OpenTimeInput, this.ScenicAreaGui.OpenTimeProperty);
            }
            if (this._BindScenicName)
            {
                this.BindTextToProperty(this._ScenicNameInput, this.ScenicAreaGui.ScenicNameProperty);
            }
            if (this._BindLocation)
            {
                this.BindTextToProperty(this._LocationInput, this.ScenicAreaGui.LocationProperty);
            }
            if (this._BindScenicPicture1)
            {
                this.BindProperty(this.ScenicAreaGui.ScenicPicture1Property, this.ScenicPicture1Changed, this._ScenicPicture1OnlyWhenChanged);
            }
        }

        #endregion

        #region Binding Methods

        /// <summary>
        /// Per-property switches, all true by default. Clearing one skips that binding in Bind, but
        /// InitializeViewModel still copies the seed value.
        /// </summary>
        [HideInInspector, UFToggleGroup("Presentation")]
        public bool _BindPresentation = true;

        [HideInInspector, UFToggleGroup("Logo")]
        public bool _BindLogo = true;

        [HideInInspector, UFToggleGroup("VideoUrl")]
        public bool _BindVideoUrl = true;

        [HideInInspector, UFToggleGroup("ScenicPicture2")]
        public bool _BindScenicPicture2 = true;

        [HideInInspector, UFToggleGroup("Copyright")]
        public bool _BindCopyright = true;

        [HideInInspector, UFToggleGroup("OpenTime")]
        public bool _BindOpenTime = true;

        [HideInInspector, UFToggleGroup("ScenicName")]
        public bool _BindScenicName = true;

        [HideInInspector, UFToggleGroup("Location")]
        public bool _BindLocation = true;

        [HideInInspector, UFToggleGroup("ScenicPicture1")]
        public bool _BindScenicPicture1 = true;

        /// <summary>
        /// This method is called when Logo is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void LogoChanged(Texture2D arg1)
        {
        }

        /// <summary>
        /// This method is called when VideoUrl is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void VideoUrlChanged(string arg1)
        {
            // The area video goes to the player of the ScenicAreaNode.
            ScenicAreaNode.SetUrl(arg1);
        }

        /// <summary>
        /// This method is called when ScenicPicture2 is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void ScenicPicture2Changed(Texture2D arg1)
        {
        }

        /// <summary>
        /// This method is called when ScenicPicture1 is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void ScenicPicture1Changed(Texture2D arg1)
        {
        }

        #endregion

        #region Event -> Command Mappings
        /// <summary>
        /// Creates a new command for each call, with the bound view model as sender, and publishes
        /// it on GetScenicArea; a view model must already be bound.
        /// </summary>
        public virtual void ExecuteGetScenicArea()
        {
            this.ScenicAreaGui.GetScenicArea.OnNext(new GetScenicAreaCommand()
            {
                Sender = this.ScenicAreaGui
            });
        }
        public virtual void ExecuteGetScenicArea(GetScenicAreaCommand command)
        {
            // Any sender the caller set is overwritten before publishing, so the command always
            // carries this view's view model.
            command.Sender = this.ScenicAreaGui;
            this.ScenicAreaGui.GetScenicArea.OnNext(command);
        }
        #endregion
    }
}
