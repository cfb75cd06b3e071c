/*
 * Holds the data for a scenic area's information screen as observable properties. These are four
 * summary strings and two numbered food entries and two numbered hotel entries, each with an id,
 * name, pay, labels, comment sum and picture, plus a collection of travel note view models. Bind
 * creates every property object and the collection after construction; until then the typed
 * accessors and Read throw. Read and Write save the strings and ints under keys equal to the
 * property names, leave out the four pictures, and include the travel notes only on a deep stream.
 * The screen adds no commands of its own.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// The scenic area's information: texts, the first two food stores and hotels, and the travel
    /// notes. The property objects, collections and signals are null until Bind runs.
    /// </summary>
    public class ScenicInformationGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// The fields come in numbered pairs, 1 for the first entry and 2 for the second. Their
        /// order is mixed, and Bind, Read, Write and FillProperties keep this same order, which
        /// makes it easy to check them side by side.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _HotelName2Property;
        
        /// <summary>
        /// Pay values are held as strings, so no number formatting or arithmetic happens in this
        /// class; whatever text is set is shown and saved.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _HotelPay2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelPay1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelName1Property;
        
        /// <summary>
        /// Labels are one string per entry, not a list; any splitting into separate labels is not
        /// done here.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _FoodLabels2Property;
        
        /// <summary>
        /// Ids are the only int values besides none other; they are saved with SerializeInt and
        /// read with DeserializeInt, unlike the string fields around them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _HotelId2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodLabels1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodName2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelLabels2Property;
        
        private uFrame.MVVM.ViewModels.P<int> _FoodId1Property;
        
        /// <summary>
        /// The four Texture2D properties are never written to or read from the stream, so after
        /// Read they keep whatever texture they held, or their starting value on a freshly bound
        /// model.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _FoodPicture2Property;
        
        /// <summary>
        /// PlayTimeStr, PlayDayStr, PersonalPayStr and ScenicInformationStr are ready-made display
        /// strings; this class does no formatting of them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _PlayTimeStrProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _FoodPicture1Property;
        
        /// <summary>
        /// Comment sums are stored as strings, so a count arrives here already turned into text.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _FoodCommentSum1Property;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _HotelPicture1Property;
        
        private uFrame.MVVM.ViewModels.P<int> _FoodId2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _ScenicInformationStrProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodCommentSum2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodPay1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _PlayDayStrProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodName1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _PersonalPayStrProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _HotelPicture2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelLabels1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelCommentSum2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodPay2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelCommentSum1Property;
        
        private uFrame.MVVM.ViewModels.P<int> _HotelId1Property;
        
        /// <summary>
        /// The only member that holds child view models rather than a single value. Read replaces
        /// its contents, and it is saved only when the stream is deep.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<TravelNoteItemViewModel> _TravelNoteItems;
        
        public ScenicInformationGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Swapping a property object here redirects its typed accessor at once, but FillProperties
        /// reads the field only when it runs, so a listing made earlier keeps the old object.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> HotelName2Property
        {
            get
            {
                return this._HotelName2Property;
            }
            set
            {
                this._HotelName2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelPay2Property
        {
            get
            {
                return this._HotelPay2Property;
            }
            set
            {
                this._HotelPay2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelPay1Property
        {
            get
            {
                return this._HotelPay1Property;
            }
            set
            {
                this._HotelPay1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelName1Property
        {
            get
            {
                return this._HotelName1Property;
            }
            set
            {
                this._HotelName1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodLabels2Property
        {
            get
            {
                return this._FoodLabels2Property;
            }
            set
            {
                this._FoodLabels2Property = value;
            }
        }
        
        /// <summary>
        /// Backing object for HotelId2; it holds an int, unlike the string and texture properties
        /// of the same entry.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> HotelId2Property
        {
            get
            {
                return this._HotelId2Property;
            }
            set
            {
                this._HotelId2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodLabels1Property
        {
            get
            {
                return this._FoodLabels1Property;
            }
            set
            {
                this._FoodLabels1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodName2Property
        {
            get
            {
                return this._FoodName2Property;
            }
            set
            {
                this._FoodName2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelLabels2Property
        {
            get
            {
                return this._HotelLabels2Property;
            }
            set
            {
                this._HotelLabels2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> FoodId1Property
        {
            get
            {
                return this._FoodId1Property;
            }
            set
            {
                this._FoodId1Property = value;
            }
        }
        
        /// <summary>
        /// Backing object for FoodPicture2; it appears in FillProperties, so bindings see it, but
        /// Read and Write skip it.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> FoodPicture2Property
        {
            get
            {
                return this._FoodPicture2Property;
            }
            set
            {
                this._FoodPicture2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PlayTimeStrProperty
        {
            get
            {
                return this._PlayTimeStrProperty;
            }
            set
            {
                this._PlayTimeStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> FoodPicture1Property
        {
            get
            {
                return this._FoodPicture1Property;
            }
            set
            {
                this._FoodPicture1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodCommentSum1Property
        {
            get
            {
                return this._FoodCommentSum1Property;
            }
            set
            {
                this._FoodCommentSum1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> HotelPicture1Property
        {
            get
            {
                return this._HotelPicture1Property;
            }
            set
            {
                this._HotelPicture1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> FoodId2Property
        {
            get
            {
                return this._FoodId2Property;
            }
            set
            {
                this._FoodId2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ScenicInformationStrProperty
        {
            get
            {
                return this._ScenicInformationStrProperty;
            }
            set
            {
                this._ScenicInformationStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodCommentSum2Property
        {
            get
            {
                return this._FoodCommentSum2Property;
            }
            set
            {
                this._FoodCommentSum2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodPay1Property
        {
            get
            {
                return this._FoodPay1Property;
            }
            set
            {
                this._FoodPay1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PlayDayStrProperty
        {
            get
            {
                return this._PlayDayStrProperty;
            }
            set
            {
                this._PlayDayStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodName1Property
        {
            get
            {
                return this._FoodName1Property;
            }
            set
            {
                this._FoodName1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PersonalPayStrProperty
        {
            get
            {
                return this._PersonalPayStrProperty;
            }
            set
            {
                this._PersonalPayStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> HotelPicture2Property
        {
            get
            {
                return this._HotelPicture2Property;
            }
            set
            {
                this._HotelPicture2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelLabels1Property
        {
            get
            {
                return this._HotelLabels1Property;
            }
            set
            {
                this._HotelLabels1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelCommentSum2Property
        {
            get
            {
                return this._HotelCommentSum2Property;
            }
            set
            {
                this._HotelCommentSum2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodPay2Property
        {
            get
            {
                return this._FoodPay2Property;
            }
            set
            {
                this._FoodPay2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelCommentSum1Property
        {
            get
            {
                return this._HotelCommentSum1Property;
            }
            set
            {
                this._HotelCommentSum1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> HotelId1Property
        {
            get
            {
                return this._HotelId1Property;
            }
            set
            {
                this._HotelId1Property = value;
            }
        }
        
        /// <summary>
        /// Read calls Clear and AddRange on whatever collection this holds; a later Bind overwrites
        /// it with a fresh collection.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<TravelNoteItemViewModel> TravelNoteItems
        {
            get
            {
                return this._TravelNoteItems;
            }
            set
            {
                this._TravelNoteItems = value;
            }
        }
        
        /// <summary>
        /// Before Bind, HotelName2Property is null and both get and set throw a
        /// NullReferenceException; every typed accessor below behaves the same way.
        /// </summary>
        public virtual string HotelName2
        {
            get
            {
                return this.HotelName2Property.Value;
            }
            set
            {
                this.HotelName2Property.Value = value;
            }
        }
        
        public virtual string HotelPay2
        {
            get
            {
                return this.HotelPay2Property.Value;
            }
            set
            {
                this.HotelPay2Property.Value = value;
            }
        }
        
        public virtual string HotelPay1
        {
            get
            {
                return this.HotelPay1Property.Value;
            }
            set
            {
                this.HotelPay1Property.Value = value;
            }
        }
        
        public virtual string HotelName1
        {
            get
            {
                return this.HotelName1Property.Value;
            }
            set
            {
                this.HotelName1Property.Value = value;
            }
        }
        
        public virtual string FoodLabels2
        {
            get
            {
                return this.FoodLabels2Property.Value;
            }
            set
            {
                this.FoodLabels2Property.Value = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the int through HotelId2Property; it throws before Bind like the string
        /// accessors.
        /// </summary>
        public virtual int HotelId2
        {
            get
            {
                return this.HotelId2Property.Value;
            }
            set
            {
                this.HotelId2Property.Value = value;
            }
        }
        
        public virtual string FoodLabels1
        {
            get
            {
                return this.FoodLabels1Property.Value;
            }
            set
            {
                this.FoodLabels1Property.Value = value;
            }
        }
        
        public virtual string FoodName2
        {
            get
            {
                return this.FoodName2Property.Value;
            }
            set
            {
                this.FoodName2Property.Value = value;
            }
        }
        
        public virtual string HotelLabels2
        {
            get
            {
                return this.HotelLabels2Property.Value;
            }
            set
            {
                this.HotelLabels2Property.Value = value;
            }
        }
        
        public virtual int FoodId1
        {
            get
            {
                return this.FoodId1Property.Value;
            }
            set
            {
                this.FoodId1Property.Value = value;
            }
        }
        
        /// <summary>
        /// Holds a reference to the texture; this class neither creates nor destroys it, and the
        /// reference is lost when Bind runs again.
        /// </summary>
        public virtual UnityEngine.Texture2D FoodPicture2
        {
            get
            {
                return this.FoodPicture2Property.Value;
            }
            set
            {
                this.FoodPicture2Property.Value = value;
            }
        }
        
        public virtual string PlayTimeStr
        {
            get
            {
                return this.PlayTimeStrProperty.Value;
            }
            set
            {
                this.PlayTimeStrProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D FoodPicture1
        {
            get
            {
                return this.FoodPicture1Property.Value;
            }
            set
            {
                this.FoodPicture1Property.Value = value;
            }
        }
        
        public virtual string FoodCommentSum1
        {
            get
            {
                return this.FoodCommentSum1Property.Value;
            }
            set
            {
                this.FoodCommentSum1Property.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D HotelPicture1
        {
            get
            {
                return this.HotelPicture1Property.Value;
            }
            set
            {
                this.HotelPicture1Property.Value = value;
            }
        }
        
        /// <summary>
        /// Second food id, paired with FoodName2, FoodPay2, FoodLabels2, FoodCommentSum2 and
        /// FoodPicture2.
        /// </summary>
        public virtual int FoodId2
        {
            get
            {
                return this.FoodId2Property.Value;
            }
            set
            {
                this.FoodId2Property.Value = value;
            }
        }
        
        public virtual string ScenicInformationStr
        {
            get
            {
                return this.ScenicInformationStrProperty.Value;
            }
            set
            {
                this.ScenicInformationStrProperty.Value = value;
            }
        }
        
        public virtual string FoodCommentSum2
        {
            get
            {
                return this.FoodCommentSum2Property.Value;
            }
            set
            {
                this.FoodCommentSum2Property.Value = value;
            }
        }
        
        public virtual string FoodPay1
        {
            get
            {
                return this.FoodPay1Property.Value;
            }
            set
            {
                this.FoodPay1Property.Value = value;
            }
        }
        
        public virtual string PlayDayStr
        {
            get
            {
                return this.PlayDayStrProperty.Value;
            }
            set
            {
                this.PlayDayStrProperty.Value = value;
            }
        }
        
        public virtual string FoodName1
        {
            get
            {
                return this.FoodName1Property.Value;
            }
            set
            {
                this.FoodName1Property.Value = value;
            }
        }
        
        public virtual string PersonalPayStr
        {
            get
            {
                return this.PersonalPayStrProperty.Value;
            }
            set
            {
                this.PersonalPayStrProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D HotelPicture2
        {
            get
            {
                return this.HotelPicture2Property.Value;
            }
            set
            {
                this.HotelPicture2Property.Value = value;
            }
        }
        
        public virtual string HotelLabels1
        {
            get
            {
                return this.HotelLabels1Property.Value;
            }
            set
            {
                this.HotelLabels1Property.Value = value;
            }
        }
        
        public virtual string HotelCommentSum2
        {
            get
            {
                return this.HotelCommentSum2Property.Value;
            }
            set
            {
                this.HotelCommentSum2Property.Value = value;
            }
        }
        
        public virtual string FoodPay2
        {
            get
            {
                return this.FoodPay2Property.Value;
            }
            set
            {
                this.FoodPay2Property.Value = value;
            }
        }
        
        public virtual string HotelCommentSum1
        {
            get
            {
                return this.HotelCommentSum1Property.Value;
            }
            set
            {
                this.HotelCommentSum1Property.Value = value;
            }
        }
        
        /// <summary>
        /// First hotel id, paired with the other members numbered 1 for hotels; it is the last
        /// scalar that Read and Write handle.
        /// </summary>
        public virtual int HotelId1
        {
            get
            {
                return this.HotelId1Property.Value;
            }
            set
            {
                this.HotelId1Property.Value = value;
            }
        }
        
        public override void Bind()
        {
            // The base binds before any of this class's objects exist.
            base.Bind();
            // Every object here is written straight to its field rather than through the virtual
            // setters, so overriding a setter does not change what Bind creates.
            this._HotelName2Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelName2");
            this._HotelPay2Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelPay2");
            this._HotelPay1Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelPay1");
            this._HotelName1Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelName1");
            this._FoodLabels2Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodLabels2");
            this._HotelId2Property = new uFrame.MVVM.ViewModels.P<int>(this, "HotelId2");
            this._FoodLabels1Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodLabels1");
            this._FoodName2Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodName2");
            this._HotelLabels2Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelLabels2");
            this._FoodId1Property = new uFrame.MVVM.ViewModels.P<int>(this, "FoodId1");
            // Texture properties are created and named like the others, even though Read and Write
            // never use those names as keys.
            this._FoodPicture2Property = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "FoodPicture2");
            this._PlayTimeStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlayTimeStr");
            this._FoodPicture1Property = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "FoodPicture1");
            this._FoodCommentSum1Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodCommentSum1");
            this._HotelPicture1Property = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "HotelPicture1");
            this._FoodId2Property = new uFrame.MVVM.ViewModels.P<int>(this, "FoodId2");
            this._ScenicInformationStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ScenicInformationStr");
            this._FoodCommentSum2Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodCommentSum2");
            this._FoodPay1Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodPay1");
            this._PlayDayStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlayDayStr");
            this._FoodName1Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodName1");
            this._PersonalPayStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PersonalPayStr");
            this._HotelPicture2Property = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "HotelPicture2");
            this._HotelLabels1Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelLabels1");
            this._HotelCommentSum2Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelCommentSum2");
            this._FoodPay2Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodPay2");
            this._HotelCommentSum1Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelCommentSum1");
            this._HotelId1Property = new uFrame.MVVM.ViewModels.P<int>(this, "HotelId1");
            // Created last and named like the properties; a second Bind replaces it, and the
            // travel notes it held are no longer reachable from this model.
            this._TravelNoteItems = new uFrame.MVVM.ViewModels.ModelCollection<TravelNoteItemViewModel>(this, "TravelNoteItems");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Each value goes through its typed accessor, so Bind must have run before Read. The
            // keys and types match Write one for one, and changing only one side breaks saved
            // data.
            this.HotelName2 = stream.DeserializeString("HotelName2");
            this.HotelPay2 = stream.DeserializeString("HotelPay2");
            this.HotelPay1 = stream.DeserializeString("HotelPay1");
            this.HotelName1 = stream.DeserializeString("HotelName1");
            this.FoodLabels2 = stream.DeserializeString("FoodLabels2");
            this.HotelId2 = stream.DeserializeInt("HotelId2");
            this.FoodLabels1 = stream.DeserializeString("FoodLabels1");
            this.FoodName2 = stream.DeserializeString("FoodName2");
            this.HotelLabels2 = stream.DeserializeString("HotelLabels2");
            // FoodPicture2 sits between these two in field order but is not read; the stream holds
            // no picture data.
            this.FoodId1 = stream.DeserializeInt("FoodId1");
            this.PlayTimeStr = stream.DeserializeString("PlayTimeStr");
            this.FoodCommentSum1 = stream.DeserializeString("FoodCommentSum1");
            this.FoodId2 = stream.DeserializeInt("FoodId2");
            this.ScenicInformationStr = stream.DeserializeString("ScenicInformationStr");
            this.FoodCommentSum2 = stream.DeserializeString("FoodCommentSum2");
            this.FoodPay1 = stream.DeserializeString("FoodPay1");
            this.PlayDayStr = stream.DeserializeString("PlayDayStr");
            this.FoodName1 = stream.DeserializeString("FoodName1");
            this.PersonalPayStr = stream.DeserializeString("PersonalPayStr");
            this.HotelLabels1 = stream.DeserializeString("HotelLabels1");
            this.HotelCommentSum2 = stream.DeserializeString("HotelCommentSum2");
            this.FoodPay2 = stream.DeserializeString("FoodPay2");
            this.HotelCommentSum1 = stream.DeserializeString("HotelCommentSum1");
            // HotelId1 is the last scalar; HotelPicture2 and the other textures before it are
            // skipped, as in Write.
            this.HotelId1 = stream.DeserializeInt("HotelId1");
            // Travel notes are read only on a deep stream, mirroring Write; on a shallow stream
            // the collection keeps its current items untouched.
            if (stream.DeepSerialize)
            {
                // Clearing first makes the loaded notes replace the old ones; without it, reading
                // the same stream twice would hold every note twice.
                this.TravelNoteItems.Clear();
                // The notes come back as one array under the same key that Write's SerializeArray
                // uses.
                this.TravelNoteItems.AddRange(stream.DeserializeObjectArray<TravelNoteItemViewModel>("TravelNoteItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // Values are written in field order, with the four pictures left out; a value that was
            // never set is written as the property currently holds it.
            stream.SerializeString("HotelName2", this.HotelName2);
            stream.SerializeString("HotelPay2", this.HotelPay2);
            stream.SerializeString("HotelPay1", this.HotelPay1);
            stream.SerializeString("HotelName1", this.HotelName1);
            stream.SerializeString("FoodLabels2", this.FoodLabels2);
            stream.SerializeInt("HotelId2", this.HotelId2);
            stream.SerializeString("FoodLabels1", this.FoodLabels1);
            stream.SerializeString("FoodName2", this.FoodName2);
            stream.SerializeString("HotelLabels2", this.HotelLabels2);
            stream.SerializeInt("FoodId1", this.FoodId1);
            stream.SerializeString("PlayTimeStr", this.PlayTimeStr);
            stream.SerializeString("FoodCommentSum1", this.FoodCommentSum1);
            stream.SerializeInt("FoodId2", this.FoodId2);
            stream.SerializeString("ScenicInformationStr", this.ScenicInformationStr);
            stream.SerializeString("FoodCommentSum2", this.FoodCommentSum2);
            stream.SerializeString("FoodPay1", this.FoodPay1);
            stream.SerializeString("PlayDayStr", this.PlayDayStr);
            stream.SerializeString("FoodName1", this.FoodName1);
            stream.SerializeString("PersonalPayStr", this.PersonalPayStr);
            stream.SerializeString("HotelLabels1", this.HotelLabels1);
            stream.SerializeString("HotelCommentSum2", this.HotelCommentSum2);
            stream.SerializeString("FoodPay2", this.FoodPay2);
            stream.SerializeString("HotelCommentSum1", this.HotelCommentSum1);
            stream.SerializeInt("HotelId1", this.HotelId1);
            // The collection is written only when the stream asks for deep serialization, so a
            // shallow save keeps no travel notes.
            if (stream.DeepSerialize)
            {
                // The whole collection goes under the single key TravelNoteItems, the key Read
                // expects.
                stream.SerializeArray("TravelNoteItems", this.TravelNoteItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            // No commands are added here, so only the base's entries, if any, are listed.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The scalar entries all pass four false flags; they read the fields when this runs,
            // so this needs Bind to have run first.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelName2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelPay2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelPay1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelName1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodLabels2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelId2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodLabels1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodName2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelLabels2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodId1Property, false, false, false, false));
            // The picture properties are listed for binding even though they are not saved.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodPicture2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlayTimeStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodPicture1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodCommentSum1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelPicture1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodId2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ScenicInformationStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodCommentSum2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodPay1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlayDayStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodName1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PersonalPayStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelPicture2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelLabels1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelCommentSum2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodPay2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelCommentSum1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelId1Property, false, false, false, false));
            // The collection entry passes true for its first two flags, unlike every scalar entry,
            // and it is the last entry added.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TravelNoteItems, true, true, false, false));
        }
    }
}
