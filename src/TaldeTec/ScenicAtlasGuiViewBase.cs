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
    /// <summary>
    /// Base view for the photo gallery: a view collection of atlas items plus a like count and like
    /// toggle, with GetAtlas and Like commands.
    /// </summary>
    public class ScenicAtlasGuiViewBase : ViewBase
    {
        #region Private Members
        /// <summary>
        /// LikeSum is held as a string, so it is bound straight to a Text field without numeric
        /// formatting.
        /// </summary>
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public string _LikeSum;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public bool _IsLike;
        #endregion

        #region Exposed as Properties

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override System.Type ViewModelType
        {
            // Must match the cast used by ScenicAtlasGui and InitializeViewModel.
            get { return typeof(ScenicAtlasGuiViewModel); }
        }

        /// <summary>
        /// This is the view model that this view is bound to.
        /// </summary>
        public ScenicAtlasGuiViewModel ScenicAtlasGui
        {
            // Cast throws if the bound model is not a ScenicAtlasGuiViewModel.
            get { return (ScenicAtlasGuiViewModel)ViewModelObject; }
        }

        #endregion					

        #region Event -> Command Mappings
        /// <summary>
        /// Parameterless overloads let UI events raise the command with Sender already set.
        /// </summary>
        public virtual void ExecuteGetAtlas()
        {
            this.ScenicAtlasGui.GetAtlas.OnNext(new GetAtlasCommand()
            {
                Sender = this.ScenicAtlasGui
            });
        }
        public virtual void ExecuteLike()
        {
            this.ScenicAtlasGui.Like.OnNext(new LikeCommand()
            {
                Sender = this.ScenicAtlasGui
            });
        }
        public virtual void ExecuteGetAtlas(GetAtlasCommand command)
        {
            command.Sender = this.ScenicAtlasGui;
            this.ScenicAtlasGui.GetAtlas.OnNext(command);
        }
        public virtual void ExecuteLike(LikeCommand command)
        {
            // Sender is always overwritten with the bound model.
            command.Sender = this.ScenicAtlasGui;
            this.ScenicAtlasGui.Like.OnNext(command);
        }
        #endregion

        #region Components
        [SerializeField]
        private ScenicAtlasObj _ScenicAtlasObj;

        public virtual ScenicAtlasObj ScenicAtlasObj
        {
            get
            {
                // Uses the serialized reference when present; otherwise gets or adds the component
                // and caches it.
                return _ScenicAtlasObj ?? (_ScenicAtlasObj = ViewBindings.EnsureComponent<ScenicAtlasObj>(gameObject));
            }
        }

        #endregion
        #region View Model Data Updates
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // Serialized like count and state overwrite the model after base initialization.
            var typedModel = (ScenicAtlasGuiViewModel)model;
            typedModel.LikeSum = _LikeSum;
            typedModel.IsLike = _IsLike;
        }

        #endregion

        #region uFrame Binding Methods

        /// <summary>
        /// Parent transform for the item views that the collection binding creates.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_AtlasItemsparent"), UFGroup("AtlasItems"), HideInInspector]
        protected Transform _AtlasItemsParent;

        /// <summary>
        /// Passed to the collection binding as its view-first option.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_AtlasItemsviewFirst"), UFGroup("AtlasItems"), HideInInspector]
        protected bool _AtlasItemsViewFirst;

        [SerializeField, FormerlySerializedAs("_LikeSumonlyWhenChanged"), UFGroup("LikeSum"), HideInInspector]
        protected bool _LikeSumOnlyWhenChanged;

        [SerializeField, FormerlySerializedAs("_LikeSuminput"), UFGroup("LikeSum"), HideInInspector]
        protected Text _LikeSumInput;

        [SerializeField, FormerlySerializedAs("_IsLiketoggle"), UFGroup("IsLike"), HideInInspector]
        protected Toggle _IsLikeToggle;

        [SerializeField, FormerlySerializedAs("_IsLikeonlyWhenChanged"), UFGroup("IsLike"), HideInInspector]
        protected bool _IsLikeOnlyWhenChanged;

        ///<summary>
        /// Perform the binding routines here.  In general, all other binding methods 
        /// get called from this method.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindAtlasItems)
            {
                // Keeps one child view per AtlasItems entry: AtlasItemsCreateView builds each, and
                // the Added and Removed hooks run around insertion and destruction.
                this.BindToViewCollection(this.ScenicAtlasGui.AtlasItems, this.AtlasItemsCreateView, this.AtlasItemsAdded, this.AtlasItemsRemoved, this._AtlasItemsParent, this._AtlasItemsViewFirst);
            }
            if (this._BindLikeSum)
            {
                // LikeSum is bound twice under the same toggle: once to the change hook and once
                // to the Text below; disabling the toggle drops both.
                this.BindProperty(this.ScenicAtlasGui.LikeSumProperty, this.LikeSumChanged, this._LikeSumOnlyWhenChanged);
            }
            if (this._BindLikeSum)
            {
                this.BindTextToProperty(this._LikeSumInput, this.ScenicAtlasGui.LikeSumProperty);
            }
            if (this._BindIsLike)
            {
                // The toggle and the change hook share _BindIsLike, so they are enabled or
                // disabled together.
                this.BindToggleToProperty(this._IsLikeToggle, this.ScenicAtlasGui.IsLikeProperty);
            }
            if (this._BindIsLike)
            {
                this.BindProperty(this.ScenicAtlasGui.IsLikeProperty, this.IsLikeChanged, this._IsLikeOnlyWhenChanged);
            }
        }

        #endregion

        #region Binding Methods

        /// <summary>
        /// All toggles default to true; each disables one group of bindings in Bind.
        /// </summary>
        [HideInInspector, UFToggleGroup("AtlasItems")]
        public bool _BindAtlasItems = true;

        [HideInInspector, UFToggleGroup("LikeSum")]
        public bool _BindLikeSum = true;

        [HideInInspector, UFToggleGroup("IsLike")]
        public bool _BindIsLike = true;

        /// <summary>
        /// This method is called to create a view when a new view model is added to the AtlasItems collection.
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public virtual ViewBase AtlasItemsCreateView(ViewModel viewModel)
        {
            // Uses the default view instantiation for the item's model; override to choose a
            // different prefab or setup.
            return InstantiateView(viewModel);
        }

        /// <summary>
        /// This method is trgigger when a child view has been added by the AtlasItems collection binding.
        /// </summary>
        public virtual void AtlasItemsAdded(ViewBase view)
        {
        }

        /// <summary>
        /// This method is trgigger when a child view is about to be destroyed by the AtlasItems collection binding.
        /// </summary>
        public virtual void AtlasItemsRemoved(ViewBase view)
        {
        }

        /// <summary>
        /// This method is called when LikeSum is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void LikeSumChanged(string arg1)
        {
        }

        /// <summary>
        /// This method is called when IsLike is changed on the view model.
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void IsLikeChanged(bool arg1)
        {
        }
        #endregion	
    }
}
