#pragma warning disable
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
	/// <summary>
	/// Auto-generated View Component for the FigureDetailGuiViewModel
	/// </summary>
	public class FigureDetailGuiViewBase : uFrame.MVVM.Views.ViewBase
	{
		
		/// <summary>
		/// Was the property: 'FigureIdonlyWhenChanged'
		/// </summary>
		[UnityEngine.Serialization.FormerlySerializedAsAttribute("_FigureIdonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("FigureId")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        protected bool _FigureIdOnlyWhenChanged;
        /// <summary>
        /// Was the property: 'InfoNameinput'
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_InfoNameinput")]
        [uFrame.MVVM.Attributes.UFGroup("InfoName")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _InfoNameInput;
        /// <summary>
        /// Was the property: 'FigureLabelinput'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("FigureLabel")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FigureLabelinput")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _FigureLabelInput;
        /// <summary>
        /// Was the property: 'Nameinput'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Name")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Nameinput")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _NameInput;
        /// <summary>
        /// Was the property: 'FigurePicturesonlyWhenChanged'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("FigurePictures")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FigurePicturesonlyWhenChanged")]
        [UnityEngine.HideInInspector]
        protected bool _FigurePicturesOnlyWhenChanged;
        /// <summary>
        /// Was the property: 'NullNameinput'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("NullName")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_NullNameinput")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _NullNameInput;
        /// <summary>
        /// Was the property: 'Briefinput'
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Briefinput")]
        [uFrame.MVVM.Attributes.UFGroup("Brief")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _BriefInput;
        /// <summary>
        /// Was the property: 'ShareImageonlyWhenChanged'
        /// </summary>
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("ShareImage")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ShareImageonlyWhenChanged")]
        [UnityEngine.HideInInspector]
        protected bool _ShareImageOnlyWhenChanged;
        /// <summary>
        /// Was the property: 'FigureTypeonlyWhenChanged'
        /// </summary>
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("FigureType")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FigureTypeonlyWhenChanged")]
        [UnityEngine.HideInInspector]
        protected bool _FigureTypeOnlyWhenChanged;
        /// <summary>
        /// Was the property: 'IntroOrigininput'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("IntroOrigin")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IntroOrigininput")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _IntroOriginInput;
        /// <summary>
        /// Was the property: 'Introduceinput'
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Introduceinput")]
        [uFrame.MVVM.Attributes.UFGroup("Introduce")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _IntroduceInput;
        /// <summary>
        /// Was the property: 'ImagesonlyWhenChanged'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Images")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ImagesonlyWhenChanged")]
        [UnityEngine.HideInInspector]
        protected bool _ImagesOnlyWhenChanged;
        /// <summary>
        /// Was the property: 'NullBriefinput'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("NullBrief")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_NullBriefinput")]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _NullBriefInput;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("FigureId")]
        [UnityEngine.HideInInspector]
        public bool _BindFigureId = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("InfoName")]
        [UnityEngine.HideInInspector]
        public bool _BindInfoName = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("FigureLabel")]
        [UnityEngine.HideInInspector]
        public bool _BindFigureLabel = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Name")]
        [UnityEngine.HideInInspector]
        public bool _BindName = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("FigurePictures")]
        [UnityEngine.HideInInspector]
        public bool _BindFigurePictures = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("NullName")]
        [UnityEngine.HideInInspector]
        public bool _BindNullName = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Brief")]
        [UnityEngine.HideInInspector]
        public bool _BindBrief = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("ShareImage")]
        [UnityEngine.HideInInspector]
        public bool _BindShareImage = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("FigureType")]
        [UnityEngine.HideInInspector]
        public bool _BindFigureType = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("IntroOrigin")]
        [UnityEngine.HideInInspector]
        public bool _BindIntroOrigin = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Introduce")]
        [UnityEngine.HideInInspector]
        public bool _BindIntroduce = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Images")]
        [UnityEngine.HideInInspector]
        public bool _BindImages = true;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("NullBrief")]
        [UnityEngine.HideInInspector]
        public bool _BindNullBrief = true;
        /// <summary>
        /// Was the property: 'ShareImage'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _ShareImage;
        /// <summary>
        /// Was the property: 'FigureLabel'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _FigureLabel;
        /// <summary>
        /// Was the property: 'IntroOrigin'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _IntroOrigin;
        /// <summary>
        /// Was the property: 'Images'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _Images;
        /// <summary>
        /// Was the property: 'Name'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _Name;
        /// <summary>
        /// Was the property: 'InfoName'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _InfoName;
        /// <summary>
        /// Was the property: 'FigureId'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public int _FigureId;
        /// <summary>
        /// Was the property: 'Brief'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _Brief;
        /// <summary>
        /// Was the property: 'NullName'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _NullName;
        /// <summary>
        /// Was the property: 'NullBrief'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _NullBrief;
        /// <summary>
        /// Was the property: 'FigurePictures'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _FigurePictures;
        /// <summary>
        /// Was the property: 'Introduce'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _Introduce;
        /// <summary>
        /// Was the property: 'FigureType'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public int _FigureType;
		
        /// <summary>
        /// The default identifier for this view
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The associated view model type
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                // This must name the same type that FigureDetailGui and InitializeViewModel cast
                // to. If it does not, those casts throw InvalidCastException.
                return typeof(FigureDetailGuiViewModel);
            }
        }
        
        /// <summary>
        /// The typed view model
        /// </summary>
        public FigureDetailGuiViewModel FigureDetailGui
        {
            // A direct cast: it throws InvalidCastException if another view model type is
            // attached, and returns null when none is attached.
            get { return (FigureDetailGuiViewModel)ViewModelObject; }
        }
        
        /// <summary>
        /// This will initialize all of the view model values for the FigureDetailGui
        /// </summary>
        /// <param name="model">The view model</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            // The base runs first, then the inspector values are copied over whatever the model
            // already held.
            base.InitializeViewModel(model);
            var typedModel = (FigureDetailGuiViewModel)model;
            // Each serialized field from the inspector is written into the matching view model
            // property, so the inspector acts as the starting state. FigureId and FigureType are
            // ints and all the rest are strings.
            typedModel.ShareImage = this._ShareImage;
            typedModel.FigureLabel = this._FigureLabel;
            typedModel.IntroOrigin = this._IntroOrigin;
            typedModel.Images = this._Images;
            typedModel.Name = this._Name;
            typedModel.InfoName = this._InfoName;
            typedModel.FigureId = this._FigureId;
            typedModel.Brief = this._Brief;
            typedModel.NullName = this._NullName;
            typedModel.NullBrief = this._NullBrief;
            typedModel.FigurePictures = this._FigurePictures;
            typedModel.Introduce = this._Introduce;
            typedModel.FigureType = this._FigureType;
        }
        
        /// <summary>
        /// This will bind all of your events in the domain to the view
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Every binding is gated by its inspector toggle. With the toggle off, that member's
            // widget or handler is simply left unconnected to the view model.
            if ((_BindFigureId == true))
            {
                // The inspector's only-when-changed flag for this member is passed straight
                // through as the binding option.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.FigureDetailGui.FigureIdProperty, this.FigureIdChanged, _FigureIdOnlyWhenChanged);
            }
            if ((_BindInfoName == true))
            {
                // This binds the view model's InfoName to the Text assigned in the inspector for
                // this member.
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _InfoNameInput, this.FigureDetailGui.InfoNameProperty);
            }
            if ((_BindFigureLabel == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _FigureLabelInput, this.FigureDetailGui.FigureLabelProperty);
            }
            if ((_BindName == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _NameInput, this.FigureDetailGui.NameProperty);
            }
            if ((_BindFigurePictures == true))
            {
                // FigurePictures is a string handled only through FigurePicturesChanged. Nothing
                // shows it unless a subclass overrides that method.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.FigureDetailGui.FigurePicturesProperty, this.FigurePicturesChanged, _FigurePicturesOnlyWhenChanged);
            }
            if ((_BindNullName == true))
            {
                // NullName has its own Text and property, separate from Name. The same holds for
                // NullBrief and Brief.
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _NullNameInput, this.FigureDetailGui.NullNameProperty);
            }
            if ((_BindBrief == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _BriefInput, this.FigureDetailGui.BriefProperty);
            }
            if ((_BindShareImage == true))
            {
                // ShareImage reaches the screen only through ShareImageChanged, whose default does
                // nothing.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.FigureDetailGui.ShareImageProperty, this.ShareImageChanged, _ShareImageOnlyWhenChanged);
            }
            if ((_BindFigureType == true))
            {
                // FigureType is an int with no widget bound here. A subclass reacts to it through
                // FigureTypeChanged.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.FigureDetailGui.FigureTypeProperty, this.FigureTypeChanged, _FigureTypeOnlyWhenChanged);
            }
            if ((_BindIntroOrigin == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _IntroOriginInput, this.FigureDetailGui.IntroOriginProperty);
            }
            if ((_BindIntroduce == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _IntroduceInput, this.FigureDetailGui.IntroduceProperty);
            }
            if ((_BindImages == true))
            {
                // Images is bound separately from FigurePictures and has its own handler and
                // only-when-changed flag.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.FigureDetailGui.ImagesProperty, this.ImagesChanged, _ImagesOnlyWhenChanged);
            }
            if ((_BindNullBrief == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _NullBriefInput, this.FigureDetailGui.NullBriefProperty);
            }
        }
        
        /// <summary>
        /// The handler does nothing by default. Subclasses override it to react when FigureId is
        /// pushed by the binding.
        /// </summary>
        public virtual void FigureIdChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Called with the FigurePictures string. It is empty here, so the subclass decides what it
        /// does.
        /// </summary>
        public virtual void FigurePicturesChanged(string arg1)
        {
        }
        
        /// <summary>
        /// Called with the ShareImage string. It is empty by default.
        /// </summary>
        public virtual void ShareImageChanged(string arg1)
        {
        }
        
        /// <summary>
        /// Called with the FigureType value. It is empty by default.
        /// </summary>
        public virtual void FigureTypeChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Called with the Images string. It is empty by default.
        /// </summary>
        public virtual void ImagesChanged(string arg1)
        {
        }
        /// <summary>
        /// Executes FigureDetailGui.RefreshFigureDetail on the view model
        /// </summary>
        /// <param name="command">The rx command</param>
        public virtual void ExecuteRefreshFigureDetail(RefreshFigureDetailCommand command)
        {
            // Sender is always overwritten with the current view model, even when the caller has
            // already set it.
            command.Sender = FigureDetailGui;
            // The command goes out on the view model's RefreshFigureDetail signal. Its subscribers
            // do the actual refresh.
            FigureDetailGui.RefreshFigureDetail.OnNext(command);
        }
        /// <summary>
        /// Executes FigureDetailGui.RefreshFigureDetail
        /// </summary>
        /// <param name="arg">The value for the argument</param>
        public virtual void ExecuteRefreshFigureDetail(int arg)
        {
            // This builds the command with both Sender and Argument set, matching the command
            // overload above.
            FigureDetailGui.RefreshFigureDetail.OnNext(new RefreshFigureDetailCommand(){Sender=FigureDetailGui,Argument=arg});
        }
	}
}
