/*
 * Connects a Unity view to a MineLevelViewModel. InitializeViewModel copies the icon and name set
 * in the inspector into the view model. Bind then links the level name to a UI Text, and the icon
 * to the LevelIconChanged hook. Each binding is skipped when its _Bind flag is cleared in the
 * inspector, and a subclass reacts to icon updates by overriding LevelIconChanged.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using UnityEngine;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using uFrame.MVVM.Views;
namespace TaldeTec {
    public class MineLevelViewBase : uFrame.MVVM.Views.ViewBase {
        
        [SerializeField()]
        private MineLevelIcon _MineLevelIcon;
        
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public UnityEngine.Texture2D _LevelIcon;
        
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public string _LevelName;
        
        [UFToggleGroup("LevelName")]
        [HideInInspector()]
        public bool _BindLevelName = true;
        
        [UFGroup("LevelName")]
        [FormerlySerializedAs("_LevelNameinput")]
        [HideInInspector()]
        [SerializeField()]
        protected UnityEngine.UI.Text _LevelNameInput;
        
        [UFToggleGroup("LevelIcon")]
        [HideInInspector()]
        public bool _BindLevelIcon = true;
        
        /// <summary>
        /// Passed to BindProperty as the only-when-changed flag for the icon binding; it is false
        /// unless changed in the inspector.
        /// </summary>
        [FormerlySerializedAs("_LevelIcononlyWhenChanged")]
        [UFGroup("LevelIcon")]
        [HideInInspector()]
        [SerializeField()]
        protected bool _LevelIconOnlyWhenChanged = false;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(MineLevelViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every read, so it throws InvalidCastException if the bound view
        /// model is not a MineLevelViewModel.
        /// </summary>
        public MineLevelViewModel MineLevel {
            get {
                return ((MineLevelViewModel)(ViewModelObject));
            }
        }
        
        public virtual MineLevelIcon MineLevelIcon {
            get {
                // The ?? assignment stores the result of EnsureComponent in _MineLevelIcon, so the
                // lookup on this GameObject runs only while the field is null.
                return _MineLevelIcon ?? (_MineLevelIcon = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<MineLevelIcon>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            MineLevelViewModel mineLevel = ((MineLevelViewModel)(model));
            // These assignments run after base initialization, so the inspector values are the
            // last ones written to the view model.
            mineLevel.LevelIcon = this._LevelIcon;
            mineLevel.LevelName = this._LevelName;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindLevelName) {
                this.BindTextToProperty(_LevelNameInput, MineLevel.LevelNameProperty);
            }
            if (this._BindLevelIcon) {
                this.BindProperty(MineLevel.LevelIconProperty, LevelIconChanged, _LevelIconOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook that the icon binding invokes with the new texture; override it in a subclass
        /// to display the icon.
        /// </summary>
        public virtual void LevelIconChanged(UnityEngine.Texture2D arg1) {
        }
    }
}
