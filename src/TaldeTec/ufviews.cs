/*
 * Base views that connect three view models to Unity UI through uFrame MVVM. Each one copies its
 * serialized field values into the view model in InitializeViewModel. Then, in Bind, it ties Text
 * components and change hooks to the view model's properties, and a _Bind flag switches each
 * binding on or off. Subclasses override the empty ...Changed hooks to react to changes. They call
 * the Execute methods, which push commands into the view model's command streams with the view
 * model as Sender. Each command has one overload that takes a ready command and another that
 * builds one from an int, except GetFigures, whose second overload takes no argument.
 */
namespace TaldeTec
{
    using System;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using UniRx;
    using uFrame.MVVM.Services;
    
    
    /// <summary>
    /// View for KnapsacksViewModel. It shows five string sums in Text components and reports two
    /// flags, IsCheck and IsRefresh, to overridable hooks.
    /// </summary>
    public class KnapsacksViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Fields in the View Model Properties group are starting values that InitializeViewModel
        /// copies into the view model; from then on the view model holds the live values.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _AllSum;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _BuildSum;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsCheck;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _ObjectSum;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _WharfSum;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public bool _IsRefresh;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _LaneSum;
        
        /// <summary>
        /// Text targets for the sum strings. FormerlySerializedAs lets Unity load values stored
        /// under the lowercase 'input' names into these fields.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("LaneSum")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_LaneSuminput")]
        protected UnityEngine.UI.Text _LaneSumInput;
        
        [uFrame.MVVM.Attributes.UFGroup("WharfSum")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_WharfSuminput")]
        protected UnityEngine.UI.Text _WharfSumInput;
        
        /// <summary>
        /// Handed to BindProperty together with the IsCheck hook. It stays false unless serialized
        /// data sets it.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsCheckonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("IsCheck")]
        [UnityEngine.HideInInspector()]
        protected bool _IsCheckOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFGroup("BuildSum")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BuildSuminput")]
        protected UnityEngine.UI.Text _BuildSumInput;
        
        [uFrame.MVVM.Attributes.UFGroup("IsRefresh")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsRefreshonlyWhenChanged")]
        protected bool _IsRefreshOnlyWhenChanged;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ObjectSuminput")]
        [uFrame.MVVM.Attributes.UFGroup("ObjectSum")]
        protected UnityEngine.UI.Text _ObjectSumInput;
        
        [uFrame.MVVM.Attributes.UFGroup("AllSum")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_AllSuminput")]
        protected UnityEngine.UI.Text _AllSumInput;
        
        /// <summary>
        /// Bind reads these switches, and all of them default to true. A false switch leaves its
        /// property unbound, so its Text or hook never updates.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("LaneSum")]
        [UnityEngine.HideInInspector()]
        public bool _BindLaneSum = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("WharfSum")]
        [UnityEngine.HideInInspector()]
        public bool _BindWharfSum = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsCheck")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsCheck = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("BuildSum")]
        [UnityEngine.HideInInspector()]
        public bool _BindBuildSum = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsRefresh")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsRefresh = true;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("ObjectSum")]
        public bool _BindObjectSum = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("AllSum")]
        [UnityEngine.HideInInspector()]
        public bool _BindAllSum = true;
        
        /// <summary>
        /// Returns the base identifier unchanged, so instances of this view are identified the way
        /// ViewBase decides.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells uFrame which view model type this view expects; Knapsacks below casts to the same
        /// type.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(KnapsacksViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to ViewModelObject. The explicit cast throws InvalidCastException if a
        /// different view model type is attached, and passes null through.
        /// </summary>
        public KnapsacksViewModel Knapsacks
        {
            get
            {
                return ((KnapsacksViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs the base setup first, then overwrites seven properties with the serialized values.
        /// The cast assumes the model matches ViewModelType.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            KnapsacksViewModel vm = ((KnapsacksViewModel)(model));
            vm.AllSum = this._AllSum;
            vm.BuildSum = this._BuildSum;
            vm.IsCheck = this._IsCheck;
            vm.ObjectSum = this._ObjectSum;
            vm.WharfSum = this._WharfSum;
            vm.IsRefresh = this._IsRefresh;
            vm.LaneSum = this._LaneSum;
        }
        
        /// <summary>
        /// Bindings are made only after base.Bind. Each sum string goes straight to its Text, while
        /// the two flags go to the IsCheckChanged and IsRefreshChanged hooks.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindLaneSum)
            {
                this.BindTextToProperty(_LaneSumInput, this.Knapsacks.LaneSumProperty);
            }
            if (this._BindWharfSum)
            {
                this.BindTextToProperty(_WharfSumInput, this.Knapsacks.WharfSumProperty);
            }
            if (this._BindIsCheck)
            {
                this.BindProperty(this.Knapsacks.IsCheckProperty, IsCheckChanged, _IsCheckOnlyWhenChanged);
            }
            if (this._BindBuildSum)
            {
                this.BindTextToProperty(_BuildSumInput, this.Knapsacks.BuildSumProperty);
            }
            if (this._BindIsRefresh)
            {
                this.BindProperty(this.Knapsacks.IsRefreshProperty, IsRefreshChanged, _IsRefreshOnlyWhenChanged);
            }
            if (this._BindObjectSum)
            {
                this.BindTextToProperty(_ObjectSumInput, this.Knapsacks.ObjectSumProperty);
            }
            if (this._BindAllSum)
            {
                this.BindTextToProperty(_AllSumInput, this.Knapsacks.AllSumProperty);
            }
        }
        
        /// <summary>
        /// Empty hooks for subclasses. When _BindIsCheck or _BindIsRefresh is false, Bind never
        /// wires them.
        /// </summary>
        public virtual void IsCheckChanged(bool arg1)
        {
        }
        
        public virtual void IsRefreshChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Replaces any Sender the caller set with the current view model, then emits the command
        /// on the GetKnapsacks stream. FigureCheck and ChangeFigures follow the same pattern.
        /// </summary>
        public virtual void ExecuteGetKnapsacks(GetKnapsacksCommand command)
        {
            command.Sender = Knapsacks;
            Knapsacks.GetKnapsacks.OnNext(command);
        }
        
        public virtual void ExecuteFigureCheck(FigureCheckCommand command)
        {
            command.Sender = Knapsacks;
            Knapsacks.FigureCheck.OnNext(command);
        }
        
        public virtual void ExecuteChangeFigures(ChangeFiguresCommand command)
        {
            command.Sender = Knapsacks;
            Knapsacks.ChangeFigures.OnNext(command);
        }
        
        /// <summary>
        /// The int overloads build a new command on each call, with the view model as Sender and
        /// arg as Argument.
        /// </summary>
        public virtual void ExecuteGetKnapsacks(int arg)
        {
            Knapsacks.GetKnapsacks.OnNext(new GetKnapsacksCommand {
                        Sender = this.Knapsacks,
                        Argument = arg
                    });
        }
        
        /// <summary>
        /// FigureItemView sends the clicked figure's FigureId through this overload.
        /// </summary>
        public virtual void ExecuteFigureCheck(int arg)
        {
            Knapsacks.FigureCheck.OnNext(new FigureCheckCommand {
                        Sender = this.Knapsacks,
                        Argument = arg
                    });
        }
        
        public virtual void ExecuteChangeFigures(int arg)
        {
            Knapsacks.ChangeFigures.OnNext(new ChangeFiguresCommand {
                        Sender = this.Knapsacks,
                        Argument = arg
                    });
        }
    }
    /// <summary>
    /// View for PathKnapsacksViewModel, using the same seed-then-bind pattern. Two flags go to
    /// hooks, and the set-meal id is only seeded.
    /// </summary>
    public class PathKnapsacksViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public bool _IsRefreshView;
        
        /// <summary>
        /// _SetMealId is copied into the view model in InitializeViewModel, but Bind attaches
        /// nothing to it.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _SetMealId;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public bool _RefreshSetMeal;
        
        /// <summary>
        /// Handed to BindProperty with the RefreshSetMeal hook, in the same way
        /// _IsRefreshViewOnlyWhenChanged is for IsRefreshView.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("RefreshSetMeal")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RefreshSetMealonlyWhenChanged")]
        protected bool _RefreshSetMealOnlyWhenChanged;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsRefreshViewonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("IsRefreshView")]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        /// <summary>
        /// Both bindings default to on; switching one off stops Bind from wiring its hook.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("RefreshSetMeal")]
        [UnityEngine.HideInInspector()]
        public bool _BindRefreshSetMeal = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsRefreshView")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsRefreshView = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(PathKnapsacksViewModel);
            }
        }
        
        /// <summary>
        /// Same cast rule as Knapsacks: a wrong view model type throws, and null stays null.
        /// </summary>
        public PathKnapsacksViewModel PathKnapsacks
        {
            get
            {
                return ((PathKnapsacksViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// The model must be a PathKnapsacksViewModel, or the cast throws before any value is
        /// copied.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            PathKnapsacksViewModel vm = ((PathKnapsacksViewModel)(model));
            vm.IsRefreshView = this._IsRefreshView;
            vm.SetMealId = this._SetMealId;
            vm.RefreshSetMeal = this._RefreshSetMeal;
        }
        
        /// <summary>
        /// Wires RefreshSetMeal before IsRefreshView. Both go only to overridable hooks, not to any
        /// Text.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindRefreshSetMeal)
            {
                this.BindProperty(this.PathKnapsacks.RefreshSetMealProperty, RefreshSetMealChanged, _RefreshSetMealOnlyWhenChanged);
            }
            if (this._BindIsRefreshView)
            {
                this.BindProperty(this.PathKnapsacks.IsRefreshViewProperty, IsRefreshViewChanged, _IsRefreshViewOnlyWhenChanged);
            }
        }
        
        public virtual void RefreshSetMealChanged(bool arg1)
        {
        }
        
        public virtual void IsRefreshViewChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// GetFigures takes no argument, so this overload sends a command with only Sender set.
        /// </summary>
        public virtual void ExecuteGetFigures()
        {
            PathKnapsacks.GetFigures.OnNext(new GetFiguresCommand {
                        Sender = this.PathKnapsacks
                    });
        }
        
        /// <summary>
        /// Replaces the caller's Sender with PathKnapsacks before emitting on GetFigures.
        /// </summary>
        public virtual void ExecuteGetFigures(GetFiguresCommand command)
        {
            command.Sender = PathKnapsacks;
            PathKnapsacks.GetFigures.OnNext(command);
        }
        
        public virtual void ExecutePathFigureCheck(PathFigureCheckCommand command)
        {
            command.Sender = PathKnapsacks;
            PathKnapsacks.PathFigureCheck.OnNext(command);
        }
        
        /// <summary>
        /// FigureItemView calls this overload with a FigureId when its PathKnapsacksView field is
        /// set.
        /// </summary>
        public virtual void ExecutePathFigureCheck(int arg)
        {
            PathKnapsacks.PathFigureCheck.OnNext(new PathFigureCheckCommand {
                        Sender = this.PathKnapsacks,
                        Argument = arg
                    });
        }
    }
    /// <summary>
    /// View for SetMealShowViewModel. It seeds SetMealId and IsRefreshView, binds only
    /// IsRefreshView to its hook, and emits RefreshSetMealShow commands.
    /// </summary>
    public class SetMealShowViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// As in PathKnapsacksViewBase, _SetMealId is seeded but never bound.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _SetMealId;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsRefreshView;
        
        /// <summary>
        /// Hidden serialized flag passed as BindProperty's third argument for IsRefreshView.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("IsRefreshView")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsRefreshViewonlyWhenChanged")]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsRefreshView")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsRefreshView = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(SetMealShowViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject; a different view model type throws InvalidCastException.
        /// </summary>
        public SetMealShowViewModel SetMealShow
        {
            get
            {
                return ((SetMealShowViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs the base setup before copying the two seed values. The model must be a
        /// SetMealShowViewModel.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            SetMealShowViewModel vm = ((SetMealShowViewModel)(model));
            vm.SetMealId = this._SetMealId;
            vm.IsRefreshView = this._IsRefreshView;
        }
        
        /// <summary>
        /// With _BindIsRefreshView off, Bind only runs the base binding, and IsRefreshViewChanged
        /// is never wired.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindIsRefreshView)
            {
                this.BindProperty(this.SetMealShow.IsRefreshViewProperty, IsRefreshViewChanged, _IsRefreshViewOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook that receives each IsRefreshView value the binding reports.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Sets Sender to the current SetMealShow view model, discarding any Sender the caller set,
        /// then emits on RefreshSetMealShow.
        /// </summary>
        public virtual void ExecuteRefreshSetMealShow(RefreshSetMealShowCommand command)
        {
            command.Sender = SetMealShow;
            SetMealShow.RefreshSetMealShow.OnNext(command);
        }
        
        /// <summary>
        /// Builds a new command from arg on each call.
        /// </summary>
        public virtual void ExecuteRefreshSetMealShow(int arg)
        {
            SetMealShow.RefreshSetMealShow.OnNext(new RefreshSetMealShowCommand {
                        Sender = this.SetMealShow,
                        Argument = arg
                    });
        }
    }
}
