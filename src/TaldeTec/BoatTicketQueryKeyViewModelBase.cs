/*
 * Holds the two strings of a boat ticket query, FlightNumber and Name, as observable properties.
 * Bind creates both P<string> objects, and the plain accessors go through them. Read and Write
 * persist both values under keys equal to the property names. FillProperties exposes the two
 * properties to uFrame, and FillCommands adds nothing.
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
    
    public class BoatTicketQueryKeyViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing field for FlightNumber. It is null until Bind assigns it or the
        /// FlightNumberProperty setter replaces it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _FlightNumberProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        public BoatTicketQueryKeyViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FlightNumberProperty
        {
            get
            {
                return this._FlightNumberProperty;
            }
            set
            {
                this._FlightNumberProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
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
        
        /// <summary>
        /// Reading or writing FlightNumber or Name dereferences its P&lt;string&gt;, so it throws
        /// NullReferenceException while that field is null.
        /// </summary>
        public virtual string FlightNumber
        {
            get
            {
                return this.FlightNumberProperty.Value;
            }
            set
            {
                this.FlightNumberProperty.Value = value;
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
        
        /// <summary>
        /// Creates the properties after base.Bind, assigning the fields directly rather than
        /// through the virtual setters.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._FlightNumberProperty = new uFrame.MVVM.ViewModels.P<string>(this, "FlightNumber");
            this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
        }
        
        /// <summary>
        /// Assigns through the value setters, so Bind must have run first. Both keys match those
        /// written by Write.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.FlightNumber = stream.DeserializeString("FlightNumber");
            this.Name = stream.DeserializeString("Name");
        }
        
        /// <summary>
        /// Writes FlightNumber then Name, the same order Read uses.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("FlightNumber", this.FlightNumber);
            stream.SerializeString("Name", this.Name);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Adds both backing fields as they are when called, so before Bind the entries would be
        /// null.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FlightNumberProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
        }
    }
}
