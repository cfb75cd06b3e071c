/*
 * Carries the details of one route: a like flag, a play time, an introduction and a name as
 * strings, a route id, and a list of PlaceThemeItemViewModel children. It also has a Refresh
 * command. Bind creates the holders behind all of these, and the plain accessors, Read, Write and
 * ExecuteRefresh dereference those holders, so Bind has to come first. Read and Write handle the
 * five scalar values by key on every call. The child list is only cleared and refilled, or
 * written, when the stream's DeepSerialize is set. FillProperties reports the six holders in field
 * order, and FillCommands reports the single Refresh command.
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
    public class ThemeGuiViewModelBase : ViewModel
    {
        private P<bool> _IsLikeProperty;        
        private P<string> _PlayTimeProperty;        
        private P<int> _RouteIdProperty;        
        private P<string> _IntroductionProperty;        
        private P<string> _NameProperty;        
        private ModelCollection<PlaceThemeItemViewModel> _PlaceThemeItems;        
        private Signal<RefreshCommand> _Refresh;
        
        public ThemeGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<bool> IsLikeProperty
        {
            get { return _IsLikeProperty; }
            set { _IsLikeProperty =  value;}
        }
        
        public virtual P<string> PlayTimeProperty
        {
            get { return _PlayTimeProperty; }
            set { _PlayTimeProperty =  value;}
        }
        
        public virtual P<int> RouteIdProperty
        {
            get { return _RouteIdProperty; }
            set { _RouteIdProperty =  value;}
        }
        
        public virtual P<string> IntroductionProperty
        {
            get { return _IntroductionProperty; }
            set { _IntroductionProperty =  value;}
        }
        
        public virtual P<string> NameProperty
        {
            get { return _NameProperty; }
            set { _NameProperty =  value;}
        }
        
        /// <summary>
        /// This and the four accessors after it read and write the Value of the matching holder, so
        /// each throws a NullReferenceException before Bind.
        /// </summary>
        public virtual bool IsLike
        {
            get { return IsLikeProperty.Value; }
            set { IsLikeProperty.Value = value; }
        }
        
        public virtual string PlayTime
        {
            get { return PlayTimeProperty.Value; }
            set { PlayTimeProperty.Value = value; }
        }
        
        public virtual int RouteId
        {
            get { return RouteIdProperty.Value; }
            set { RouteIdProperty.Value = value; }
        }
        
        public virtual string Introduction
        {
            get { return IntroductionProperty.Value; }
            set { IntroductionProperty.Value = value; }
        }
        
        public virtual string Name
        {
            get { return NameProperty.Value; }
            set { NameProperty.Value = value; }
        }
        
        public virtual ModelCollection<PlaceThemeItemViewModel> PlaceThemeItems
        {
            get { return _PlaceThemeItems; }
            set { _PlaceThemeItems =  value;}
        }
        
        public virtual Signal<RefreshCommand> Refresh
        {
            get { return _Refresh; }
            set { _Refresh =  value;}
        }
        
        public override void Bind()
        {
            base.Bind();
            // Refresh goes through its public setter while the holders below are assigned to their
            // fields directly. As written here the setter only stores the value, so both paths end
            // in the same field.
            Refresh = new Signal<RefreshCommand>(this);
            _IsLikeProperty = new P<bool>(this, "IsLike");
            _PlayTimeProperty = new P<string>(this, "PlayTime");
            _RouteIdProperty = new P<int>(this, "RouteId");
            _IntroductionProperty = new P<string>(this, "Introduction");
            _NameProperty = new P<string>(this, "Name");
            // The child list starts empty. It gains items through its own methods or through a
            // deep Read.
            _PlaceThemeItems = new ModelCollection<PlaceThemeItemViewModel>(this, "PlaceThemeItems");
        }
        
        /// <summary>
        /// Emits a new RefreshCommand with no data on the Refresh signal; this class itself does
        /// not react to it.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            Refresh.OnNext(new RefreshCommand() );
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Each key here must match the one used in Write, for example "PlayTime" on both
            // sides. PlayTime is read as a string, not as a number.
            IsLike = stream.DeserializeBool("IsLike");
            PlayTime = stream.DeserializeString("PlayTime");
            RouteId = stream.DeserializeInt("RouteId");
            Introduction = stream.DeserializeString("Introduction");
            Name = stream.DeserializeString("Name");
            // A shallow read restores only the five scalar values and leaves the current children
            // as they are.
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange makes the stream's array the whole new list. With four
                // children present and one in the stream, one remains.
                PlaceThemeItems.Clear();
                PlaceThemeItems.AddRange(stream.DeserializeObjectArray<PlaceThemeItemViewModel>("PlaceThemeItems"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsLike", IsLike);
            stream.SerializeString("PlayTime", PlayTime);
            stream.SerializeInt("RouteId", RouteId);
            stream.SerializeString("Introduction", Introduction);
            stream.SerializeString("Name", Name);
            // The children are written only on a deep write, so a shallow Write leaves no
            // PlaceThemeItems entry in the stream for a later Read.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("PlaceThemeItems", PlaceThemeItems);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Refresh is listed with void as its parameter type, matching the argument-free
            // ExecuteRefresh.
            list.Add(new ViewModelCommandInfo("Refresh", Refresh){ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsLikeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IntroductionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlaceThemeItems, true, true, false, false));
        }
    }
}
