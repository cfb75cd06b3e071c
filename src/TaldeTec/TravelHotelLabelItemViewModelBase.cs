/*
 * Holds the bindable state of a hotel label item: four strings, an integer id and a picture, each
 * in a P<T> observable property, plus a Click signal carrying ClickCommand. Bind builds the signal
 * and all six wrappers, and the plain accessors and ExecuteClick go through them, so Bind has to
 * come first. ExecuteClick publishes a fresh ClickCommand on the signal, and FillCommands exposes
 * that signal as the command named "Click". Read and Write persist the strings and the id under
 * fixed keys but not the picture.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel.Serialization;
    
    
    /// <summary>
    /// Members are virtual so a subclass such as TravelHotelLabelItemViewModel can override any
    /// accessor or ExecuteClick.
    /// </summary>
    public class TravelHotelLabelItemViewModelBase : ViewModel
    {
        
        private P<string> _SumProperty;
        
        private P<string> _HotelLabelProperty;
        
        private P<string> _PersonalPayProperty;
        
        private P<UnityEngine.Texture2D> _HotelPictureProperty;
        
        private P<string> _HotelNameProperty;
        
        private P<int> _HotelIdProperty;
        
        /// <summary>
        /// Null until Bind calls the Click setter; unlike the P&lt;T&gt; fields, it is assigned
        /// through its virtual property, so an override of Click does see that assignment.
        /// </summary>
        private Signal<ClickCommand> _Click;
        
        public TravelHotelLabelItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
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
        
        public virtual P<string> HotelLabelProperty
        {
            get
            {
                return this._HotelLabelProperty;
            }
            set
            {
                this._HotelLabelProperty = value;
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
        
        public virtual P<UnityEngine.Texture2D> HotelPictureProperty
        {
            get
            {
                return this._HotelPictureProperty;
            }
            set
            {
                this._HotelPictureProperty = value;
            }
        }
        
        public virtual P<string> HotelNameProperty
        {
            get
            {
                return this._HotelNameProperty;
            }
            set
            {
                this._HotelNameProperty = value;
            }
        }
        
        public virtual P<int> HotelIdProperty
        {
            get
            {
                return this._HotelIdProperty;
            }
            set
            {
                this._HotelIdProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes SumProperty.Value; in this class the wrapper is null before Bind, so
        /// this throws NullReferenceException. HotelLabel, PersonalPay, HotelPicture, HotelName and
        /// HotelId below follow the same pattern.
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
        
        public virtual string HotelLabel
        {
            get
            {
                return this.HotelLabelProperty.Value;
            }
            set
            {
                this.HotelLabelProperty.Value = value;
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
        
        public virtual UnityEngine.Texture2D HotelPicture
        {
            get
            {
                return this.HotelPictureProperty.Value;
            }
            set
            {
                this.HotelPictureProperty.Value = value;
            }
        }
        
        public virtual string HotelName
        {
            get
            {
                return this.HotelNameProperty.Value;
            }
            set
            {
                this.HotelNameProperty.Value = value;
            }
        }
        
        public virtual int HotelId
        {
            get
            {
                return this.HotelIdProperty.Value;
            }
            set
            {
                this.HotelIdProperty.Value = value;
            }
        }
        
        public virtual Signal<ClickCommand> Click
        {
            get
            {
                return this._Click;
            }
            set
            {
                this._Click = value;
            }
        }
        
        /// <summary>
        /// The signal is created before the wrappers, all after base.Bind; each wrapper's name
        /// string equals its accessor name and, except for HotelPicture, its serialization key.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.Click = new Signal<ClickCommand>(this);
            this._SumProperty = new P<string>(this, "Sum");
            this._HotelLabelProperty = new P<string>(this, "HotelLabel");
            this._PersonalPayProperty = new P<string>(this, "PersonalPay");
            this._HotelPictureProperty = new P<UnityEngine.Texture2D>(this, "HotelPicture");
            this._HotelNameProperty = new P<string>(this, "HotelName");
            this._HotelIdProperty = new P<int>(this, "HotelId");
        }
        
        /// <summary>
        /// Each call sends a new ClickCommand instance through Click.OnNext, so two clicks give two
        /// separate command objects; Click must already exist from Bind.
        /// </summary>
        public virtual void ExecuteClick()
        {
            this.Click.OnNext(new ClickCommand());
        }
        
        /// <summary>
        /// Restores four strings and the id under the same keys Write uses; HotelPicture is not
        /// read and keeps its current value. The assignments go through the wrappers, so Bind must
        /// precede Read.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Sum = stream.DeserializeString("Sum");
            this.HotelLabel = stream.DeserializeString("HotelLabel");
            this.PersonalPay = stream.DeserializeString("PersonalPay");
            this.HotelName = stream.DeserializeString("HotelName");
            this.HotelId = stream.DeserializeInt("HotelId");
        }
        
        /// <summary>
        /// Saves the base state first, then Sum, HotelLabel, PersonalPay, HotelName and HotelId;
        /// the texture is left out of the stream.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Sum", this.Sum);
            stream.SerializeString("HotelLabel", this.HotelLabel);
            stream.SerializeString("PersonalPay", this.PersonalPay);
            stream.SerializeString("HotelName", this.HotelName);
            stream.SerializeInt("HotelId", this.HotelId);
        }
        
        /// <summary>
        /// Registers the signal under the name "Click" with void as its parameter type, matching
        /// ExecuteClick, which takes no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Click", this.Click)
                    {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Lists all six wrappers, the picture included, each with four false flags; the private
        /// fields are read directly, so before Bind they would still be null.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_SumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HotelLabelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PersonalPayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HotelPictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HotelNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HotelIdProperty, false, false, false, false));
        }
    }
}
