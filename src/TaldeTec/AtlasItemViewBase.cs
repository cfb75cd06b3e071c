/*
 * Copies inspector-set values into an AtlasItemViewModel, subscribes to three of its properties,
 * and forwards picture clicks as commands. InitializeViewModel seeds PictureIndex, AtlasPicture
 * and PlaceId from the serialized fields. Bind then registers the matching virtual Changed handler
 * for each property whose _Bind flag is set, passing that property's OnlyWhenChanged flag to
 * ViewBindings.BindProperty. Subclasses override the empty Changed methods to react, and call
 * ExecuteClickPicture to push a ClickPictureCommand into the model's ClickPicture stream.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
namespace TaldeTec
{
    public class AtlasItemViewBase : ViewBase
    {
        [SerializeField]
        private AtlasItemImage _AtlasItemImage;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public int _PictureIndex;
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public Texture2D _AtlasPicture;
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField]
        public int _PlaceId;
        /// <summary>
        /// FormerlySerializedAs lets Unity load values saved under the older lowercase
        /// "onlyWhenChanged" field names.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_AtlasPictureonlyWhenChanged")]
        [SerializeField]
        [UFGroup("AtlasPicture")]
        [HideInInspector()]
        protected bool _AtlasPictureOnlyWhenChanged;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceIdonlyWhenChanged")]
        [UFGroup("PlaceId")]
        [SerializeField]
        [HideInInspector()]
        protected bool _PlaceIdOnlyWhenChanged;
        [UFGroup("PictureIndex")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PictureIndexonlyWhenChanged")]
        [SerializeField]
        [HideInInspector()]
        protected bool _PictureIndexOnlyWhenChanged;
        /// <summary>
        /// When false, Bind skips this subscription, so AtlasPictureChanged is not called by the
        /// binding.
        /// </summary>
        [UFToggleGroup("AtlasPicture")]
        [HideInInspector()]
        public bool _BindAtlasPicture = true;
        [HideInInspector()]
        [UFToggleGroup("PlaceId")]
        public bool _BindPlaceId = true;
        [HideInInspector()]
        [UFToggleGroup("PictureIndex")]
        public bool _BindPictureIndex = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof (AtlasItemViewModel);
            }
        }

        public AtlasItemViewModel AtlasItem
        {
            get
            {
                // The cast expects the attached model to be an AtlasItemViewModel, matching
                // ViewModelType; any other model type throws InvalidCastException.
                return ((AtlasItemViewModel)(this.ViewModelObject));
            }
        }
        
        public virtual AtlasItemImage AtlasItemImage
        {
            get
            {
                // Uses the serialized reference if one is assigned; otherwise it calls
                // EnsureComponent on this GameObject and caches the result in the field for later
                // calls.
                return _AtlasItemImage ?? (_AtlasItemImage = ViewBindings.EnsureComponent<AtlasItemImage>(this.gameObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model)
        {
            // The base runs first, and then the three serialized values overwrite the model's
            // properties.
            base.InitializeViewModel(model);
    AtlasItemViewModel modelCasted = ((AtlasItemViewModel)(model));
    modelCasted.PictureIndex = this._PictureIndex;
    modelCasted.AtlasPicture = this._AtlasPicture;
    modelCasted.PlaceId = this._PlaceId;
        }

        public override void Bind()
        {
            base.Bind();
            if (_BindAtlasPicture)
    {
        ViewBindings.BindProperty<Texture2D>(this, AtlasItem.AtlasPictureProperty, AtlasPictureChanged, _AtlasPictureOnlyWhenChanged);
    }
    if (_BindPlaceId)
    {
        ViewBindings.BindProperty<int>(this, AtlasItem.PlaceIdProperty, PlaceIdChanged, _PlaceIdOnlyWhenChanged);
    }
    if (_BindPictureIndex)
    {
        ViewBindings.BindProperty<int>(this, AtlasItem.PictureIndexProperty, PictureIndexChanged, _PictureIndexOnlyWhenChanged);
    }
        }
        /// <summary>
        /// Empty hook for subclasses to override; Bind wires it only when _BindAtlasPicture is
        /// true.
        /// </summary>
        public virtual void AtlasPictureChanged(Texture2D arg1)
        {
        }

        public virtual void PlaceIdChanged(int arg1)
        {
        }

        public virtual void PictureIndexChanged(int arg1)
        {
        }

        public virtual void ExecuteClickPicture()
        {
            AtlasItem.ClickPicture.OnNext((new ClickPictureCommand() {
                        Sender = AtlasItem}));
        }

        /// <summary>
        /// Replaces any Sender already set on the passed command with the current AtlasItem before
        /// publishing it.
        /// </summary>
        public virtual void ExecuteClickPicture(ClickPictureCommand command)
        {
            command.Sender = AtlasItem;
            AtlasItem.ClickPicture.OnNext(command);
        }
    }
}
