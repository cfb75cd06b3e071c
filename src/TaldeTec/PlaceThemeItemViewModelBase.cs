/*
 * Describes one place entry: two textures, a flag, a numeric id and a display name, each kept in a
 * named holder that Bind creates, plus a ClickPlace command. The plain accessors unwrap those
 * holders, so each of them, Read, Write and ExecuteClickPlace all need Bind to have run.
 * Serialization covers only the flag, the id and the name. The two Texture2D values are never
 * written or read, so they must be assigned again after a view model is restored from a stream.
 * FillProperties lists all five holders in field order, and FillCommands lists the one command.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reactive.Linq;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Services;

// ReSharper disable once CheckNamespace
namespace TaldeTec  {
    public class PlaceThemeItemViewModelBase : ViewModel
    {
        private P<Texture2D> _PlaceIconProperty;        
        private P<Texture2D> _PlaceThemeIconProperty;        
        private P<bool> _IsGetProperty;        
        private P<int> _PlaceIdProperty;        
        private P<string> _PlaceNameProperty;        
        private Signal<ClickPlaceCommand> _ClickPlace;
        
        public PlaceThemeItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<Texture2D> PlaceIconProperty
        {
            get { return _PlaceIconProperty; }
            set { _PlaceIconProperty =  value;}
        }
        
        public virtual P<Texture2D> PlaceThemeIconProperty
        {
            get { return _PlaceThemeIconProperty; }
            set { _PlaceThemeIconProperty =  value;}
        }
        
        public virtual P<bool> IsGetProperty
        {
            get { return _IsGetProperty; }
            set { _IsGetProperty =  value;}
        }
        
        public virtual P<int> PlaceIdProperty
        {
            get { return _PlaceIdProperty; }
            set { _PlaceIdProperty =  value;}
        }
        
        public virtual P<string> PlaceNameProperty
        {
            get { return _PlaceNameProperty; }
            set { _PlaceNameProperty =  value;}
        }
        
        /// <summary>
        /// Like the other value accessors below, this reads and writes the holder's Value, so it
        /// throws a NullReferenceException if called before Bind.
        /// </summary>
        public virtual Texture2D PlaceIcon
        {
            get { return PlaceIconProperty.Value; }
            set { PlaceIconProperty.Value = value; }
        }
        
        public virtual Texture2D PlaceThemeIcon
        {
            get { return PlaceThemeIconProperty.Value; }
            set { PlaceThemeIconProperty.Value = value; }
        }
        
        public virtual bool IsGet
        {
            get { return IsGetProperty.Value; }
            set { IsGetProperty.Value = value; }
        }
        
        public virtual int PlaceId
        {
            get { return PlaceIdProperty.Value; }
            set { PlaceIdProperty.Value = value; }
        }
        
        public virtual string PlaceName
        {
            get { return PlaceNameProperty.Value; }
            set { PlaceNameProperty.Value = value; }
        }
        
        public virtual Signal<ClickPlaceCommand> ClickPlace
        {
            get { return _ClickPlace; }
            set { _ClickPlace =  value;}
        }
        
        public override void Bind()
        {
            base.Bind();
            // Each holder is a new object, so calling Bind again replaces the holders, and values
            // set through the old ones can no longer be reached through the accessors.
            ClickPlace = new Signal<ClickPlaceCommand>(this);
            _PlaceIconProperty = new P<Texture2D>(this, "PlaceIcon");
            _PlaceThemeIconProperty = new P<Texture2D>(this, "PlaceThemeIcon");
            _IsGetProperty = new P<bool>(this, "IsGet");
            _PlaceIdProperty = new P<int>(this, "PlaceId");
            _PlaceNameProperty = new P<string>(this, "PlaceName");
        }
        
        /// <summary>
        /// Sends a new, empty ClickPlaceCommand through ClickPlace; this method does nothing else
        /// with the click.
        /// </summary>
        public virtual void ExecuteClickPlace()
        {
            ClickPlace.OnNext(new ClickPlaceCommand() );
        }
        
        /// <summary>
        /// Reads IsGet, PlaceId and PlaceName under the same keys Write uses. PlaceIcon and
        /// PlaceThemeIcon keep whatever they held before the call.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            IsGet = stream.DeserializeBool("IsGet");
            PlaceId = stream.DeserializeInt("PlaceId");
            PlaceName = stream.DeserializeString("PlaceName");
        }
        
        /// <summary>
        /// Writes the bool, int and string under their property names. The textures are left out,
        /// so a round trip through Write and Read does not carry the icons.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsGet", IsGet);
            stream.SerializeInt("PlaceId", PlaceId);
            stream.SerializeString("PlaceName", PlaceName);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registers ClickPlace under its own name with void as the parameter type, since the
            // command carries no argument.
            list.Add(new ViewModelCommandInfo("ClickPlace", ClickPlace){ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._PlaceIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlaceThemeIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsGetProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlaceNameProperty, false, false, false, false));
        }
    }
}
