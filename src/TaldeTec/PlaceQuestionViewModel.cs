/*
 * Holds the reactive state of one placed question: int, string and bool values such as route,
 * explore and question ids, question text, tips and dialog fields, plus six nested
 * AnswerItemViewModel options (two named Type1, four named Type2). Every value lives in a P<T>
 * object that Bind creates, and the plain accessors read and write through it, so Bind must run
 * before the accessors, Read, Write or FillProperties. Read and Write move the same keyed values
 * to and from a serializer stream, and carry the options only on a deep stream.
 * PlaceQuestionViewModel is the concrete type.
 */
namespace TaldeTec
{
    /// <summary>
    /// Each property appears twice: as a P&lt;T&gt; object, which bindings and FillProperties use,
    /// and as a plain typed accessor over that object's Value. Both are virtual, so a subclass can
    /// replace either one.
    /// </summary>
    public class PlaceQuestionViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Every backing field stays null until Bind assigns it. Until then, any plain accessor
        /// throws NullReferenceException at its `.Value` access.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _FigureIdsProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsCompleteProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _RouteIdProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _QuestionProcessProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _IsAnsweringProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _QuestionIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _QuestionProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _DialogProcessProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _TipProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _EndTipProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _AnswserTypeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _DialogShowProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _RighAnswerProperty;
        
        /// <summary>
        /// The option fields hold child view models rather than plain values. Nothing in this class
        /// creates an AnswerItemViewModel, so their contents come from callers or from Read on a
        /// deep stream.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<AnswerItemViewModel> _OptionAType1Property;
        
        private uFrame.MVVM.ViewModels.P<AnswerItemViewModel> _OptionBType1Property;
        
        private uFrame.MVVM.ViewModels.P<AnswerItemViewModel> _OptionAType2Property;
        
        private uFrame.MVVM.ViewModels.P<AnswerItemViewModel> _OptionBType2Property;
        
        private uFrame.MVVM.ViewModels.P<AnswerItemViewModel> _OptionCType2Property;
        
        private uFrame.MVVM.ViewModels.P<AnswerItemViewModel> _OptionDType2Property;
        
        /// <summary>
        /// Only forwards the aggregator. No property object is created in this constructor; they
        /// all come from Bind.
        /// </summary>
        public PlaceQuestionViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Exposes the property object itself, which is what bindings subscribe to and what
        /// FillProperties registers.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> FigureIdsProperty
        {
            get
            {
                return this._FigureIdsProperty;
            }
            // Assigning a new object swaps what the plain FigureIds accessor reads and writes.
            // Anything already subscribed to the old object stays attached to that old object and
            // does not see values written afterwards.
            set
            {
                this._FigureIdsProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsCompleteProperty
        {
            get
            {
                return this._IsCompleteProperty;
            }
            set
            {
                this._IsCompleteProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> RouteIdProperty
        {
            get
            {
                return this._RouteIdProperty;
            }
            set
            {
                this._RouteIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ExploreIdProperty
        {
            get
            {
                return this._ExploreIdProperty;
            }
            set
            {
                this._ExploreIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> QuestionProcessProperty
        {
            get
            {
                return this._QuestionProcessProperty;
            }
            set
            {
                this._QuestionProcessProperty = value;
            }
        }
        
        /// <summary>
        /// IsAnswering is held as an int, not a bool, and goes through SerializeInt and
        /// DeserializeInt, so any int value survives a save and load unchanged.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> IsAnsweringProperty
        {
            get
            {
                return this._IsAnsweringProperty;
            }
            set
            {
                this._IsAnsweringProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> QuestionIdProperty
        {
            get
            {
                return this._QuestionIdProperty;
            }
            set
            {
                this._QuestionIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> QuestionProperty
        {
            get
            {
                return this._QuestionProperty;
            }
            set
            {
                this._QuestionProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> DialogProcessProperty
        {
            get
            {
                return this._DialogProcessProperty;
            }
            set
            {
                this._DialogProcessProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TipProperty
        {
            get
            {
                return this._TipProperty;
            }
            set
            {
                this._TipProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> EndTipProperty
        {
            get
            {
                return this._EndTipProperty;
            }
            set
            {
                this._EndTipProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> AnswserTypeProperty
        {
            get
            {
                return this._AnswserTypeProperty;
            }
            set
            {
                this._AnswserTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> DialogShowProperty
        {
            get
            {
                return this._DialogShowProperty;
            }
            set
            {
                this._DialogShowProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> RighAnswerProperty
        {
            get
            {
                return this._RighAnswerProperty;
            }
            set
            {
                this._RighAnswerProperty = value;
            }
        }
        
        /// <summary>
        /// First of the two Type1 option holders. FillProperties registers it with its first flag
        /// set, unlike the fourteen value properties.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<AnswerItemViewModel> OptionAType1Property
        {
            get
            {
                return this._OptionAType1Property;
            }
            set
            {
                this._OptionAType1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<AnswerItemViewModel> OptionBType1Property
        {
            get
            {
                return this._OptionBType1Property;
            }
            set
            {
                this._OptionBType1Property = value;
            }
        }
        
        /// <summary>
        /// First of the four Type2 option holders. It follows the same pattern as the Type1 pair,
        /// and nothing here ties either group to AnswserType.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<AnswerItemViewModel> OptionAType2Property
        {
            get
            {
                return this._OptionAType2Property;
            }
            set
            {
                this._OptionAType2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<AnswerItemViewModel> OptionBType2Property
        {
            get
            {
                return this._OptionBType2Property;
            }
            set
            {
                this._OptionBType2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<AnswerItemViewModel> OptionCType2Property
        {
            get
            {
                return this._OptionCType2Property;
            }
            set
            {
                this._OptionCType2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<AnswerItemViewModel> OptionDType2Property
        {
            get
            {
                return this._OptionDType2Property;
            }
            set
            {
                this._OptionDType2Property = value;
            }
        }
        
        /// <summary>
        /// Plain accessor over `FigureIdsProperty.Value`. Every value accessor below uses the same
        /// pattern, so writes land in the very object that bindings observe, and Read's assignments
        /// reach bound views the same way.
        /// </summary>
        public virtual string FigureIds
        {
            get
            {
                return this.FigureIdsProperty.Value;
            }
            set
            {
                this.FigureIdsProperty.Value = value;
            }
        }
        
        /// <summary>
        /// IsComplete is the only bool value. It is the one field saved and loaded with the bool
        /// serializer calls.
        /// </summary>
        public virtual bool IsComplete
        {
            get
            {
                return this.IsCompleteProperty.Value;
            }
            set
            {
                this.IsCompleteProperty.Value = value;
            }
        }
        
        public virtual int RouteId
        {
            get
            {
                return this.RouteIdProperty.Value;
            }
            set
            {
                this.RouteIdProperty.Value = value;
            }
        }
        
        public virtual int ExploreId
        {
            get
            {
                return this.ExploreIdProperty.Value;
            }
            set
            {
                this.ExploreIdProperty.Value = value;
            }
        }
        
        public virtual int QuestionProcess
        {
            get
            {
                return this.QuestionProcessProperty.Value;
            }
            set
            {
                this.QuestionProcessProperty.Value = value;
            }
        }
        
        public virtual int IsAnswering
        {
            get
            {
                return this.IsAnsweringProperty.Value;
            }
            set
            {
                this.IsAnsweringProperty.Value = value;
            }
        }
        
        public virtual int QuestionId
        {
            get
            {
                return this.QuestionIdProperty.Value;
            }
            set
            {
                this.QuestionIdProperty.Value = value;
            }
        }
        
        public virtual string Question
        {
            get
            {
                return this.QuestionProperty.Value;
            }
            set
            {
                this.QuestionProperty.Value = value;
            }
        }
        
        public virtual int DialogProcess
        {
            get
            {
                return this.DialogProcessProperty.Value;
            }
            set
            {
                this.DialogProcessProperty.Value = value;
            }
        }
        
        public virtual string Tip
        {
            get
            {
                return this.TipProperty.Value;
            }
            set
            {
                this.TipProperty.Value = value;
            }
        }
        
        public virtual string EndTip
        {
            get
            {
                return this.EndTipProperty.Value;
            }
            set
            {
                this.EndTipProperty.Value = value;
            }
        }
        
        public virtual int AnswserType
        {
            get
            {
                return this.AnswserTypeProperty.Value;
            }
            set
            {
                this.AnswserTypeProperty.Value = value;
            }
        }
        
        public virtual string DialogShow
        {
            get
            {
                return this.DialogShowProperty.Value;
            }
            set
            {
                this.DialogShowProperty.Value = value;
            }
        }
        
        /// <summary>
        /// RighAnswer is stored as a bare int. This class never relates it to the option properties
        /// and never checks its range.
        /// </summary>
        public virtual int RighAnswer
        {
            get
            {
                return this.RighAnswerProperty.Value;
            }
            set
            {
                this.RighAnswerProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Setting this replaces the child view model stored inside OptionAType1Property, not the
        /// property object, so bindings on that property stay attached. The other five option
        /// accessors behave the same way.
        /// </summary>
        public virtual AnswerItemViewModel OptionAType1
        {
            get
            {
                return this.OptionAType1Property.Value;
            }
            set
            {
                this.OptionAType1Property.Value = value;
            }
        }
        
        public virtual AnswerItemViewModel OptionBType1
        {
            get
            {
                return this.OptionBType1Property.Value;
            }
            set
            {
                this.OptionBType1Property.Value = value;
            }
        }
        
        public virtual AnswerItemViewModel OptionAType2
        {
            get
            {
                return this.OptionAType2Property.Value;
            }
            set
            {
                this.OptionAType2Property.Value = value;
            }
        }
        
        public virtual AnswerItemViewModel OptionBType2
        {
            get
            {
                return this.OptionBType2Property.Value;
            }
            set
            {
                this.OptionBType2Property.Value = value;
            }
        }
        
        public virtual AnswerItemViewModel OptionCType2
        {
            get
            {
                return this.OptionCType2Property.Value;
            }
            set
            {
                this.OptionCType2Property.Value = value;
            }
        }
        
        public virtual AnswerItemViewModel OptionDType2
        {
            get
            {
                return this.OptionDType2Property.Value;
            }
            set
            {
                this.OptionDType2Property.Value = value;
            }
        }
        
        /// <summary>
        /// Creates a fresh P&lt;T&gt; for every property, with this model as owner and a literal
        /// name. Calling Bind again replaces every object: values held so far are no longer visible
        /// through the accessors, and earlier subscribers are left on the old objects.
        /// </summary>
        public override void Bind()
        {
            // `base.Bind` runs first, before any of this class's property objects exist.
            base.Bind();
            // Names are literal strings, so renaming an accessor does not rename its property
            // object; the string has to be changed by hand to stay in step.
            this._FigureIdsProperty = new uFrame.MVVM.ViewModels.P<string>(this, "FigureIds");
            this._IsCompleteProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsComplete");
            this._RouteIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RouteId");
            this._ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
            this._QuestionProcessProperty = new uFrame.MVVM.ViewModels.P<int>(this, "QuestionProcess");
            this._IsAnsweringProperty = new uFrame.MVVM.ViewModels.P<int>(this, "IsAnswering");
            this._QuestionIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "QuestionId");
            this._QuestionProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Question");
            this._DialogProcessProperty = new uFrame.MVVM.ViewModels.P<int>(this, "DialogProcess");
            this._TipProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Tip");
            this._EndTipProperty = new uFrame.MVVM.ViewModels.P<string>(this, "EndTip");
            this._AnswserTypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "AnswserType");
            this._DialogShowProperty = new uFrame.MVVM.ViewModels.P<string>(this, "DialogShow");
            this._RighAnswerProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RighAnswer");
            // Only the six holders are created here; no AnswerItemViewModel instance is built, so
            // the options have no child until one is assigned.
            this._OptionAType1Property = new uFrame.MVVM.ViewModels.P<AnswerItemViewModel>(this, "OptionAType1");
            this._OptionBType1Property = new uFrame.MVVM.ViewModels.P<AnswerItemViewModel>(this, "OptionBType1");
            this._OptionAType2Property = new uFrame.MVVM.ViewModels.P<AnswerItemViewModel>(this, "OptionAType2");
            this._OptionBType2Property = new uFrame.MVVM.ViewModels.P<AnswerItemViewModel>(this, "OptionBType2");
            this._OptionCType2Property = new uFrame.MVVM.ViewModels.P<AnswerItemViewModel>(this, "OptionCType2");
            this._OptionDType2Property = new uFrame.MVVM.ViewModels.P<AnswerItemViewModel>(this, "OptionDType2");
        }
        
        /// <summary>
        /// Restores state by key: base state first, then the fourteen value fields through their
        /// plain accessors, so each loaded value is set on the live property object. Bind must
        /// already have run, or the first accessor call throws NullReferenceException.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Keys are matched as literal text, and keys such as "AnswserType" and "RighAnswer"
            // must stay exactly as written. A key changed here without the same change in Write no
            // longer finds the value written earlier.
            this.FigureIds = stream.DeserializeString("FigureIds");
            this.IsComplete = stream.DeserializeBool("IsComplete");
            this.RouteId = stream.DeserializeInt("RouteId");
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.QuestionProcess = stream.DeserializeInt("QuestionProcess");
            this.IsAnswering = stream.DeserializeInt("IsAnswering");
            this.QuestionId = stream.DeserializeInt("QuestionId");
            this.Question = stream.DeserializeString("Question");
            this.DialogProcess = stream.DeserializeInt("DialogProcess");
            this.Tip = stream.DeserializeString("Tip");
            this.EndTip = stream.DeserializeString("EndTip");
            this.AnswserType = stream.DeserializeInt("AnswserType");
            this.DialogShow = stream.DeserializeString("DialogShow");
            this.RighAnswer = stream.DeserializeInt("RighAnswer");
            // Options are read only from a deep stream. On a shallow stream each option keeps the
            // child it already held, so a shallow Read does not clear them.
            if (stream.DeepSerialize)
            {
                this.OptionAType1 = stream.DeserializeObject<AnswerItemViewModel>("OptionAType1");
            }
            if (stream.DeepSerialize)
            {
                this.OptionBType1 = stream.DeserializeObject<AnswerItemViewModel>("OptionBType1");
            }
            if (stream.DeepSerialize)
            {
                this.OptionAType2 = stream.DeserializeObject<AnswerItemViewModel>("OptionAType2");
            }
            if (stream.DeepSerialize)
            {
                this.OptionBType2 = stream.DeserializeObject<AnswerItemViewModel>("OptionBType2");
            }
            if (stream.DeepSerialize)
            {
                this.OptionCType2 = stream.DeserializeObject<AnswerItemViewModel>("OptionCType2");
            }
            if (stream.DeepSerialize)
            {
                this.OptionDType2 = stream.DeserializeObject<AnswerItemViewModel>("OptionDType2");
            }
        }
        
        /// <summary>
        /// Writes the keys Read expects, with base state first. Like Read, it needs Bind to have
        /// run, because each value is fetched through the plain accessors.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // The fourteen value fields are written on every call, with no field skipped for
            // holding an empty string, zero or false.
            stream.SerializeString("FigureIds", this.FigureIds);
            stream.SerializeBool("IsComplete", this.IsComplete);
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeInt("QuestionProcess", this.QuestionProcess);
            stream.SerializeInt("IsAnswering", this.IsAnswering);
            stream.SerializeInt("QuestionId", this.QuestionId);
            stream.SerializeString("Question", this.Question);
            stream.SerializeInt("DialogProcess", this.DialogProcess);
            stream.SerializeString("Tip", this.Tip);
            stream.SerializeString("EndTip", this.EndTip);
            stream.SerializeInt("AnswserType", this.AnswserType);
            stream.SerializeString("DialogShow", this.DialogShow);
            stream.SerializeInt("RighAnswer", this.RighAnswer);
            // A shallow Write leaves out the option entries. Each of the six checks reads the same
            // DeepSerialize flag, so the options are written or skipped as a group.
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("OptionAType1", this.OptionAType1);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("OptionBType1", this.OptionBType1);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("OptionAType2", this.OptionAType2);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("OptionBType2", this.OptionBType2);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("OptionCType2", this.OptionCType2);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("OptionDType2", this.OptionDType2);
            }
        }
        
        /// <summary>
        /// Adds no commands of its own, so the list holds only what the base contributes.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers twenty property objects, the fourteen value properties first and then the six
        /// options, using the reference held in each field at call time. If called before Bind, it
        /// would add entries whose property is null, and a later Bind would not update them.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Value properties pass all four flags as false.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FigureIdsProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsCompleteProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RouteIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ExploreIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QuestionProcessProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsAnsweringProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QuestionIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QuestionProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._DialogProcessProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TipProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._EndTipProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AnswserTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._DialogShowProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RighAnswerProperty, false, false, false, false));
            // Option properties differ only in the first flag, set true here, which sets the six
            // AnswerItemViewModel holders apart from the plain values above.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OptionAType1Property, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OptionBType1Property, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OptionAType2Property, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OptionBType2Property, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OptionCType2Property, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OptionDType2Property, true, false, false, false));
        }
    }
    
    /// <summary>
    /// Concrete type; it overrides nothing, so it behaves exactly like PlaceQuestionViewModelBase
    /// and is the place for overrides of the virtual members.
    /// </summary>
    public class PlaceQuestionViewModel : PlaceQuestionViewModelBase
    {
        
        /// <summary>
        /// Passes the aggregator straight to the base constructor.
        /// </summary>
        public PlaceQuestionViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
