/*
 * Binds a view to a ThemeAtlasItemViewModel that holds one picture. InitializeViewModel writes the
 * inspector _Picture into the model. Bind, when _BindPicture is set, routes Picture changes to the
 * empty virtual PictureChanged hook for subclasses to fill. ThemeAtlasPicture resolves the
 * component that shows the image.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.IOC;
using UniRx;
using uFrame.MVVM.Bindings;


namespace TaldeTec {
    public class ThemeAtlasItemViewBase : ViewBase {
        
        /// <summary>
        /// Inspector default copied into the model's Picture at initialization, replacing the
        /// model's value.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public Texture2D _Picture;
        
        [SerializeField()]
        [UFGroup("Picture")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PictureonlyWhenChanged")]
        protected bool _PictureOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind makes no Picture binding, so PictureChanged is never called from the
        /// model.
        /// </summary>
        [UFToggleGroup("Picture")]
        [HideInInspector()]
        public bool _BindPicture = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(ThemeAtlasItemViewModel);
            }
        }
        
        /// <summary>
        /// Cast of the bound model; a model of another type throws InvalidCastException.
        /// </summary>
        public ThemeAtlasItemViewModel ThemeAtlasItem {
            get {
                return (ThemeAtlasItemViewModel)ViewModelObject;
            }
        }
        
        [SerializeField()]
        private ThemeAtlasPicture _ThemeAtlasPicture;
        
        /// <summary>
        /// Returns the serialized reference if set; otherwise the result of EnsureComponent, cached
        /// for later calls.
        /// </summary>
        public virtual ThemeAtlasPicture ThemeAtlasPicture {
            get {
                return _ThemeAtlasPicture ?? (_ThemeAtlasPicture = ViewBindings.EnsureComponent<ThemeAtlasPicture>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            ThemeAtlasItemViewModel vm = (ThemeAtlasItemViewModel)model;
            vm.Picture = _Picture;
        }
        
        public override void Bind() {
            base.Bind();
            if (_BindPicture) {
                ViewBindings.BindProperty(this, this.ThemeAtlasItem.PictureProperty, this.PictureChanged, _PictureOnlyWhenChanged);
            }
        }
        
        public virtual void PictureChanged(Texture2D arg1) {
        }
    }
}
