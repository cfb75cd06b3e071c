/*
 * Declares three uFrame MVVM view models, each as a Base class that does the work plus an empty
 * subclass that only forwards the event aggregator: a scenic-spot screen, one place entry inside
 * that screen, and a store/food screen. Each Base class keeps its state in P<T> and
 * ModelCollection fields that are created only in Bind, and its plain accessors read and write
 * those fields' Value. Bind must therefore run before any plain accessor, Read, Write or Execute
 * method is used. Read and Write move the same values under the same string keys, and FillCommands
 * and FillProperties register those same objects with the base ViewModel.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Holds the scenic-spot screen state: nine scalar values, two collections of
    /// ScenicSpotPlaceViewModel, and one RefreshData signal.
    /// </summary>
    public class ScenicSpotGuiViewModelBase : ViewModel
    {
        /// <summary>
        /// Like every P&lt;T&gt; and collection field below, this stays null from construction
        /// until Bind assigns it.
        /// </summary>
        private P<int> _WeatherTypeProperty;
        private P<string> _TimeProperty;
        private P<string> _BriefProperty;
        private P<string> _SceneIconProperty;
        private P<string> _TrafficProperty;
        private P<string> _SceneNameProperty;
        private P<bool> _GetDataProperty;
        private P<bool> _IsRefreshProperty;
        private P<string> _LocationProperty;
        /// <summary>
        /// Places and AllPlace have the same element type but are separate collections; nothing in
        /// this class copies items from one to the other.
        /// </summary>
        private ModelCollection<ScenicSpotPlaceViewModel> _Places;
        private ModelCollection<ScenicSpotPlaceViewModel> _AllPlace;
        /// <summary>
        /// Stays null until Bind, so ExecuteRefreshData and FillCommands need Bind to have run
        /// first.
        /// </summary>
        private Signal<RefreshDataCommand> _RefreshData;
    
        /// <summary>
        /// Only forwards the aggregator to ViewModel; no field is set here, so every backing field
        /// is still null after construction.
        /// </summary>
        public ScenicSpotGuiViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// This setter and the other XProperty setters replace the whole object, not its value, so
        /// code holding the old object keeps the old one. FillProperties reads the backing field,
        /// so a replacement made before it runs is what gets registered.
        /// </summary>
        public virtual P<int> WeatherTypeProperty
        {
            get
            {
                return this._WeatherTypeProperty;
            }
            set
            {
                this._WeatherTypeProperty = value;
            }
        }
        
        public virtual P<string> TimeProperty
        {
            get
            {
                return this._TimeProperty;
            }
            set
            {
                this._TimeProperty = value;
            }
        }
        
        public virtual P<string> BriefProperty
        {
            get
            {
                return this._BriefProperty;
            }
            set
            {
                this._BriefProperty = value;
            }
        }
        
        public virtual P<string> SceneIconProperty
        {
            get
            {
                return this._SceneIconProperty;
            }
            set
            {
                this._SceneIconProperty = value;
            }
        }
        
        public virtual P<string> TrafficProperty
        {
            get
            {
                return this._TrafficProperty;
            }
            set
            {
                this._TrafficProperty = value;
            }
        }
        
        public virtual P<string> SceneNameProperty
        {
            get
            {
                return this._SceneNameProperty;
            }
            set
            {
                this._SceneNameProperty = value;
            }
        }
        
        public virtual P<bool> GetDataProperty
        {
            get
            {
                return this._GetDataProperty;
            }
            set
            {
                this._GetDataProperty = value;
            }
        }
        
        public virtual P<bool> IsRefreshProperty
        {
            get
            {
                return this._IsRefreshProperty;
            }
            set
            {
                this._IsRefreshProperty = value;
            }
        }
        
        public virtual P<string> LocationProperty
        {
            get
            {
                return this._LocationProperty;
            }
            set
            {
                this._LocationProperty = value;
            }
        }
        
        /// <summary>
        /// This and the other plain accessors dereference their XProperty, so before Bind they
        /// throw a NullReferenceException because the field is still null.
        /// </summary>
        public virtual int WeatherType
        {
            get
            {
                return this.WeatherTypeProperty.Value;
            }
            set
            {
                this.WeatherTypeProperty.Value = value;
            }
        }
        
        public virtual string Time
        {
            get
            {
                return this.TimeProperty.Value;
            }
            set
            {
                this.TimeProperty.Value = value;
            }
        }
        
        public virtual string Brief
        {
            get
            {
                return this.BriefProperty.Value;
            }
            set
            {
                this.BriefProperty.Value = value;
            }
        }
        
        public virtual string SceneIcon
        {
            get
            {
                return this.SceneIconProperty.Value;
            }
            set
            {
                this.SceneIconProperty.Value = value;
            }
        }
        
        public virtual string Traffic
        {
            get
            {
                return this.TrafficProperty.Value;
            }
            set
            {
                this.TrafficProperty.Value = value;
            }
        }
        
        public virtual string SceneName
        {
            get
            {
                return this.SceneNameProperty.Value;
            }
            set
            {
                this.SceneNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Read and Write handle this with the bool stream calls, so a stored value must be a bool
        /// and not a string.
        /// </summary>
        public virtual bool GetData
        {
            get
            {
                return this.GetDataProperty.Value;
            }
            set
            {
                this.GetDataProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Like GetData, this flag is only stored and serialized here; nothing in this class reads
        /// it to decide anything.
        /// </summary>
        public virtual bool IsRefresh
        {
            get
            {
                return this.IsRefreshProperty.Value;
            }
            set
            {
                this.IsRefreshProperty.Value = value;
            }
        }
        
        public virtual string Location
        {
            get
            {
                return this.LocationProperty.Value;
            }
            set
            {
                this.LocationProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter replaces the collection object itself; Read later calls Clear and AddRange on
        /// whatever object this getter returns at that moment.
        /// </summary>
        public virtual ModelCollection<ScenicSpotPlaceViewModel> Places
        {
            get
            {
                return this._Places;
            }
            set
            {
                this._Places = value;
            }
        }
        
        public virtual ModelCollection<ScenicSpotPlaceViewModel> AllPlace
        {
            get
            {
                return this._AllPlace;
            }
            set
            {
                this._AllPlace = value;
            }
        }
        
        /// <summary>
        /// Each ExecuteRefreshData call pushes a new RefreshDataCommand through the object this
        /// getter returns.
        /// </summary>
        public virtual Signal<RefreshDataCommand> RefreshData
        {
            get
            {
                return this._RefreshData;
            }
            set
            {
                this._RefreshData = value;
            }
        }
        
        /// <summary>
        /// Creates every backing object for this screen, and each one is given the same name string
        /// that Read, Write and the registration code use.
        /// </summary>
        public override void Bind()
        {
            // Runs first so that whatever the base ViewModel sets up exists before this class adds
            // its own members.
            base.Bind();
            // Assigned through the public setter, unlike the fields below, so an override of
            // RefreshData in a subclass would see this assignment.
            this.RefreshData = new Signal<RefreshDataCommand>(this);
            this._WeatherTypeProperty = new P<int>(this, "WeatherType");
            this._TimeProperty = new P<string>(this, "Time");
            this._BriefProperty = new P<string>(this, "Brief");
            this._SceneIconProperty = new P<string>(this, "SceneIcon");
            this._TrafficProperty = new P<string>(this, "Traffic");
            this._SceneNameProperty = new P<string>(this, "SceneName");
            this._GetDataProperty = new P<bool>(this, "GetData");
            this._IsRefreshProperty = new P<bool>(this, "IsRefresh");
            this._LocationProperty = new P<string>(this, "Location");
            // Each collection gets its own name, and these are the same names that Read and Write
            // use as keys when DeepSerialize is set.
            this._Places = new ModelCollection<ScenicSpotPlaceViewModel>(this, "Places");
            this._AllPlace = new ModelCollection<ScenicSpotPlaceViewModel>(this, "AllPlace");
        }
        
        /// <summary>
        /// Wraps a new RefreshDataCommand and passes it to OnNext; if Bind has not run, RefreshData
        /// is null and this call throws.
        /// </summary>
        public virtual void ExecuteRefreshData()
        {
            this.RefreshData.OnNext(new RefreshDataCommand());
        }
        
        /// <summary>
        /// Restores scalar values by key through the plain accessors, so Bind must already have
        /// created the backing fields. The keys and their order match Write.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // A key missing from the stream is handled inside DeserializeInt; this method adds no
            // check or default of its own.
            this.WeatherType = stream.DeserializeInt("WeatherType");
            this.Time = stream.DeserializeString("Time");
            this.Brief = stream.DeserializeString("Brief");
            this.SceneIcon = stream.DeserializeString("SceneIcon");
            this.Traffic = stream.DeserializeString("Traffic");
            this.SceneName = stream.DeserializeString("SceneName");
            this.GetData = stream.DeserializeBool("GetData");
            this.IsRefresh = stream.DeserializeBool("IsRefresh");
            this.Location = stream.DeserializeString("Location");
            // Both collections are restored only on a deep read; on a shallow read they keep the
            // items they already had.
            if (stream.DeepSerialize)
            {
                // Clears first, so a deep read replaces the contents instead of adding to them;
                // for example, two stored places read into a collection holding three leave two,
                // not five.
                this.Places.Clear();
                this.Places.AddRange(stream.DeserializeObjectArray<ScenicSpotPlaceViewModel>("Places"));
            }
            if (stream.DeepSerialize)
            {
                this.AllPlace.Clear();
                this.AllPlace.AddRange(stream.DeserializeObjectArray<ScenicSpotPlaceViewModel>("AllPlace"));
            }
        }
        
        /// <summary>
        /// Writes the same keys in the same order that Read expects; a key renamed here and not in
        /// Read, or the other way round, breaks the round trip for that value.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("WeatherType", this.WeatherType);
            stream.SerializeString("Time", this.Time);
            stream.SerializeString("Brief", this.Brief);
            stream.SerializeString("SceneIcon", this.SceneIcon);
            stream.SerializeString("Traffic", this.Traffic);
            stream.SerializeString("SceneName", this.SceneName);
            stream.SerializeBool("GetData", this.GetData);
            stream.SerializeBool("IsRefresh", this.IsRefresh);
            stream.SerializeString("Location", this.Location);
            // Writes each collection only on a deep write, matching the checks in Read, so a
            // shallow write followed by a deep read would look for collection keys that were never
            // written.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<ScenicSpotPlaceViewModel>("Places", this.Places);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<ScenicSpotPlaceViewModel>("AllPlace", this.AllPlace);
            }
        }
        
        /// <summary>
        /// Adds RefreshData to whatever the base ViewModel registers, so the command can be found
        /// by its name.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The registered name matches the property name, and a ParameterType of typeof(void)
            // marks the command as taking no argument.
            list.Add(new ViewModelCommandInfo("RefreshData", this.RefreshData)
                        {
                            ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers each backing object after the base ones; Bind must have run, or null entries
        /// are added.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._WeatherTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BriefProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SceneIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TrafficProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SceneNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GetDataProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsRefreshProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LocationProperty, false, false, false, false));
            // The two collections are registered with the first two flags set to true, unlike the
            // scalar entries, where all four flags are false.
            list.Add(new ViewModelPropertyInfo(this._Places, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._AllPlace, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Adds nothing to the Base class; its constructor only passes the aggregator on.
    /// </summary>
    public class ScenicSpotGuiViewModel : ScenicSpotGuiViewModelBase
    {
        public ScenicSpotGuiViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
    
    /// <summary>
    /// Holds one place entry of the scenic-spot screen: two strings, three ints and one bool, with
    /// no commands.
    /// </summary>
    public class ScenicSpotPlaceViewModelBase : ViewModel
    {
        private P<string> _PlaceNameProperty;
        private P<int> _CommentCountProperty;
        /// <summary>
        /// Read and Write store this as an int under the key PlaceId.
        /// </summary>
        private P<int> _PlaceIdProperty;
        /// <summary>
        /// Stored as a bool; nothing in this class links it to LoveCount, so changing one does not
        /// change the other.
        /// </summary>
        private P<bool> _IsLoveProperty;
        private P<string> _IconNameProperty;
        private P<int> _LoveCountProperty;
    
        public ScenicSpotPlaceViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> PlaceNameProperty
        {
            get
            {
                return this._PlaceNameProperty;
            }
            set
            {
                this._PlaceNameProperty = value;
            }
        }
        
        public virtual P<int> CommentCountProperty
        {
            get
            {
                return this._CommentCountProperty;
            }
            set
            {
                this._CommentCountProperty = value;
            }
        }
        
        /// <summary>
        /// Swapping this object after Bind also changes what PlaceId reads and writes, because that
        /// accessor goes through this getter.
        /// </summary>
        public virtual P<int> PlaceIdProperty
        {
            get
            {
                return this._PlaceIdProperty;
            }
            set
            {
                this._PlaceIdProperty = value;
            }
        }
        
        public virtual P<bool> IsLoveProperty
        {
            get
            {
                return this._IsLoveProperty;
            }
            set
            {
                this._IsLoveProperty = value;
            }
        }
        
        public virtual P<string> IconNameProperty
        {
            get
            {
                return this._IconNameProperty;
            }
            set
            {
                this._IconNameProperty = value;
            }
        }
        
        public virtual P<int> LoveCountProperty
        {
            get
            {
                return this._LoveCountProperty;
            }
            set
            {
                this._LoveCountProperty = value;
            }
        }
        
        public virtual string PlaceName
        {
            get
            {
                return this.PlaceNameProperty.Value;
            }
            set
            {
                this.PlaceNameProperty.Value = value;
            }
        }
        
        public virtual int CommentCount
        {
            get
            {
                return this.CommentCountProperty.Value;
            }
            set
            {
                this.CommentCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the Value of PlaceIdProperty, so it throws before Bind has created that
        /// object.
        /// </summary>
        public virtual int PlaceId
        {
            get
            {
                return this.PlaceIdProperty.Value;
            }
            set
            {
                this.PlaceIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Only holds the value; any rule linking it to LoveCount would have to live outside this
        /// class.
        /// </summary>
        public virtual bool IsLove
        {
            get
            {
                return this.IsLoveProperty.Value;
            }
            set
            {
                this.IsLoveProperty.Value = value;
            }
        }
        
        public virtual string IconName
        {
            get
            {
                return this.IconNameProperty.Value;
            }
            set
            {
                this.IconNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// An int with no range check here, so any value, including a negative one, is stored and
        /// serialized as given.
        /// </summary>
        public virtual int LoveCount
        {
            get
            {
                return this.LoveCountProperty.Value;
            }
            set
            {
                this.LoveCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Creates the six backing objects under the names that Read, Write and the registration
        /// code use; it has no signal to create.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._PlaceNameProperty = new P<string>(this, "PlaceName");
            this._CommentCountProperty = new P<int>(this, "CommentCount");
            this._PlaceIdProperty = new P<int>(this, "PlaceId");
            this._IsLoveProperty = new P<bool>(this, "IsLove");
            this._IconNameProperty = new P<string>(this, "IconName");
            this._LoveCountProperty = new P<int>(this, "LoveCount");
        }
        
        /// <summary>
        /// Reads the six values by key through the accessors; there are no collections, so
        /// DeepSerialize plays no part here.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.PlaceName = stream.DeserializeString("PlaceName");
            this.CommentCount = stream.DeserializeInt("CommentCount");
            this.PlaceId = stream.DeserializeInt("PlaceId");
            this.IsLove = stream.DeserializeBool("IsLove");
            this.IconName = stream.DeserializeString("IconName");
            this.LoveCount = stream.DeserializeInt("LoveCount");
        }
        
        /// <summary>
        /// Writes the same six keys in the same order that Read reads them.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("PlaceName", this.PlaceName);
            stream.SerializeInt("CommentCount", this.CommentCount);
            stream.SerializeInt("PlaceId", this.PlaceId);
            stream.SerializeBool("IsLove", this.IsLove);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeInt("LoveCount", this.LoveCount);
        }
        
        /// <summary>
        /// Registers no command of its own, so the list holds only what the base ViewModel adds.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers the six scalar objects with all four flags false, in the same order they are
        /// created in Bind.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._PlaceNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CommentCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsLoveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LoveCountProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds nothing to the Base class. This is the element type held in the Places and AllPlace
    /// collections of the scenic-spot screen.
    /// </summary>
    public class ScenicSpotPlaceViewModel : ScenicSpotPlaceViewModelBase
    {
        public ScenicSpotPlaceViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
    
    /// <summary>
    /// Holds the store/food screen state: nine string values, one int id, and one Refresh signal.
    /// </summary>
    public class StoreFoodGuiViewModelBase : ViewModel
    {
        private P<string> _ContentPicturesProperty;
        private P<string> _PersonalPayProperty;
        private P<string> _PhoneProperty;
        private P<string> _ShopTimeProperty;
        private P<string> _SumProperty;
        private P<string> _NameProperty;
        private P<string> _SiteProperty;
        private P<string> _StoreLabelProperty;
        private P<int> _StoreFoodIdProperty;
        private P<string> _MealProperty;
        /// <summary>
        /// Null until Bind assigns it, so ExecuteRefresh and FillCommands depend on Bind having
        /// run.
        /// </summary>
        private Signal<RefreshCommand> _Refresh;
    
        public StoreFoodGuiViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> ContentPicturesProperty
        {
            get
            {
                return this._ContentPicturesProperty;
            }
            set
            {
                this._ContentPicturesProperty = value;
            }
        }
        
        public virtual P<string> PersonalPayProperty
        {
            get
            {
                return this._PersonalPayProperty;
            }
            set
            {
                this._PersonalPayProperty = value;
            }
        }
        
        public virtual P<string> PhoneProperty
        {
            get
            {
                return this._PhoneProperty;
            }
            set
            {
                this._PhoneProperty = value;
            }
        }
        
        public virtual P<string> ShopTimeProperty
        {
            get
            {
                return this._ShopTimeProperty;
            }
            set
            {
                this._ShopTimeProperty = value;
            }
        }
        
        public virtual P<string> SumProperty
        {
            get
            {
                return this._SumProperty;
            }
            set
            {
                this._SumProperty = value;
            }
        }
        
        public virtual P<string> NameProperty
        {
            get
            {
                return this._NameProperty;
            }
            set
            {
                this._NameProperty = value;
            }
        }
        
        public virtual P<string> SiteProperty
        {
            get
            {
                return this._SiteProperty;
            }
            set
            {
                this._SiteProperty = value;
            }
        }
        
        public virtual P<string> StoreLabelProperty
        {
            get
            {
                return this._StoreLabelProperty;
            }
            set
            {
                this._StoreLabelProperty = value;
            }
        }
        
        public virtual P<int> StoreFoodIdProperty
        {
            get
            {
                return this._StoreFoodIdProperty;
            }
            set
            {
                this._StoreFoodIdProperty = value;
            }
        }
        
        public virtual P<string> MealProperty
        {
            get
            {
                return this._MealProperty;
            }
            set
            {
                this._MealProperty = value;
            }
        }
        
        /// <summary>
        /// Held as a single string; this class does not split it or check its contents.
        /// </summary>
        public virtual string ContentPictures
        {
            get
            {
                return this.ContentPicturesProperty.Value;
            }
            set
            {
                this.ContentPicturesProperty.Value = value;
            }
        }
        
        public virtual string PersonalPay
        {
            get
            {
                return this.PersonalPayProperty.Value;
            }
            set
            {
                this.PersonalPayProperty.Value = value;
            }
        }
        
        public virtual string Phone
        {
            get
            {
                return this.PhoneProperty.Value;
            }
            set
            {
                this.PhoneProperty.Value = value;
            }
        }
        
        public virtual string ShopTime
        {
            get
            {
                return this.ShopTimeProperty.Value;
            }
            set
            {
                this.ShopTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Held and serialized as a string, so nothing here parses it or does arithmetic with it.
        /// </summary>
        public virtual string Sum
        {
            get
            {
                return this.SumProperty.Value;
            }
            set
            {
                this.SumProperty.Value = value;
            }
        }
        
        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
            }
        }
        
        public virtual string Site
        {
            get
            {
                return this.SiteProperty.Value;
            }
            set
            {
                this.SiteProperty.Value = value;
            }
        }
        
        public virtual string StoreLabel
        {
            get
            {
                return this.StoreLabelProperty.Value;
            }
            set
            {
                this.StoreLabelProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The only int in this view model; Read and Write handle it with the int stream calls
        /// under the key StoreFoodId.
        /// </summary>
        public virtual int StoreFoodId
        {
            get
            {
                return this.StoreFoodIdProperty.Value;
            }
            set
            {
                this.StoreFoodIdProperty.Value = value;
            }
        }
        
        public virtual string Meal
        {
            get
            {
                return this.MealProperty.Value;
            }
            set
            {
                this.MealProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter replaces the whole signal, and ExecuteRefresh uses whichever object is
        /// current.
        /// </summary>
        public virtual Signal<RefreshCommand> Refresh
        {
            get
            {
                return this._Refresh;
            }
            set
            {
                this._Refresh = value;
            }
        }
        
        /// <summary>
        /// Creates the signal and all ten backing objects, each under the name that Read, Write and
        /// FillProperties use.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Assigned through the public setter, like RefreshData in the scenic-spot Bind, while
            // the data fields are set directly.
            this.Refresh = new Signal<RefreshCommand>(this);
            this._ContentPicturesProperty = new P<string>(this, "ContentPictures");
            this._PersonalPayProperty = new P<string>(this, "PersonalPay");
            this._PhoneProperty = new P<string>(this, "Phone");
            this._ShopTimeProperty = new P<string>(this, "ShopTime");
            this._SumProperty = new P<string>(this, "Sum");
            this._NameProperty = new P<string>(this, "Name");
            this._SiteProperty = new P<string>(this, "Site");
            this._StoreLabelProperty = new P<string>(this, "StoreLabel");
            this._StoreFoodIdProperty = new P<int>(this, "StoreFoodId");
            this._MealProperty = new P<string>(this, "Meal");
        }
        
        /// <summary>
        /// Wraps a new RefreshCommand and passes it to OnNext; before Bind, Refresh is null and
        /// this call throws.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            this.Refresh.OnNext(new RefreshCommand());
        }
        
        /// <summary>
        /// Restores all ten values by key through the accessors; there are no collections, so
        /// nothing depends on DeepSerialize.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.ContentPictures = stream.DeserializeString("ContentPictures");
            this.PersonalPay = stream.DeserializeString("PersonalPay");
            this.Phone = stream.DeserializeString("Phone");
            this.ShopTime = stream.DeserializeString("ShopTime");
            this.Sum = stream.DeserializeString("Sum");
            this.Name = stream.DeserializeString("Name");
            this.Site = stream.DeserializeString("Site");
            this.StoreLabel = stream.DeserializeString("StoreLabel");
            // The only int read; every other key here is read as a string.
            this.StoreFoodId = stream.DeserializeInt("StoreFoodId");
            this.Meal = stream.DeserializeString("Meal");
        }
        
        /// <summary>
        /// Writes the keys in the same order and with the same types that Read uses; changing a
        /// type on one side only, such as StoreFoodId, breaks the round trip.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("ContentPictures", this.ContentPictures);
            stream.SerializeString("PersonalPay", this.PersonalPay);
            stream.SerializeString("Phone", this.Phone);
            stream.SerializeString("ShopTime", this.ShopTime);
            stream.SerializeString("Sum", this.Sum);
            stream.SerializeString("Name", this.Name);
            stream.SerializeString("Site", this.Site);
            stream.SerializeString("StoreLabel", this.StoreLabel);
            stream.SerializeInt("StoreFoodId", this.StoreFoodId);
            stream.SerializeString("Meal", this.Meal);
        }
        
        /// <summary>
        /// Registers Refresh after the base commands, under its own name.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Refresh", this.Refresh)
                        {
                            ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the ten backing objects after the base ones, all with the four flags false, in
        /// the same order they are created in Bind.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._ContentPicturesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PersonalPayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PhoneProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ShopTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SiteProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StoreLabelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StoreFoodIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MealProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds nothing to the Base class; its constructor only passes the aggregator on.
    /// </summary>
    public class StoreFoodGuiViewModel : StoreFoodGuiViewModelBase
    {
        public StoreFoodGuiViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
