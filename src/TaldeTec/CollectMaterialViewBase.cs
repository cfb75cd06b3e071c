/*
 * Base view for a CollectMaterialViewModel. InitializeViewModel copies five serialized values into
 * a new model. Bind links Num to a Text and routes IsGot and IconName to the overridable
 * IsGotChanged and IconNameChanged hooks, each guarded by its _Bind toggle. The hooks are empty
 * here; the derived view supplies their behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
namespace TaldeTec
{
    public class CollectMaterialViewBase : ViewBase
    {
        /// <summary>
        /// Seed values for the model; Id and ExploreId get no binding here and are only copied into
        /// the model.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _Id;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _IconName;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.String _Num;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Boolean _IsGot;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Int32 _ExploreId;
        /// <summary>
        /// Target of the Num text binding; FormerlySerializedAs still loads the value saved under
        /// the old lower-case field name.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_Numinput")]
        [UFGroup("Num")]
        protected Text _NumInput;
        /// <summary>
        /// Each of these flags is passed to BindProperty as its third argument for its own
        /// property.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_IsGotonlyWhenChanged")]
        [UFGroup("IsGot")]
        protected System.Boolean _IsGotOnlyWhenChanged;
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_IconNameonlyWhenChanged")]
        [UFGroup("IconName")]
        protected System.Boolean _IconNameOnlyWhenChanged;
        /// <summary>
        /// True by default; setting one to false in the saved data makes Bind skip that property
        /// and leave its Text or hook unused.
        /// </summary>
        [UFToggleGroup("Num")]
        [HideInInspector]
        public bool _BindNum = true;
        [UFToggleGroup("IsGot")]
        [HideInInspector]
        public bool _BindIsGot = true;
        [UFToggleGroup("IconName")]
        [HideInInspector]
        public bool _BindIconName = true;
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
                return typeof(CollectMaterialViewModel);
            }
        }

        public CollectMaterialViewModel CollectMaterial
        {
            get
            {
                // Casts ViewModelObject, which throws if it holds a different model type.
                return (CollectMaterialViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var vModel = (CollectMaterialViewModel)model;
            vModel.Id = _Id;
            vModel.IconName = _IconName;
            vModel.Num = _Num;
            vModel.IsGot = _IsGot;
            vModel.ExploreId = _ExploreId;
        }

        public override void Bind()
        {
            base.Bind();
            if (_BindNum)
            {
                this.BindTextToProperty(_NumInput, CollectMaterial.NumProperty);
            }

            if (_BindIsGot)
            {
                this.BindProperty(CollectMaterial.IsGotProperty, IsGotChanged, _IsGotOnlyWhenChanged);
            }

            if (_BindIconName)
            {
                this.BindProperty(CollectMaterial.IconNameProperty, IconNameChanged, _IconNameOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Empty hooks that receive the new IsGot and IconName values; the derived view overrides
        /// them.
        /// </summary>
        public virtual void IsGotChanged(bool arg1)
        {
        }

        public virtual void IconNameChanged(string arg1)
        {
        }
    }
}
