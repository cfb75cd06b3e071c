using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using DG.Tweening;

namespace TaldeTec {
    /// <summary>
    /// Binds AllStoreFoodGuiViewModel's StoreFoodItems collection to child views. Subclasses
    /// customise through the virtual create, added and removed hooks.
    /// </summary>
    public class AllStoreFoodViewBase : uFrame.MVVM.Views.ViewBase {
        
        #pragma warning disable 0109

        /// <summary>
        /// If assigned in the inspector, this component is used as is and no lookup happens.
        /// </summary>
        [UnityEngine.SerializeField()]
        private StoreFoodObj _StoreFoodObj;
        
        #pragma warning restore 0109
        /// <summary>
        /// Add StoreFoodItemViewModel's by adding Views with the given ViewModel.
        /// </summary>

        [UnityEngine.SerializeField()]
        [UFGroup("StoreFoodItems")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StoreFoodItemsparent")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.Transform _StoreFoodItemsParent;        

        
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StoreFoodItemsviewFirst")]
        [UFGroup("StoreFoodItems")]
        [UnityEngine.HideInInspector()]
        protected bool _StoreFoodItemsViewFirst;
        
        /// <summary>
        /// Whether or not StoreFoodItems is being bound to its' View(s)
        /// </summary>

        [UnityEngine.HideInInspector()]
        [UFToggleGroup("StoreFoodItems")]
        public bool _BindStoreFoodItems = true;
        
        public AllStoreFoodViewBase() {
        }
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                // Tells the framework which view model type this view expects. It must match the
                // casts used throughout the class.
                return typeof(AllStoreFoodGuiViewModel);
            }
        }
        /// <summary>
        /// ViewModel See 'AllStoreFoodGuiViewModel'
        /// </summary>

        public AllStoreFoodGuiViewModel AllStoreFoodGui {
            get {
                // The cast throws if ViewModelObject holds another view model type. It yields null
                // before a view model is assigned.
                return ((AllStoreFoodGuiViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Will find or create a new Component of StoreFoodObj type.
        /// </summary>
        public virtual StoreFoodObj StoreFoodObj {
            get {
                // Only the first call searches for the component or adds it. Later calls return
                // the cached field. "??" tests the plain C# reference, so a destroyed component
                // that is still referenced is returned and not recreated.
                return this._StoreFoodObj ?? (this._StoreFoodObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<StoreFoodObj>(this.gameObject));
            }
        }
        
        /// <summary>
        /// No inspector values are copied here. The item collection comes from the view model
        /// alone.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindStoreFoodItems) {
                // Runs after base.Bind so the view model is in place. Each item added to
                // StoreFoodItems gets a view from StoreFoodItemsCreateView under
                // _StoreFoodItemsParent. Removal calls StoreFoodItemsRemoved. Clearing
                // _BindStoreFoodItems leaves the collection unbound.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<StoreFoodItemViewModel>(this, this.AllStoreFoodGui.StoreFoodItems, this.StoreFoodItemsCreateView, this.StoreFoodItemsAdded, this.StoreFoodItemsRemoved, this._StoreFoodItemsParent, this._StoreFoodItemsViewFirst);
            }
        }
        
        /// <summary>
        /// Override to choose a different view or prefab per item. The default instantiates the
        /// view registered for the given view model.
        /// </summary>
        public virtual uFrame.MVVM.Views.ViewBase StoreFoodItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hook called after an item view is added. Override to position or animate it.
        /// </summary>
        public virtual void StoreFoodItemsAdded(uFrame.MVVM.Views.ViewBase view) {
        }
        
        /// <summary>
        /// Empty hook called when an item's view model leaves the collection.
        /// </summary>
        public virtual void StoreFoodItemsRemoved(uFrame.MVVM.Views.ViewBase view) {
        }
    }
    
    /// <summary>
    /// Binds the hotel label collection of AllTravelHotelGuiViewModel to child views.
    /// </summary>
    public class AllTravelHotelGuiViewBase : uFrame.MVVM.Views.ViewBase {
        
        #pragma warning disable 0109

        [UnityEngine.SerializeField()]
        private AllTravelHotelObj _AllTravelHotelObj;
        
        #pragma warning restore 0109
        /// <summary>
        /// Add TravelHotelLabelItemViewModel's by adding Views with the given ViewModel.
        /// </summary>

        [UnityEngine.HideInInspector()]
        [UFGroup("TravelHotelLabelItems")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TravelHotelLabelItemsparent")]
        [UnityEngine.SerializeField()]
        protected UnityEngine.Transform _TravelHotelLabelItemsParent;        

        
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TravelHotelLabelItemsviewFirst")]
        [UnityEngine.SerializeField()]
        [UFGroup("TravelHotelLabelItems")]
        protected bool _TravelHotelLabelItemsViewFirst;
        
        /// <summary>
        /// Whether or not TravelHotelLabelItems is being bound to its' View(s)
        /// </summary>

        [UnityEngine.HideInInspector()]
        [UFToggleGroup("TravelHotelLabelItems")]
        public bool _BindTravelHotelLabelItems = true;
        
        public AllTravelHotelGuiViewBase() {
        }
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(AllTravelHotelGuiViewModel);
            }
        }
        /// <summary>
        /// ViewModel See 'AllTravelHotelGuiViewModel'
        /// </summary>

        public AllTravelHotelGuiViewModel AllTravelHotelGui {
            get {
                return ((AllTravelHotelGuiViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Will find or create a new Component of AllTravelHotelObj type.
        /// </summary>
        public virtual AllTravelHotelObj AllTravelHotelObj {
            get {
                // Cached after the first lookup, as with StoreFoodObj above. "??" does not use
                // Unity's destroyed-object check.
                return this._AllTravelHotelObj ?? (this._AllTravelHotelObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<AllTravelHotelObj>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindTravelHotelLabelItems) {
                // Same collection binding as the store food list. Disabling
                // _BindTravelHotelLabelItems means hotel labels never produce views.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TravelHotelLabelItemViewModel>(this, this.AllTravelHotelGui.TravelHotelLabelItems, this.TravelHotelLabelItemsCreateView, this.TravelHotelLabelItemsAdded, this.TravelHotelLabelItemsRemoved, this._TravelHotelLabelItemsParent, this._TravelHotelLabelItemsViewFirst);
            }
        }
        
        public virtual uFrame.MVVM.Views.ViewBase TravelHotelLabelItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void TravelHotelLabelItemsAdded(uFrame.MVVM.Views.ViewBase view) {
        }
        
        public virtual void TravelHotelLabelItemsRemoved(uFrame.MVVM.Views.ViewBase view) {
        }
    }
    
    /// <summary>
    /// Binds the travel note label collection of AllTravelNoteGuiViewModel to child views.
    /// </summary>
    public class AllTravelNoteViewBase : uFrame.MVVM.Views.ViewBase {
        
        #pragma warning disable 0109

        [UnityEngine.SerializeField()]
        private AllTravelNoteObj _AllTravelNoteObj;

        [UnityEngine.HideInInspector()]
        [UFGroup("TravelNoteLabelItems")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TravelNoteLabelItemsparent")]
        [UnityEngine.SerializeField()]
        protected UnityEngine.Transform _TravelNoteLabelItemsParent;
        
        #pragma warning restore 0109
        /// <summary>
        /// Add TravelNoteLabelItemViewModel's by adding Views with the given ViewModel.
        /// </summary>

        [UnityEngine.HideInInspector()]
        [UFGroup("TravelNoteLabelItems")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TravelNoteLabelItemsviewFirst")]
        [UnityEngine.SerializeField()]
        protected bool _TravelNoteLabelItemsViewFirst;
        
        /// <summary>
        /// Whether or not TravelNoteLabelItems is being bound to its' View(s)
        /// </summary>

        [UnityEngine.HideInInspector()]
        [UFToggleGroup("TravelNoteLabelItems")]
        public bool _BindTravelNoteLabelItems = true;
        
        public AllTravelNoteViewBase() {
        }
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(AllTravelNoteGuiViewModel);
            }
        }
        /// <summary>
        /// ViewModel See 'AllTravelNoteGuiViewModel'
        /// </summary>

        public AllTravelNoteGuiViewModel AllTravelNoteGui {
            get {
                return ((AllTravelNoteGuiViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Will find or create a new Component of AllTravelNoteObj type.
        /// </summary>
        public virtual AllTravelNoteObj AllTravelNoteObj {
            get {
                // Cached after the first lookup. An inspector-assigned component is used without
                // any search.
                return this._AllTravelNoteObj ?? (this._AllTravelNoteObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<AllTravelNoteObj>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindTravelNoteLabelItems) {
                // Label views are created under _TravelNoteLabelItemsParent. The view-first flag
                // is passed through unchanged.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TravelNoteLabelItemViewModel>(this, this.AllTravelNoteGui.TravelNoteLabelItems, this.TravelNoteLabelItemsCreateView, this.TravelNoteLabelItemsAdded, this.TravelNoteLabelItemsRemoved, this._TravelNoteLabelItemsParent, this._TravelNoteLabelItemsViewFirst);
            }
        }
        
        public virtual uFrame.MVVM.Views.ViewBase TravelNoteLabelItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void TravelNoteLabelItemsAdded(uFrame.MVVM.Views.ViewBase view) {
        }
        
        public virtual void TravelNoteLabelItemsRemoved(uFrame.MVVM.Views.ViewBase view) {
        }
    }
    
    /// <summary>
    /// Seeds AtlasDetailGuiViewModel from inspector values, binds place id, name and picture, and
    /// sends GetAtlas and Save commands.
    /// </summary>
    public class AtlasDetailViewBase : uFrame.MVVM.Views.ViewBase {
        
        #pragma warning disable 0109

        [UnityEngine.SerializeField()]
        private AtlasDetailObj _AtlasDetailObj;
        /// <summary>
        /// A view that will get bound to the Sum property
        /// </summary>

        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.Views.ViewBase _Sum;
        /// <summary>
        /// This property gets bound to a ViewModel's data.
        /// </summary>

        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public string _PlaceName;
        /// <summary>
        /// This property gets bound to a ViewModel's data.
        /// </summary>

        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public UnityEngine.Texture2D _Picture;
        /// <summary>
        /// This property gets bound to a ViewModel's data.
        /// </summary>

        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _PlaceId;
        /// <summary>
        /// Whether PlaceId should update only when it is changed (true), or update everytime it is pulled from the ViewModel(false).
        /// </summary>

        [UFGroup("PlaceId")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceIdonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected bool _PlaceIdOnlyWhenChanged;
        /// <summary>
        /// Path to set the content of the UnityEngine.UI.Text component 'PlaceNameInput to. 'data.PlaceName' can be used to access the assigned ViewModel.
        /// </summary>

        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceNameinput")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("PlaceName")]
        protected UnityEngine.UI.Text _PlaceNameInput;
        /// <summary>
        /// Whether Picture should update only when it is changed (true), or update everytime it is pulled from the ViewModel(false).
        /// </summary>

        [UFGroup("Picture")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PictureonlyWhenChanged")]
        protected bool _PictureOnlyWhenChanged;
        
        #pragma warning restore 0109
        /// <summary>
        /// Whether or not PlaceId is being bound to its' View(s)
        /// </summary>

        [UFToggleGroup("PlaceId")]
        [UnityEngine.HideInInspector()]
        public bool _BindPlaceId = true;
        /// <summary>
        /// Whether or not PlaceName is being bound to its' View(s)
        /// </summary>

        [UFToggleGroup("PlaceName")]
        [UnityEngine.HideInInspector()]
        public bool _BindPlaceName = true;
        /// <summary>
        /// Whether or not Picture is being bound to its' View(s)
        /// </summary>

        [UFToggleGroup("Picture")]
        [UnityEngine.HideInInspector()]
        public bool _BindPicture = true;
        
        public AtlasDetailViewBase() {
        }
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(AtlasDetailGuiViewModel);
            }
        }
        /// <summary>
        /// ViewModel See 'AtlasDetailGuiViewModel'
        /// </summary>

        public AtlasDetailGuiViewModel AtlasDetailGui {
            get {
                return ((AtlasDetailGuiViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Will find or create a new Component of AtlasDetailObj type.
        /// </summary>
        public virtual AtlasDetailObj AtlasDetailObj {
            get {
                // Cached after the first lookup. A component assigned in the inspector takes
                // precedence over EnsureComponent.
                return this._AtlasDetailObj ?? (this._AtlasDetailObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<AtlasDetailObj>(this.gameObject));
            }
        }
        
        /// <summary>
        /// Base initialisation runs first, then the inspector values are written over the model.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            // The cast throws InvalidCastException if the framework passes a view model of another
            // type. Inspector values below overwrite whatever the model already held for these
            // four properties.
            AtlasDetailGuiViewModel data = ((AtlasDetailGuiViewModel)(model));
            // Sum is null when _Sum is unset, and also when the view model fetched from _Sum is
            // not an EmailViewModel, because "as" yields null instead of throwing.
            data.Sum = this._Sum == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._Sum) as EmailViewModel;
            data.PlaceName = this._PlaceName;
            data.Picture = this._Picture;
            data.PlaceId = this._PlaceId;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindPlaceId) {
                // With _PlaceIdOnlyWhenChanged true, PlaceIdChanged fires only on a changed value.
                // Otherwise it fires on every update pulled from the view model.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, this.AtlasDetailGui.PlaceIdProperty, this.PlaceIdChanged, this._PlaceIdOnlyWhenChanged);
            }
            if (this._BindPlaceName) {
                // The name goes straight into the Text component with no change callback and no
                // only-when-changed option.
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._PlaceNameInput, this.AtlasDetailGui.PlaceNameProperty);
            }
            if (this._BindPicture) {
                // PictureChanged receives the Texture2D, which may be null if none was set in the
                // inspector or model.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<UnityEngine.Texture2D>(this, this.AtlasDetailGui.PictureProperty, this.PictureChanged, this._PictureOnlyWhenChanged);
            }
        }
        
        public virtual void PlaceIdChanged(int arg1) {
        }
        
        public virtual void PictureChanged(UnityEngine.Texture2D arg1) {
        }
        
        /// <summary>
        /// Publishes a fresh GetAtlasCommand whose sender is this view's view model. Use the
        /// overload below to pass extra command data.
        /// </summary>
        public virtual void ExecuteGetAtlas() {
            this.AtlasDetailGui.GetAtlas.OnNext(new GetAtlasCommand() {
                        Sender = this.AtlasDetailGui});
        }
        
        /// <summary>
        /// Publishes a new SaveCommand. Handlers subscribed to Save receive it synchronously
        /// through OnNext.
        /// </summary>
        public virtual void ExecuteSave() {
            this.AtlasDetailGui.Save.OnNext(new SaveCommand() {
                        Sender = this.AtlasDetailGui});
        }
        
        public virtual void ExecuteGetAtlas(GetAtlasCommand command) {
            // Sender is overwritten, so handlers always see this view's view model even if the
            // caller set a different sender.
            command.Sender = this.AtlasDetailGui;
            this.AtlasDetailGui.GetAtlas.OnNext(command);
        }
        
        public virtual void ExecuteSave(SaveCommand command) {
            command.Sender = this.AtlasDetailGui;
            this.AtlasDetailGui.Save.OnNext(command);
        }
    }
    
    /// <summary>
    /// Seeds BoatTicketViewModel's Refresh and Name from the inspector and sends ChooseFlightNumber
    /// commands.
    /// </summary>
    public class BoatTicketViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// This property gets bound to a ViewModel's data.
        /// </summary>

        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public bool _Refresh;
        /// <summary>
        /// This property gets bound to a ViewModel's data.
        /// </summary>

        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _Name;
        /// <summary>
        /// Whether Refresh should update only when it is changed (true), or update everytime it is pulled from the ViewModel(false).
        /// </summary>

        [UFGroup("Refresh")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RefreshonlyWhenChanged")]
        protected bool _RefreshOnlyWhenChanged;
        /// <summary>
        /// Whether Name should update only when it is changed (true), or update everytime it is pulled from the ViewModel(false).
        /// </summary>

        [UFGroup("Name")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_NameonlyWhenChanged")]
        protected bool _NameOnlyWhenChanged;
        /// <summary>
        /// Whether or not Refresh is being bound to its' View(s)
        /// </summary>

        [UFToggleGroup("Refresh")]
        [UnityEngine.HideInInspector()]
        public bool _BindRefresh = true;
        /// <summary>
        /// Whether or not Name is being bound to its' View(s)
        /// </summary>

        [UFToggleGroup("Name")]
        [UnityEngine.HideInInspector()]
        public bool _BindName = true;
        
        public BoatTicketViewBase() {
        }
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(BoatTicketViewModel);
            }
        }
        /// <summary>
        /// ViewModel See 'BoatTicketViewModel'
        /// </summary>

        public BoatTicketViewModel BoatTicket {
            get {
                return ((BoatTicketViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            BoatTicketViewModel data = ((BoatTicketViewModel)(model));
            // Inspector defaults become the model's starting values before Bind subscribes to
            // them.
            data.Refresh = this._Refresh;
            data.Name = this._Name;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindRefresh) {
                // Refresh and Name each have their own only-when-changed flag and can be toggled
                // independently.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, this.BoatTicket.RefreshProperty, this.RefreshChanged, this._RefreshOnlyWhenChanged);
            }
            if (this._BindName) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.BoatTicket.NameProperty, this.NameChanged, this._NameOnlyWhenChanged);
            }
        }
        
        public virtual void RefreshChanged(bool arg1) {
        }
        
        public virtual void NameChanged(string arg1) {
        }
        
        /// <summary>
        /// Builds a new command with only Sender set. Any trip number must come from the overload
        /// that takes a prepared command.
        /// </summary>
        public virtual void ExecuteChooseFlightNumber() {
            this.BoatTicket.ChooseFlightNumber.OnNext(new ChooseFlightNumberCommand() {
                        Sender = this.BoatTicket});
        }
        
        public virtual void ExecuteChooseFlightNumber(ChooseFlightNumberCommand command) {
            // Any Sender the caller set is replaced with this view's BoatTicket before the command
            // is published.
            command.Sender = this.BoatTicket;
            this.BoatTicket.ChooseFlightNumber.OnNext(command);
        }
    }
}
