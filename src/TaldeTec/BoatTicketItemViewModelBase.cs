/*
 * Holds one boat ticket row as seven observable properties: an integer Number and six strings for
 * time, boarding, price, the FightNumber code and the start and arrive values. Bind creates each
 * P<T> with a name, and the plain accessors read and write through those objects. Read and Write
 * persist all seven under those same names. FillProperties lists the seven properties for uFrame,
 * and FillCommands adds none, so the row exposes data only.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UniRx;
    
    public class BoatTicketItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing field for Number, the only int among the seven. It is null until Bind assigns it
        /// or the NumberProperty setter replaces it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _NumberProperty;
        
        /// <summary>
        /// Time is kept as a string, so this class does no date parsing or validation.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _TimeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _BoardingProperty;
        
        /// <summary>
        /// Price is a string too. Nothing here converts or formats it, so whatever text is assigned
        /// is stored and serialized unchanged.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _PriceProperty;
        
        /// <summary>
        /// FightNumber is the name used everywhere for this field, including the serialization key
        /// and the P&lt;string&gt; name. A rename must therefore touch Bind, Read and Write
        /// together.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _FightNumberProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _StartProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ArriveProperty;
        
        public BoatTicketItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> NumberProperty
        {
            get
            {
                return this._NumberProperty;
            }
            set
            {
                this._NumberProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TimeProperty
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
        
        public virtual uFrame.MVVM.ViewModels.P<string> BoardingProperty
        {
            get
            {
                return this._BoardingProperty;
            }
            set
            {
                this._BoardingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PriceProperty
        {
            get
            {
                return this._PriceProperty;
            }
            set
            {
                this._PriceProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FightNumberProperty
        {
            get
            {
                return this._FightNumberProperty;
            }
            set
            {
                this._FightNumberProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> StartProperty
        {
            get
            {
                return this._StartProperty;
            }
            set
            {
                this._StartProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ArriveProperty
        {
            get
            {
                return this._ArriveProperty;
            }
            set
            {
                this._ArriveProperty = value;
            }
        }
        
        /// <summary>
        /// The value accessors dereference the P&lt;T&gt; objects directly, so using any of them
        /// while its backing field is null throws NullReferenceException.
        /// </summary>
        public virtual int Number
        {
            get
            {
                return this.NumberProperty.Value;
            }
            set
            {
                this.NumberProperty.Value = value;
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
        
        public virtual string Boarding
        {
            get
            {
                return this.BoardingProperty.Value;
            }
            set
            {
                this.BoardingProperty.Value = value;
            }
        }
        
        public virtual string Price
        {
            get
            {
                return this.PriceProperty.Value;
            }
            set
            {
                this.PriceProperty.Value = value;
            }
        }
        
        public virtual string FightNumber
        {
            get
            {
                return this.FightNumberProperty.Value;
            }
            set
            {
                this.FightNumberProperty.Value = value;
            }
        }
        
        public virtual string Start
        {
            get
            {
                return this.StartProperty.Value;
            }
            set
            {
                this.StartProperty.Value = value;
            }
        }
        
        public virtual string Arrive
        {
            get
            {
                return this.ArriveProperty.Value;
            }
            set
            {
                this.ArriveProperty.Value = value;
            }
        }
        
        /// <summary>
        /// After base.Bind has run, every backing field is assigned directly rather than through
        /// the virtual ...Property setters. The names given here are the same strings that Read and
        /// Write use as keys.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._NumberProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Number");
            this._TimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Time");
            this._BoardingProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Boarding");
            this._PriceProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Price");
            this._FightNumberProperty = new uFrame.MVVM.ViewModels.P<string>(this, "FightNumber");
            this._StartProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Start");
            this._ArriveProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Arrive");
        }
        
        /// <summary>
        /// Assigns through the value setters, so Bind must already have created every property. For
        /// example, a stream written by Write with Number 3 and Price "20" restores Number as 3 and
        /// Price as the same string, key by key in the order Write used.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Number is the one field read with DeserializeInt. The other six use
            // DeserializeString, which matches the types in Write.
            this.Number = stream.DeserializeInt("Number");
            this.Time = stream.DeserializeString("Time");
            this.Boarding = stream.DeserializeString("Boarding");
            this.Price = stream.DeserializeString("Price");
            this.FightNumber = stream.DeserializeString("FightNumber");
            this.Start = stream.DeserializeString("Start");
            this.Arrive = stream.DeserializeString("Arrive");
        }
        
        /// <summary>
        /// Writes the seven values in the same order and under the same keys that Read expects.
        /// Adding a property means adding it here, in Read, in Bind and in FillProperties.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("Number", this.Number);
            stream.SerializeString("Time", this.Time);
            stream.SerializeString("Boarding", this.Boarding);
            stream.SerializeString("Price", this.Price);
            stream.SerializeString("FightNumber", this.FightNumber);
            stream.SerializeString("Start", this.Start);
            stream.SerializeString("Arrive", this.Arrive);
        }
        
        /// <summary>
        /// This view model declares no commands, so only the base list is filled.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Adds all seven backing fields in declaration order, passing false for each of the four
        /// flags. A field that is still null because Bind has not run would be added as null.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NumberProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoardingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PriceProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FightNumberProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._StartProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ArriveProperty, false, false, false, false));
        }
    }
}
