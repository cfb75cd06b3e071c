/*
 * Pairs a route id with a list of ThemeAtlasItemViewModel children and a Refresh command for a
 * uFrame MVVM view. Every holder and the command are created in Bind, not in the constructor.
 * Before Bind, RouteId, Read, Write and ExecuteRefresh would therefore reach through null fields.
 * Read and Write exchange the route id under the key "RouteId" on every call. They handle the
 * child list only when the stream's DeepSerialize is set.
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
    public class ThemeAtlasGuiViewModelBase : ViewModel
    {
        private P<int> _RouteIdProperty;        
        private ModelCollection<ThemeAtlasItemViewModel> _ThemeAtlasItems;        
        private Signal<RefreshCommand> _Refresh;
        
        public ThemeAtlasGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> RouteIdProperty
        {
            get { return _RouteIdProperty; }
            set { _RouteIdProperty =  value;}
        }
        
        /// <summary>
        /// Unwraps _RouteIdProperty's Value, so it is usable only after Bind has assigned that
        /// field.
        /// </summary>
        public virtual int RouteId
        {
            get { return RouteIdProperty.Value; }
            set { RouteIdProperty.Value = value; }
        }
        
        public virtual ModelCollection<ThemeAtlasItemViewModel> ThemeAtlasItems
        {
            get { return _ThemeAtlasItems; }
            set { _ThemeAtlasItems =  value;}
        }
        
        public virtual Signal<RefreshCommand> Refresh
        {
            get { return _Refresh; }
            set { _Refresh =  value;}
        }
        
        public override void Bind()
        {
            base.Bind();
            // Refresh is assigned through its setter; the holders below go straight to their
            // fields. As written, both paths store into the private field.
            Refresh = new Signal<RefreshCommand>(this);
            _RouteIdProperty = new P<int>(this, "RouteId");
            _ThemeAtlasItems = new ModelCollection<ThemeAtlasItemViewModel>(this, "ThemeAtlasItems");
        }
        
        /// <summary>
        /// Emits a new, data-free RefreshCommand on the Refresh signal.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            Refresh.OnNext(new RefreshCommand() );
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            RouteId = stream.DeserializeInt("RouteId");
            // On a shallow read the children already in ThemeAtlasItems stay exactly as they were.
            if (stream.DeepSerialize)
            {
                // Clear before AddRange so the stream's array becomes the whole list. For example,
                // five current items and two in the stream leave two.
                ThemeAtlasItems.Clear();
                ThemeAtlasItems.AddRange(stream.DeserializeObjectArray<ThemeAtlasItemViewModel>("ThemeAtlasItems"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("RouteId", RouteId);
            // The children are written only on a deep write, matching the condition Read checks
            // before it reads them.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("ThemeAtlasItems", ThemeAtlasItems);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The command is listed with void as its parameter type because ExecuteRefresh takes
            // no argument.
            list.Add(new ViewModelCommandInfo("Refresh", Refresh){ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ThemeAtlasItems, true, true, false, false));
        }
    }
}
