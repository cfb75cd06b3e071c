using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using TaldeTec;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;

namespace TaldeTec
{
    /// <summary>
    /// Inspector-backed view for one list entry. Hidden fields seed the view model, and toggles
    /// decide which bindings Bind sets up.
    /// </summary>
    public class AccomplishmentItemViewBase : uFrame.MVVM.Views.ViewBase
    {
        [SerializeField()]
        private AccomplishmentImage _AccomplishmentImage;

        /// <summary>
        /// These values are copied into the view model in InitializeViewModel, so edits made here
        /// only take effect when a view model is initialized.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public UnityEngine.Texture2D _BadgePicture;

        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _GetTime;

        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _Grade;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public int _Id;

        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _Condition;

        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _State;

        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public int _Order;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public string _Name;

        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name when scenes and prefabs
        /// load, so removing it resets those flags.
        /// </summary>
        [UFGroup("BadgePicture")]
        [SerializeField()]
        [HideInInspector()]
        [FormerlySerializedAs("_BadgePictureonlyWhenChanged")]
        protected bool _BadgePictureOnlyWhenChanged;

        /// <summary>
        /// Only Name gets a text binding. Grade, Condition, GetTime and Order have no UI binding in
        /// this view.
        /// </summary>
        [FormerlySerializedAs("_Nameinput")]
        [UFGroup("Name")]
        [SerializeField()]
        [HideInInspector()]
        protected UnityEngine.UI.Text _NameInput;

        [SerializeField()]
        [UFGroup("State")]
        [HideInInspector()]
        [FormerlySerializedAs("_StateonlyWhenChanged")]
        protected bool _StateOnlyWhenChanged;
        
        /// <summary>
        /// If true then the view "BadgePictureChanged" method will be invoked as part of the 
        /// view binding lifecycle when the "BadgePictureProperty" of the "AccomplishmentItem" property has changed.
        /// </summary>
        [UFToggleGroup("BadgePicture")]
        [HideInInspector()]
        public bool _BindBadgePicture = true;

        /// <summary>
        /// If true then the view "Name" UI control will be synchronized using binders specified in the view's 
        /// bindings property.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("Name")]
        public bool _BindName = true;

        /// <summary>
        /// If true then the view "StateChanged" method will be invoked as part of the 
        /// view binding lifecycle when the "StateProperty" of the "AccomplishmentItem" property has changed.
        /// </summary>
        [UFToggleGroup("State")]
        [HideInInspector()]
        public bool _BindState = true;
        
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
                return typeof(AccomplishmentItemViewModel);
            }
        }
        
        /// <summary>
        /// The cast throws if ViewModelObject holds a different type, and it returns null before a
        /// view model is attached.
        /// </summary>
        public AccomplishmentItemViewModel AccomplishmentItem
        {
            get
            {
                return ((AccomplishmentItemViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// On first access this finds or adds the component on this GameObject and caches it, so
        /// later calls skip the lookup.
        /// </summary>
        public virtual AccomplishmentImage AccomplishmentImage
        {
            get
            {
                return this._AccomplishmentImage ?? (this._AccomplishmentImage = ViewBindings.EnsureComponent<AccomplishmentImage>(this.gameObject));
            }
        }
        
        /// <summary>
        /// This method can be used to setup the view model for this view after it is resolved.
        /// For example, this is useful when working with view models 
        /// passed through Viewport events.
        /// </summary>
        /// <param name="model">The view model for this view that can be set or modified.</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            // The cast assumes the resolved model matches ViewModelType. Any other type throws
            // here.
            AccomplishmentItemViewModel vmAccomplishmentItem = ((AccomplishmentItemViewModel)(model));
            // The defaults from the Inspector overwrite whatever the model already held, including
            // values set before the view resolved it.
            vmAccomplishmentItem.BadgePicture = this._BadgePicture;
            vmAccomplishmentItem.GetTime = this._GetTime;
            vmAccomplishmentItem.Grade = this._Grade;
            vmAccomplishmentItem.Id = this._Id;
            vmAccomplishmentItem.Condition = this._Condition;
            vmAccomplishmentItem.State = this._State;
            vmAccomplishmentItem.Order = this._Order;
            vmAccomplishmentItem.Name = this._Name;
        }
        
        /// <summary>
        /// Part of the view's lifecycle, called automatically after the view's view-model is initialized. 
        /// This method will setup bindings against the view-models properties and setup and client methods.
        /// You should put all your view initialization code in this method, such as registering view-model changes.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindBadgePicture)
            {
                // When the OnlyWhenChanged flag is false, the handler is also invoked for the
                // current value at bind time, not only when the value changes.
                this.BindProperty(AccomplishmentItem.BadgePictureProperty, this.BadgePictureChanged, this._BadgePictureOnlyWhenChanged);
            }
            if (this._BindName)
            {
                // If _NameInput is left unassigned, this binding has no Text component to update.
                this.BindTextToProperty(this._NameInput, AccomplishmentItem.NameProperty);
            }
            if (this._BindState)
            {
                this.BindProperty(AccomplishmentItem.StateProperty, this.StateChanged, this._StateOnlyWhenChanged);
            }
        }

        /// <summary>
        /// This method is invoked when the BadgePictureProperty changes on the view model when BindBadgePicture is set to true.
        /// BadgePictureonlyWhenChanged property will determine whether this method should be invoked only when the property setter is invoked.
        /// </summary>
        /// <param name="arg1">The BadgePictureProperty property change event data.</param>
        public virtual void BadgePictureChanged(UnityEngine.Texture2D arg1)
        {
        }
        
        /// <summary>
        /// This method is invoked when the StateProperty changes on the view model when BindState is set to true.
        /// StateonlyWhenChanged property will determine whether this method should be invoked only when the property setter is invoked.
        /// </summary>
        /// <param name="arg1">The StateProperty property change event data.</param>
        public virtual void StateChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Unlike the view model's own Execute method, this sets Sender to the bound item so
        /// handlers can identify which badge was clicked.
        /// </summary>
        public virtual void ExecuteClickAccomplishment()
        {
            AccomplishmentItem.ClickAccomplishment.OnNext(new ClickAccomplishmentCommand() {
                        Sender = this.AccomplishmentItem});
        }
        
        /// <summary>
        /// Sender is always overwritten, even if the caller already set it.
        /// </summary>
        public virtual void ExecuteClickAccomplishment(ClickAccomplishmentCommand command)
        {
            command.Sender = this.AccomplishmentItem;
            AccomplishmentItem.ClickAccomplishment.OnNext(command);
        }
    }
    
    /// <summary>
    /// Inspector-backed view for the list. Its children are created from the item collection under
    /// _AccomplishmentItemParent.
    /// </summary>
    public class AccomplishmentsViewBase : uFrame.MVVM.Views.ViewBase
    {
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public string _AccomplishmentSum;
        
        [SerializeField()]
        [UFGroup("AccomplishmentItem")]
        [HideInInspector()]
        [FormerlySerializedAs("_AccomplishmentItemparent")]
        protected UnityEngine.Transform _AccomplishmentItemParent;

        /// <summary>
        /// Passed to BindToViewCollection together with the parent transform to choose how child
        /// views are matched with collection items.
        /// </summary>
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("AccomplishmentItem")]
        [FormerlySerializedAs("_AccomplishmentItemviewFirst")]
        protected bool _AccomplishmentItemViewFirst;

        [UFGroup("AccomplishmentSum")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_AccomplishmentSuminput")]
        protected UnityEngine.UI.Text _AccomplishmentSumInput;

        [UFToggleGroup("AccomplishmentItem")]
        [HideInInspector()]
        public bool _BindAccomplishmentItem = true;

        /// <summary>
        /// If true then the view "AccomplishmentSum" UI control will be synchronized using binders specified in the view's 
        /// bindings property.
        /// </summary>
        [UFToggleGroup("AccomplishmentSum")]
        [HideInInspector()]
        public bool _BindAccomplishmentSum = true;
        
        [SerializeField()]
        private AccomplishmentObj _AccomplishmentObj;
        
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
                return typeof(AccomplishmentsViewModel);
            }
        }
        
        public AccomplishmentsViewModel Accomplishments
        {
            get
            {
                return ((AccomplishmentsViewModel)(this.ViewModelObject));
            }
        }
        
        public virtual AccomplishmentObj AccomplishmentObj
        {
            get
            {
                // Supplies the template GameObject that AccomplishmentsView clones for every item,
                // so that component must sit on this view's object or be assigned.
                return this._AccomplishmentObj ?? (this._AccomplishmentObj = ViewBindings.EnsureComponent<AccomplishmentObj>(this.gameObject));
            }
        }
        
        /// <summary>
        /// This method can be used to setup the view model for this view after it is resolved.
        /// For example, this is useful when working with view models 
        /// passed through Viewport events.
        /// </summary>
        /// <param name="model">The view model for this view that can be set or modified.</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            AccomplishmentsViewModel vmAccomplishments = ((AccomplishmentsViewModel)(model));
            vmAccomplishments.AccomplishmentSum = this._AccomplishmentSum;
        }
        
        /// <summary>
        /// Part of the view's lifecycle, called automatically after the view's view-model is initialized. 
        /// This method will setup bindings against the view-models properties and setup and client methods.
        /// You should put all your view initialization code in this method, such as registering view-model changes.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindAccomplishmentItem)
            {
                // Binding the collection needs Accomplishments.AccomplishmentItem to exist, which
                // the view model's Bind guarantees. Items already in the collection also get
                // views.
                this.BindToViewCollection<AccomplishmentItemViewModel>(Accomplishments.AccomplishmentItem, this.AccomplishmentItemCreateView, this.AccomplishmentItemAdded, this.AccomplishmentItemRemoved, this._AccomplishmentItemParent, this._AccomplishmentItemViewFirst);
            }
            if (this._BindAccomplishmentSum)
            {
                // If _AccomplishmentSumInput is left unassigned, the summary text has nowhere to
                // appear.
                this.BindTextToProperty(this._AccomplishmentSumInput, Accomplishments.AccomplishmentSumProperty);
            }
        }

        /// <summary>
        /// This method is invoked when the view-model collection object that the view is bound to has a newly created view-model 
        /// that needs a view.
        /// </summary>
        /// <param name="viewModel">Child/Item view-model to make a view for.</param>
        /// <returns>The view for the view-model.</returns>
        public virtual uFrame.MVVM.Views.ViewBase AccomplishmentItemCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// This method is invoked when a child view is added to the collection. Optionally override this method to do something special. 
        /// </summary>
        /// <param name="view">The view that is being added to the collection to be added to the UI.</param>
        public virtual void AccomplishmentItemAdded(uFrame.MVVM.Views.ViewBase view)
        {
        }
        
        /// <summary>
        /// This method is invoked when a child view is removed from the collection. Optionally override this method to do something special.
        /// </summary>
        /// <param name="view">The view that is being removed to the collection to be removed from the UI.</param>
        public virtual void AccomplishmentItemRemoved(uFrame.MVVM.Views.ViewBase view)
        {
        }
        
        public virtual void ExecuteGetAccomplishments()
        {
            Accomplishments.GetAccomplishments.OnNext(new GetAccomplishmentsCommand() {
                        Sender = this.Accomplishments});
        }
        
        public virtual void ExecuteGetAccomplishments(GetAccomplishmentsCommand command)
        {
            command.Sender = this.Accomplishments;
            Accomplishments.GetAccomplishments.OnNext(command);
        }
    }
    
    /// <summary>
    /// Builds each list entry by cloning the AccomplishmentObj GameObject and destroys the clone
    /// when its item leaves the collection.
    /// </summary>
    public class AccomplishmentsView : AccomplishmentsViewBase
    {
        public override uFrame.MVVM.Views.ViewBase AccomplishmentItemCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The clone starts from AccomplishmentObj's object, which may be inactive as a
            // template. That is why it is switched on below.
            uFrame.MVVM.Views.ViewBase view = InstantiateView(AccomplishmentObj.gameObject, viewModel);
            // The create event is published before the view is activated, so listeners receive it
            // while the clone is still in its template state.
            if (view.CreateEventData.HasValue)
            {
                Publish(view.CreateEventData.Value);
            }
            // Without this, clones of an inactive template stay hidden.
            view.gameObject.SetActive(true);
            return view;
        }
        
        public override void AccomplishmentItemAdded(uFrame.MVVM.Views.ViewBase view)
        {
        }
        
        public override void AccomplishmentItemRemoved(uFrame.MVVM.Views.ViewBase view)
        {
            base.AccomplishmentItemRemoved(view);
            // Each removed item's GameObject is destroyed; Unity performs the destruction at the
            // end of the frame, not immediately. Clearing the collection in Read therefore
            // destroys every row before new rows are built.
            UnityEngine.Object.Destroy(view.gameObject);
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
    }
}
