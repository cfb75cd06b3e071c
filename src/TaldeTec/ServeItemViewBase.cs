/*
 * Unity view for one serve. Inspector-serialized values seed a new ServeItemViewModel in
 * InitializeViewModel. Bind then subscribes each of the six view-model properties to its Changed
 * hook, unless that property's _Bind toggle is off, and passes that property's only-when-changed
 * flag along. The base hooks are empty, so subclasses supply the UI updates.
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
    /// <summary>
    /// A serve entry: each property change calls an overridable Changed method.
    /// </summary>
    public class ServeItemViewBase : ViewBase
    {
        /// <summary>
        /// Serialized defaults that InitializeViewModel copies into the view model. The picture is
        /// a Texture2D and the other five are strings.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public string _Name;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public string _Intro;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public string _Browse;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public string _Love;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public string _Comment;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public Texture2D _ServePicture;
        /// <summary>
        /// This is passed as the last BindProperty argument for Name. FormerlySerializedAs lets
        /// Unity load values saved under the lower-case "only" field name.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_NameonlyWhenChanged")]
        [SerializeField]
        [UFGroup("Name")]
        [HideInInspector()]
        protected bool _NameOnlyWhenChanged;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IntroonlyWhenChanged")]
        [SerializeField]
        [UFGroup("Intro")]
        [HideInInspector()]
        protected bool _IntroOnlyWhenChanged;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BrowseonlyWhenChanged")]
        [SerializeField]
        [UFGroup("Browse")]
        [HideInInspector()]
        protected bool _BrowseOnlyWhenChanged;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_LoveonlyWhenChanged")]
        [SerializeField]
        [UFGroup("Love")]
        [HideInInspector()]
        protected bool _LoveOnlyWhenChanged;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CommentonlyWhenChanged")]
        [SerializeField]
        [UFGroup("Comment")]
        [HideInInspector()]
        protected bool _CommentOnlyWhenChanged;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ServePictureonlyWhenChanged")]
        [SerializeField]
        [UFGroup("ServePicture")]
        [HideInInspector()]
        protected bool _ServePictureOnlyWhenChanged;
        /// <summary>
        /// Defaults to true. Setting a _Bind flag to false makes Bind skip that property, so this
        /// view never calls its Changed hook.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("Name")]
        public bool _BindName = true;
        [HideInInspector()]
        [UFToggleGroup("Intro")]
        public bool _BindIntro = true;
        [HideInInspector()]
        [UFToggleGroup("Browse")]
        public bool _BindBrowse = true;
        [HideInInspector()]
        [UFToggleGroup("Love")]
        public bool _BindLove = true;
        [HideInInspector()]
        [UFToggleGroup("Comment")]
        public bool _BindComment = true;
        [HideInInspector()]
        [UFToggleGroup("ServePicture")]
        public bool _BindServePicture = true;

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
                return typeof (ServeItemViewModel);
            }
        }

        /// <summary>
        /// Casts ViewModelObject and returns null when that is null. It throws InvalidCastException
        /// if the object is some other view model type.
        /// </summary>
        public ServeItemViewModel ServeItem
        {
            get
            {
                return ((ServeItemViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            ServeItemViewModel modelCasted = ((ServeItemViewModel)(model));
            // The setters write through the model's P objects, so the model must already be bound.
            // Null inspector values are copied as they are.
            modelCasted.Name = this._Name;
            modelCasted.Intro = this._Intro;
            modelCasted.Browse = this._Browse;
            modelCasted.Love = this._Love;
            modelCasted.Comment = this._Comment;
            modelCasted.ServePicture = this._ServePicture;
        }

        public override void Bind()
        {
            // base.Bind runs first. Each BindProperty below reads a P object from ServeItem, so
            // those objects must already exist.
            base.Bind();
            if (_BindName)
            {
                ViewBindings.BindProperty<string>(this, ServeItem.NameProperty, NameChanged, _NameOnlyWhenChanged);
            }
            if (_BindIntro)
            {
                ViewBindings.BindProperty<string>(this, ServeItem.IntroProperty, IntroChanged, _IntroOnlyWhenChanged);
            }
            if (_BindBrowse)
            {
                ViewBindings.BindProperty<string>(this, ServeItem.BrowseProperty, BrowseChanged, _BrowseOnlyWhenChanged);
            }
            if (_BindLove)
            {
                ViewBindings.BindProperty<string>(this, ServeItem.LoveProperty, LoveChanged, _LoveOnlyWhenChanged);
            }
            if (_BindComment)
            {
                ViewBindings.BindProperty<string>(this, ServeItem.CommentProperty, CommentChanged, _CommentOnlyWhenChanged);
            }
            if (_BindServePicture)
            {
                // The picture binds as Texture2D, while the other five bind as string.
                ViewBindings.BindProperty<Texture2D>(this, ServeItem.ServePictureProperty, ServePictureChanged, _ServePictureOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Empty hook; arg1 is the property's new value. The same holds for the five hooks below.
        /// </summary>
        public virtual void NameChanged(string arg1)
        {
        }

        public virtual void IntroChanged(string arg1)
        {
        }

        public virtual void BrowseChanged(string arg1)
        {
        }

        public virtual void LoveChanged(string arg1)
        {
        }

        public virtual void CommentChanged(string arg1)
        {
        }

        public virtual void ServePictureChanged(Texture2D arg1)
        {
        }
    }
}
