using System;



using System.Linq;


using uFrame.MVVM.Attributes;

using uFrame.MVVM.Bindings;

using uFrame.MVVM.ViewModels;

using uFrame.MVVM.Views;

using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Serialization;

namespace TaldeTec
{
    /// <summary>
    /// Base view that copies its serialized defaults into a ScenicInformationGuiViewModel and binds
    /// each view model property to text, a change callback or the travel note collection.
    /// Subclasses override the empty change callbacks to show labels, ids, pictures and the day,
    /// time, cost and description strings, since this class only forwards those values.
    /// </summary>
    public class ScenicInformationViewBase : ViewBase
    {
        
        /// <summary>
        /// Cached companion components on the same GameObject. They are read through the matching
        /// properties below, which fill these fields the first time they are read.
        /// </summary>
        [SerializeField]
        private TravelNoteObj _TravelNoteObj;
        
        [SerializeField]
        private ScenicNarrateBtns _ScenicNarrateBtns;
        
        [SerializeField]
        private TravelHotels _TravelHotels;
        
        [SerializeField]
        private TravelStoreFoods _TravelStoreFoods;
        /// <summary>
        /// Inspector-set starting values for the view model, copied across in InitializeViewModel.
        /// Unset strings and textures stay null and unset ints stay 0, and those values reach the
        /// view model as they are.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _HotelName2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _HotelPay2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _HotelPay1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _HotelName1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _FoodLabels2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  int _HotelId2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _FoodLabels1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _FoodName2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _HotelLabels2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  int _FoodId1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  Texture2D _FoodPicture2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _PlayTimeStr;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  Texture2D _FoodPicture1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _FoodCommentSum1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  Texture2D _HotelPicture1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  int _FoodId2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _ScenicInformationStr;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _FoodCommentSum2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _FoodPay1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _PlayDayStr;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _FoodName1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _PersonalPayStr;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  Texture2D _HotelPicture2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _HotelLabels1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _HotelCommentSum2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _FoodPay2;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  string _HotelCommentSum1;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public  int _HotelId1;
        /// <summary>
        /// The OnlyWhenChanged flags are passed as the last argument of ViewBindings.BindProperty
        /// for their property. FormerlySerializedAs keeps values saved under the older lower-case
        /// field names, so removing it on a later rename would drop those saved settings.
        /// </summary>
        [UFGroup("HotelLabels1")]
        /// <summary>
        /// Determines whether the HotelLabels1 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_HotelLabels1onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _HotelLabels1OnlyWhenChanged;
        /// <summary>
        /// The Text fields are the targets of UGUIExtensions.BindTextToProperty for the name, price
        /// and comment count strings. If a field is left unassigned while its _Bind toggle stays
        /// true, Bind still passes it through as it stands.
        /// </summary>
        [UFGroup("FoodName2")]
        /// <summary>
        /// ITextChanged event provider for FoodName2
        /// </summary>
        [FormerlySerializedAs("_FoodName2input")]
        [HideInInspector]
        [SerializeField]
        protected Text _FoodName2Input;
        [UFGroup("FoodId2")]
        /// <summary>
        /// Determines whether the FoodId2 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_FoodId2onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _FoodId2OnlyWhenChanged;
        [UFGroup("HotelCommentSum1")]
        /// <summary>
        /// ITextChanged event provider for HotelCommentSum1
        /// </summary>
        [FormerlySerializedAs("_HotelCommentSum1input")]
        [HideInInspector]
        [SerializeField]
        protected Text _HotelCommentSum1Input;
        [UFGroup("FoodPicture1")]
        /// <summary>
        /// Determines whether the FoodPicture1 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_FoodPicture1onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _FoodPicture1OnlyWhenChanged;
        [UFGroup("FoodCommentSum1")]
        /// <summary>
        /// ITextChanged event provider for FoodCommentSum1
        /// </summary>
        [FormerlySerializedAs("_FoodCommentSum1input")]
        [HideInInspector]
        [SerializeField]
        protected Text _FoodCommentSum1Input;
        [UFGroup("PlayDayStr")]
        /// <summary>
        /// Determines whether the PlayDayStr binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_PlayDayStronlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _PlayDayStrOnlyWhenChanged;
        [UFGroup("FoodPay1")]
        /// <summary>
        /// ITextChanged event provider for FoodPay1
        /// </summary>
        [FormerlySerializedAs("_FoodPay1input")]
        [HideInInspector]
        [SerializeField]
        protected Text _FoodPay1Input;
        /// <summary>
        /// Passed as the parent argument of BindToViewCollection for TravelNoteItems, together with
        /// _TravelNoteItemsViewFirst.
        /// </summary>
        [UFGroup("TravelNoteItems")]
        /// <summary>
        /// Can override this to set a custom collection parent.
        /// </summary>
        [FormerlySerializedAs("_TravelNoteItemsparent")]
        [HideInInspector]
        [SerializeField]
        protected Transform _TravelNoteItemsParent;
        /// <summary>
        /// Passed as the final argument of BindToViewCollection for TravelNoteItems.
        /// </summary>
        [UFGroup("TravelNoteItems")]
        /// <summary>
        /// If true, each view in collection will be re-ordered to be the last sibling in the parent transform when they are added.
        /// </summary>
        [FormerlySerializedAs("_TravelNoteItemsviewFirst")]
        [HideInInspector]
        [SerializeField]
        protected bool _TravelNoteItemsViewFirst;
        [UFGroup("FoodPicture2")]
        /// <summary>
        /// Determines whether the FoodPicture2 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_FoodPicture2onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _FoodPicture2OnlyWhenChanged;
        [UFGroup("FoodLabels1")]
        /// <summary>
        /// Determines whether the FoodLabels1 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_FoodLabels1onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _FoodLabels1OnlyWhenChanged;
        [UFGroup("HotelName2")]
        /// <summary>
        /// ITextChanged event provider for HotelName2
        /// </summary>
        [FormerlySerializedAs("_HotelName2input")]
        [HideInInspector]
        [SerializeField]
        protected Text _HotelName2Input;
        [UFGroup("HotelId1")]
        /// <summary>
        /// Determines whether the HotelId1 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_HotelId1onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _HotelId1OnlyWhenChanged;
        [UFGroup("HotelPicture1")]
        /// <summary>
        /// Determines whether the HotelPicture1 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_HotelPicture1onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _HotelPicture1OnlyWhenChanged;
        [UFGroup("HotelCommentSum2")]
        /// <summary>
        /// ITextChanged event provider for HotelCommentSum2
        /// </summary>
        [FormerlySerializedAs("_HotelCommentSum2input")]
        [HideInInspector]
        [SerializeField]
        protected Text _HotelCommentSum2Input;
        [UFGroup("PlayTimeStr")]
        /// <summary>
        /// Determines whether the PlayTimeStr binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_PlayTimeStronlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _PlayTimeStrOnlyWhenChanged;
        [UFGroup("FoodCommentSum2")]
        /// <summary>
        /// ITextChanged event provider for FoodCommentSum2
        /// </summary>
        [FormerlySerializedAs("_FoodCommentSum2input")]
        [HideInInspector]
        [SerializeField]
        protected Text _FoodCommentSum2Input;
        [UFGroup("FoodLabels2")]
        /// <summary>
        /// Determines whether the FoodLabels2 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_FoodLabels2onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _FoodLabels2OnlyWhenChanged;
        [UFGroup("FoodPay2")]
        /// <summary>
        /// ITextChanged event provider for FoodPay2
        /// </summary>
        [FormerlySerializedAs("_FoodPay2input")]
        [HideInInspector]
        [SerializeField]
        protected Text _FoodPay2Input;
        [UFGroup("PersonalPayStr")]
        /// <summary>
        /// Determines whether the PersonalPayStr binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_PersonalPayStronlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _PersonalPayStrOnlyWhenChanged;
        [UFGroup("ScenicInformationStr")]
        /// <summary>
        /// Determines whether the ScenicInformationStr binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_ScenicInformationStronlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _ScenicInformationStrOnlyWhenChanged;
        [UFGroup("HotelLabels2")]
        /// <summary>
        /// Determines whether the HotelLabels2 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_HotelLabels2onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _HotelLabels2OnlyWhenChanged;
        [UFGroup("HotelPicture2")]
        /// <summary>
        /// Determines whether the HotelPicture2 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_HotelPicture2onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _HotelPicture2OnlyWhenChanged;
        [UFGroup("HotelPay1")]
        /// <summary>
        /// ITextChanged event provider for HotelPay1
        /// </summary>
        [FormerlySerializedAs("_HotelPay1input")]
        [HideInInspector]
        [SerializeField]
        protected Text _HotelPay1Input;
        [UFGroup("HotelName1")]
        /// <summary>
        /// ITextChanged event provider for HotelName1
        /// </summary>
        [FormerlySerializedAs("_HotelName1input")]
        [HideInInspector]
        [SerializeField]
        protected Text _HotelName1Input;
        [UFGroup("HotelId2")]
        /// <summary>
        /// Determines whether the HotelId2 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_HotelId2onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _HotelId2OnlyWhenChanged;
        [UFGroup("HotelPay2")]
        /// <summary>
        /// ITextChanged event provider for HotelPay2
        /// </summary>
        [FormerlySerializedAs("_HotelPay2input")]
        [HideInInspector]
        [SerializeField]
        protected Text _HotelPay2Input;
        [UFGroup("FoodName1")]
        /// <summary>
        /// ITextChanged event provider for FoodName1
        /// </summary>
        [FormerlySerializedAs("_FoodName1input")]
        [HideInInspector]
        [SerializeField]
        protected Text _FoodName1Input;
        [UFGroup("FoodId1")]
        /// <summary>
        /// Determines whether the FoodId1 binding whenbinding is when changed, or every frame.
        /// </summary>
        [FormerlySerializedAs("_FoodId1onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _FoodId1OnlyWhenChanged;
        /// <summary>
        /// Each _Bind toggle gates exactly one binding in Bind. When it is false, that property
        /// gets no binding and its callback or Text is never driven by the view model. These fields
        /// are public, so Unity serializes them even though they are hidden, and a saved false
        /// overrides the true default.
        /// </summary>
        [UFToggleGroup("HotelLabels1")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelLabels1
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelLabels1 = true;
        [UFToggleGroup("FoodName2")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodName2
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodName2 = true;
        [UFToggleGroup("FoodId2")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodId2
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodId2 = true;
        [UFToggleGroup("HotelCommentSum1")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelCommentSum1
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelCommentSum1 = true;
        [UFToggleGroup("FoodPicture1")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodPicture1
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodPicture1 = true;
        [UFToggleGroup("FoodCommentSum1")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodCommentSum1
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodCommentSum1 = true;
        [UFToggleGroup("PlayDayStr")]
        /// <summary>
        /// If this view will bind to the corresponding property: PlayDayStr
        /// </summary>
        [HideInInspector]
        public  bool _BindPlayDayStr = true;
        [UFToggleGroup("FoodPay1")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodPay1
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodPay1 = true;
        [UFToggleGroup("TravelNoteItems")]
        /// <summary>
        /// If this view will bind to the corresponding property: TravelNoteItems
        /// </summary>
        [HideInInspector]
        public  bool _BindTravelNoteItems = true;
        [UFToggleGroup("FoodPicture2")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodPicture2
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodPicture2 = true;
        [UFToggleGroup("FoodLabels1")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodLabels1
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodLabels1 = true;
        [UFToggleGroup("HotelName2")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelName2
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelName2 = true;
        [UFToggleGroup("HotelId1")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelId1
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelId1 = true;
        [UFToggleGroup("HotelPicture1")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelPicture1
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelPicture1 = true;
        [UFToggleGroup("HotelCommentSum2")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelCommentSum2
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelCommentSum2 = true;
        [UFToggleGroup("PlayTimeStr")]
        /// <summary>
        /// If this view will bind to the corresponding property: PlayTimeStr
        /// </summary>
        [HideInInspector]
        public  bool _BindPlayTimeStr = true;
        [UFToggleGroup("FoodCommentSum2")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodCommentSum2
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodCommentSum2 = true;
        [UFToggleGroup("FoodLabels2")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodLabels2
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodLabels2 = true;
        [UFToggleGroup("FoodPay2")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodPay2
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodPay2 = true;
        [UFToggleGroup("PersonalPayStr")]
        /// <summary>
        /// If this view will bind to the corresponding property: PersonalPayStr
        /// </summary>
        [HideInInspector]
        public  bool _BindPersonalPayStr = true;
        [UFToggleGroup("ScenicInformationStr")]
        /// <summary>
        /// If this view will bind to the corresponding property: ScenicInformationStr
        /// </summary>
        [HideInInspector]
        public  bool _BindScenicInformationStr = true;
        [UFToggleGroup("HotelLabels2")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelLabels2
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelLabels2 = true;
        [UFToggleGroup("HotelPicture2")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelPicture2
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelPicture2 = true;
        [UFToggleGroup("HotelPay1")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelPay1
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelPay1 = true;
        [UFToggleGroup("HotelName1")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelName1
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelName1 = true;
        [UFToggleGroup("HotelId2")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelId2
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelId2 = true;
        [UFToggleGroup("HotelPay2")]
        /// <summary>
        /// If this view will bind to the corresponding property: HotelPay2
        /// </summary>
        [HideInInspector]
        public  bool _BindHotelPay2 = true;
        [UFToggleGroup("FoodName1")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodName1
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodName1 = true;
        [UFToggleGroup("FoodId1")]
        /// <summary>
        /// If this view will bind to the corresponding property: FoodId1
        /// </summary>
        [HideInInspector]
        public  bool _BindFoodId1 = true;
        /// <summary>
        /// Adds nothing to the base identifier. It stays overridable so subclasses can give this
        /// view a distinct identifier.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// This is the type of the ViewModel for this view.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(ScenicInformationGuiViewModel);
            }
        }
        /// <summary>
        /// This is the View Model for this view.
        /// If it is null then it will be resolved from the ViewManager, which will handle instantiating the view model and other views as necessary.
        /// </summary>
        public ScenicInformationGuiViewModel ScenicInformationGui
        {
            get
            {
                return ((ScenicInformationGuiViewModel)(ViewModelObject));
            }
        }
        /// <summary>
        /// Uses ViewBindings.EnsureComponent to cache the component on first usage.  This is to ensure the binding is available.
        /// </summary>
        public virtual TravelNoteObj TravelNoteObj
        {
            get
            {
                return _TravelNoteObj ?? (_TravelNoteObj = ViewBindings.EnsureComponent<TravelNoteObj>(this.gameObject));
            }
        }
        
        /// <summary>
        /// Uses ViewBindings.EnsureComponent to cache the component on first usage.  This is to ensure the binding is available.
        /// </summary>
        public virtual ScenicNarrateBtns ScenicNarrateBtns
        {
            get
            {
                return _ScenicNarrateBtns ?? (_ScenicNarrateBtns = ViewBindings.EnsureComponent<ScenicNarrateBtns>(this.gameObject));
            }
        }
        
        /// <summary>
        /// Uses ViewBindings.EnsureComponent to cache the component on first usage.  This is to ensure the binding is available.
        /// </summary>
        public virtual TravelHotels TravelHotels
        {
            get
            {
                return _TravelHotels ?? (_TravelHotels = ViewBindings.EnsureComponent<TravelHotels>(this.gameObject));
            }
        }
        
        /// <summary>
        /// Uses ViewBindings.EnsureComponent to cache the component on first usage.  This is to ensure the binding is available.
        /// </summary>
        public virtual TravelStoreFoods TravelStoreFoods
        {
            get
            {
                return _TravelStoreFoods ?? (_TravelStoreFoods = ViewBindings.EnsureComponent<TravelStoreFoods>(this.gameObject));
            }
        }
        
        /// <summary>
        /// This method is used to initialize a view model when it is resolved.
        /// </summary>
        protected  override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // The base runs first, so the inspector values below are assigned last and take effect
            // over anything the base sets on the same properties.
            base.InitializeViewModel(model);
            var item = ((ScenicInformationGuiViewModel)(model));
            item.HotelName2 = _HotelName2;
            item.HotelPay2 = _HotelPay2;
            item.HotelPay1 = _HotelPay1;
            item.HotelName1 = _HotelName1;
            item.FoodLabels2 = _FoodLabels2;
            item.HotelId2 = _HotelId2;
            item.FoodLabels1 = _FoodLabels1;
            item.FoodName2 = _FoodName2;
            item.HotelLabels2 = _HotelLabels2;
            item.FoodId1 = _FoodId1;
            item.FoodPicture2 = _FoodPicture2;
            item.PlayTimeStr = _PlayTimeStr;
            item.FoodPicture1 = _FoodPicture1;
            item.FoodCommentSum1 = _FoodCommentSum1;
            item.HotelPicture1 = _HotelPicture1;
            item.FoodId2 = _FoodId2;
            item.ScenicInformationStr = _ScenicInformationStr;
            item.FoodCommentSum2 = _FoodCommentSum2;
            item.FoodPay1 = _FoodPay1;
            item.PlayDayStr = _PlayDayStr;
            item.FoodName1 = _FoodName1;
            item.PersonalPayStr = _PersonalPayStr;
            item.HotelPicture2 = _HotelPicture2;
            item.HotelLabels1 = _HotelLabels1;
            item.HotelCommentSum2 = _HotelCommentSum2;
            item.FoodPay2 = _FoodPay2;
            item.HotelCommentSum1 = _HotelCommentSum1;
            item.HotelId1 = _HotelId1;
        }
        /// <summary>
        /// Wires every enabled property in the order listed. base.Bind runs first so the
        /// framework's own bindings exist before these are added. String properties shown as plain
        /// text use BindTextToProperty, and the rest go through the overridable callbacks.
        /// </summary>
        public  override void Bind()
        {
            base.Bind();
            if (_BindHotelLabels1)
            {
                // HotelLabels1 is a string, but it is routed to a callback rather than a Text, so
                // it appears on screen only through an override of HotelLabels1Changed.
                ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelLabels1Property, HotelLabels1Changed, _HotelLabels1OnlyWhenChanged);
            }
            if (_BindFoodName2)
            {
                // The text bindings take no OnlyWhenChanged flag, unlike the callback bindings.
                UGUIExtensions.BindTextToProperty(this, _FoodName2Input, this.ScenicInformationGui.FoodName2Property);
            }
            if (_BindFoodId2)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodId2Property, FoodId2Changed, _FoodId2OnlyWhenChanged);
            }
            if (_BindHotelCommentSum1)
            {
                UGUIExtensions.BindTextToProperty(this, _HotelCommentSum1Input, this.ScenicInformationGui.HotelCommentSum1Property);
            }
            if (_BindFoodPicture1)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodPicture1Property, FoodPicture1Changed, _FoodPicture1OnlyWhenChanged);
            }
            if (_BindFoodCommentSum1)
            {
                UGUIExtensions.BindTextToProperty(this, _FoodCommentSum1Input, this.ScenicInformationGui.FoodCommentSum1Property);
            }
            if (_BindPlayDayStr)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.PlayDayStrProperty, PlayDayStrChanged, _PlayDayStrOnlyWhenChanged);
            }
            if (_BindFoodPay1)
            {
                UGUIExtensions.BindTextToProperty(this, _FoodPay1Input, this.ScenicInformationGui.FoodPay1Property);
            }
            if (_BindTravelNoteItems)
            {
                // The view collection binding relies on TravelNoteItemsCreateView to build each
                // note's view and calls the Added and Removed hooks as items come and go.
                ViewBindings.BindToViewCollection(this, this.ScenicInformationGui.TravelNoteItems, TravelNoteItemsCreateView, TravelNoteItemsAdded, TravelNoteItemsRemoved, _TravelNoteItemsParent, _TravelNoteItemsViewFirst);
            }
            if (_BindFoodPicture2)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodPicture2Property, FoodPicture2Changed, _FoodPicture2OnlyWhenChanged);
            }
            if (_BindFoodLabels1)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodLabels1Property, FoodLabels1Changed, _FoodLabels1OnlyWhenChanged);
            }
            if (_BindHotelName2)
            {
                UGUIExtensions.BindTextToProperty(this, _HotelName2Input, this.ScenicInformationGui.HotelName2Property);
            }
            if (_BindHotelId1)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelId1Property, HotelId1Changed, _HotelId1OnlyWhenChanged);
            }
            if (_BindHotelPicture1)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelPicture1Property, HotelPicture1Changed, _HotelPicture1OnlyWhenChanged);
            }
            if (_BindHotelCommentSum2)
            {
                UGUIExtensions.BindTextToProperty(this, _HotelCommentSum2Input, this.ScenicInformationGui.HotelCommentSum2Property);
            }
            if (_BindPlayTimeStr)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.PlayTimeStrProperty, PlayTimeStrChanged, _PlayTimeStrOnlyWhenChanged);
            }
            if (_BindFoodCommentSum2)
            {
                UGUIExtensions.BindTextToProperty(this, _FoodCommentSum2Input, this.ScenicInformationGui.FoodCommentSum2Property);
            }
            if (_BindFoodLabels2)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodLabels2Property, FoodLabels2Changed, _FoodLabels2OnlyWhenChanged);
            }
            if (_BindFoodPay2)
            {
                UGUIExtensions.BindTextToProperty(this, _FoodPay2Input, this.ScenicInformationGui.FoodPay2Property);
            }
            if (_BindPersonalPayStr)
            {
                // PersonalPayStr, PlayDayStr, PlayTimeStr and ScenicInformationStr all reach the
                // screen only through their overridable callbacks, which are empty in this class.
                ViewBindings.BindProperty(this, this.ScenicInformationGui.PersonalPayStrProperty, PersonalPayStrChanged, _PersonalPayStrOnlyWhenChanged);
            }
            if (_BindScenicInformationStr)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.ScenicInformationStrProperty, ScenicInformationStrChanged, _ScenicInformationStrOnlyWhenChanged);
            }
            if (_BindHotelLabels2)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelLabels2Property, HotelLabels2Changed, _HotelLabels2OnlyWhenChanged);
            }
            if (_BindHotelPicture2)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelPicture2Property, HotelPicture2Changed, _HotelPicture2OnlyWhenChanged);
            }
            if (_BindHotelPay1)
            {
                UGUIExtensions.BindTextToProperty(this, _HotelPay1Input, this.ScenicInformationGui.HotelPay1Property);
            }
            if (_BindHotelName1)
            {
                UGUIExtensions.BindTextToProperty(this, _HotelName1Input, this.ScenicInformationGui.HotelName1Property);
            }
            if (_BindHotelId2)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.HotelId2Property, HotelId2Changed, _HotelId2OnlyWhenChanged);
            }
            if (_BindHotelPay2)
            {
                UGUIExtensions.BindTextToProperty(this, _HotelPay2Input, this.ScenicInformationGui.HotelPay2Property);
            }
            if (_BindFoodName1)
            {
                UGUIExtensions.BindTextToProperty(this, _FoodName1Input, this.ScenicInformationGui.FoodName1Property);
            }
            if (_BindFoodId1)
            {
                ViewBindings.BindProperty(this, this.ScenicInformationGui.FoodId1Property, FoodId1Changed, _FoodId1OnlyWhenChanged);
            }
        }
        /// <summary>
        /// Called after HotelLabels1 is changed.
        /// </summary>
        public virtual void HotelLabels1Changed(string arg1)
        {
        }
        /// <summary>
        /// Called after FoodId2 is changed.
        /// </summary>
        public virtual void FoodId2Changed(int arg1)
        {
        }
        /// <summary>
        /// Called after FoodPicture1 is changed.
        /// </summary>
        public virtual void FoodPicture1Changed(UnityEngine.Texture2D arg1)
        {
        }
        /// <summary>
        /// Called after PlayDayStr is changed.
        /// </summary>
        public virtual void PlayDayStrChanged(string arg1)
        {
        }
        /// <summary>
        /// Used to customize how viewmodels in the collection TravelNoteItems are instantiated
        /// </summary>
        public virtual uFrame.MVVM.Views.ViewBase TravelNoteItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The returned view is what the collection binding places under _TravelNoteItemsParent
            // and then hands to TravelNoteItemsAdded.
            return InstantiateView(viewModel);
        }
        /// <summary>
        /// Called when a view is added to the TravelNoteItems collection.
        /// </summary>
        public virtual void TravelNoteItemsAdded(uFrame.MVVM.Views.ViewBase view)
        {
        }
        /// <summary>
        /// Called when a view is removed from the TravelNoteItems collection.
        /// </summary>
        public virtual void TravelNoteItemsRemoved(uFrame.MVVM.Views.ViewBase view)
        {
        }
        /// <summary>
        /// Called after FoodPicture2 is changed.
        /// </summary>
        public virtual void FoodPicture2Changed(UnityEngine.Texture2D arg1)
        {
        }
        /// <summary>
        /// Called after FoodLabels1 is changed.
        /// </summary>
        public virtual void FoodLabels1Changed(string arg1)
        {
        }
        /// <summary>
        /// Called after HotelId1 is changed.
        /// </summary>
        public virtual void HotelId1Changed(int arg1)
        {
        }
        /// <summary>
        /// Called after HotelPicture1 is changed.
        /// </summary>
        public virtual void HotelPicture1Changed(UnityEngine.Texture2D arg1)
        {
        }
        /// <summary>
        /// Called after PlayTimeStr is changed.
        /// </summary>
        public virtual void PlayTimeStrChanged(string arg1)
        {
        }
        /// <summary>
        /// Called after FoodLabels2 is changed.
        /// </summary>
        public virtual void FoodLabels2Changed(string arg1)
        {
        }
        /// <summary>
        /// Called after PersonalPayStr is changed.
        /// </summary>
        public virtual void PersonalPayStrChanged(string arg1)
        {
        }
        /// <summary>
        /// Called after ScenicInformationStr is changed.
        /// </summary>
        public virtual void ScenicInformationStrChanged(string arg1)
        {
        }
        /// <summary>
        /// Called after HotelLabels2 is changed.
        /// </summary>
        public virtual void HotelLabels2Changed(string arg1)
        {
        }
        /// <summary>
        /// Called after HotelPicture2 is changed.
        /// </summary>
        public virtual void HotelPicture2Changed(UnityEngine.Texture2D arg1)
        {
        }
        /// <summary>
        /// Called after HotelId2 is changed.
        /// </summary>
        public virtual void HotelId2Changed(int arg1)
        {
        }
        /// <summary>
        /// Called after FoodId1 is changed.
        /// </summary>
        public virtual void FoodId1Changed(int arg1)
        {
        }
    }
}
