/*
 * Connects a MineAwardViewModel to a Unity game object. When a view model is attached,
 * InitializeViewModel copies the inspector value _IsNullAward into it. Bind then does up to two
 * things, each switched by its own toggle: it mirrors the OneAwards collection as child views, and
 * it subscribes IsNullAwardChanged to the IsNullAward property. The added, removed and changed
 * callbacks are empty virtual hooks that a subclass can override. The two ExecuteGetAwards
 * overloads push a GetAwardsCommand onto the view model's GetAwards stream, with the bound model
 * as Sender.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine.Serialization;
namespace  TaldeTec
{
    
    public  class MineAwardViewBase : ViewBase
    {
            
        [SerializeField]
        private MineAwardObj _MineAwardObj;
            
        [SerializeField]
        private MineAwardNullObj _MineAwardNullObj;
        
        /// <summary>
        /// Copied into the view model by InitializeViewModel, replacing any IsNullAward value the
        /// model already had.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _IsNullAward;
        
        [UFToggleGroup("OneAwards")]
        [HideInInspector]
        public bool _BindOneAwards = true;
        
        [FormerlySerializedAs("_OneAwardsparent")]
        [UFGroup("OneAwards")]
        [SerializeField]
        [HideInInspector]
        protected Transform _OneAwardsParent;
        
        [FormerlySerializedAs("_OneAwardsviewFirst")]
        [UFGroup("OneAwards")]
        [SerializeField]
        [HideInInspector]
        protected bool _OneAwardsViewFirst;
        
        [HideInInspector]
        [UFToggleGroup("IsNullAward")]
        public bool _BindIsNullAward = true;
        
        [FormerlySerializedAs("_IsNullAwardonlyWhenChanged")]
        [UFGroup("IsNullAward")]
        [SerializeField]
        [HideInInspector]
        protected bool _IsNullAwardOnlyWhenChanged;
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get { return typeof(MineAwardViewModel);}
        }
        
        public MineAwardViewModel MineAward
        {
            get
            {
                // A direct cast, so it throws if the bound view model is not a MineAwardViewModel.
                return (MineAwardViewModel)ViewModelObject;
            }
        }
        
        public virtual MineAwardObj MineAwardObj
        {
            // Uses the serialized reference if one is set; otherwise it calls EnsureComponent on
            // this game object and caches the result in the field.
            get { return _MineAwardObj ?? (_MineAwardObj = ViewBindings.EnsureComponent<MineAwardObj>(this.gameObject)); }
        }
        
        public virtual MineAwardNullObj MineAwardNullObj
        {
            get { return _MineAwardNullObj ?? (_MineAwardNullObj = ViewBindings.EnsureComponent<MineAwardNullObj>(this.gameObject)); }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var mineawardViewModel = ((MineAwardViewModel)model);
            // Runs after the base initialization, so the inspector value is what the model ends up
            // holding.
            mineawardViewModel.IsNullAward = _IsNullAward;
        }
        
        public override void Bind()
        {
            base.Bind();
            if (_BindOneAwards)
            {
                // Each OneAwardViewModel in the collection gets a view from OneAwardsCreateView,
                // placed under _OneAwardsParent; _OneAwardsViewFirst is passed as the final flag.
                ViewBindings.BindToViewCollection<OneAwardViewModel>(this, MineAward.OneAwards, OneAwardsCreateView, OneAwardsAdded, OneAwardsRemoved, _OneAwardsParent, _OneAwardsViewFirst);
            }
            if (_BindIsNullAward)
            {
                ViewBindings.BindProperty<bool>(this, MineAward.IsNullAwardProperty, IsNullAwardChanged, _IsNullAwardOnlyWhenChanged);
            }
        }
        
        public virtual ViewBase OneAwardsCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void OneAwardsAdded(ViewBase view)
        {
            
        }
        
        public virtual void OneAwardsRemoved(ViewBase view)
        {
            
        }
        
        public virtual void IsNullAwardChanged(bool arg1)
        {
            
        }
        
        public virtual void ExecuteGetAwards()
        {
            // Builds a new command each call, with no fields set except Sender.
            MineAward.GetAwards.OnNext(new GetAwardsCommand() { Sender = MineAward });
        }
        
        public virtual void ExecuteGetAwards(GetAwardsCommand command)
        {
            // Sender is overwritten even if the caller already set one.
            command.Sender = MineAward;
            MineAward.GetAwards.OnNext(command);
        }
    }
}
