/*
 * Connects a Unity view to a TapViewModel. InitializeViewModel copies four inspector values into
 * the view model. Bind can link a UI Text to Name and route Audio changes to the empty
 * AudioChanged hook. IsComplete and ExploreId are only copied at initialization; no binding here
 * follows them afterwards.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;


namespace TaldeTec
{
    public class TapViewBase : ViewBase
    {
        [UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
        public bool _IsComplete;
		
        [UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
        public string _Audio;
		
        [UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
        public string _ExploreId;
		
        [UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
        public string _Name;
		
        /// <summary>
        /// FormerlySerializedAs lets a Text reference saved under the listed name load into this
        /// field; this Text is the target of the Name binding.
        /// </summary>
        [UFGroup("Name")]
        [SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_Nameinput")]
        protected Text _NameInput;
		
		[HideInInspector]
		[UFToggleGroup("Name")]
		public bool _BindName = true;
		
		[HideInInspector]
		[UFToggleGroup("Audio")]
		public bool _BindAudio = true;
		
        [UFGroup("Audio")]
        [SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_AudioonlyWhenChanged")]
        protected bool _AudioOnlyWhenChanged;
		

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType
        {
            get { return typeof (TapViewModel); }
        }

        /// <summary>
        /// Casts ViewModelObject; while a view model of another type is bound, reading this throws
        /// InvalidCastException.
        /// </summary>
        public TapViewModel Tap
        {
            get { return (TapViewModel) ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var modelCasted = (TapViewModel) model;
            modelCasted.IsComplete = this._IsComplete;
            modelCasted.Audio = this._Audio;
            modelCasted.ExploreId = this._ExploreId;
            modelCasted.Name = this._Name;
        }

        public override void Bind()
        {
            base.Bind();
			if(_BindName)
			{
			    // BindTextToProperty ties _NameInput to Tap.NameProperty; with _BindName off, the
			    // Text is not bound to the view model.
			    this.BindTextToProperty(_NameInput, Tap.NameProperty);
			}
			if(_BindAudio)
			{
			    // _AudioOnlyWhenChanged is passed as BindProperty's only-when-changed argument for
			    // the AudioChanged callback.
			    this.BindProperty(Tap.AudioProperty, AudioChanged, this._AudioOnlyWhenChanged);
			}

        }
        public virtual void AudioChanged(string arg1)
        {

        }
    }
}
