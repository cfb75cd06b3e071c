/*
 * Holds a route id, a list of PlaceThemeItemViewModel children and a Refresh command for a uFrame
 * MVVM view to bind to. Bind must run first. It creates the holders behind the properties and the
 * command, so until then the plain accessors, Read, Write and ExecuteRefresh dereference null
 * fields. Read and Write pair up by key name. The child list is only carried when the stream asks
 * for deep serialization.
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
    public class AllPlaceThemeGuiViewModelBase : ViewModel
    {
        private P<int> _RouteIdProperty;        
        private ModelCollection<PlaceThemeItemViewModel> _PlaceThemeItems;        
        private Signal<RefreshCommand> _Refresh;
        
        public AllPlaceThemeGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> RouteIdProperty
        {
            get { return _RouteIdProperty; }
            set { _RouteIdProperty =  value;}
        }
        
        /// <summary>
        /// Reads and writes the Value of the holder in _RouteIdProperty, so using it before Bind
        /// throws a NullReferenceException.
        /// </summary>
        public virtual int RouteId
        {
            get { return RouteIdProperty.Value; }
            set { RouteIdProperty.Value = value; }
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
            // The command object is created here and not in the constructor, so ExecuteRefresh and
            // FillCommands depend on Bind having run.
            Refresh = new Signal<RefreshCommand>(this);
            _RouteIdProperty = new P<int>(this, "RouteId");
            _PlaceThemeItems = new ModelCollection<PlaceThemeItemViewModel>(this, "PlaceThemeItems");
        }
        
        /// <summary>
        /// Pushes a new RefreshCommand, which carries no data, through the Refresh signal.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            Refresh.OnNext(new RefreshCommand() );
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            RouteId = stream.DeserializeInt("RouteId");
            // Without deep serialization the current child list is left as it is, and only the
            // route id is restored.
            if (stream.DeepSerialize)
            {
                // Clearing first makes Read replace the children instead of appending to them. For
                // example, three items on the model and two in the stream leave two, not five.
                PlaceThemeItems.Clear();
                PlaceThemeItems.AddRange(stream.DeserializeObjectArray<PlaceThemeItemViewModel>("PlaceThemeItems"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("RouteId", RouteId);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("PlaceThemeItems", PlaceThemeItems);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registers Refresh under the name "Refresh" with void as its parameter type, matching
            // the argument-free ExecuteRefresh.
            list.Add(new ViewModelCommandInfo("Refresh", Refresh){ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlaceThemeItems, true, true, false, false));
        }
    }
}
