/*
 * uFrame view model holding one RouteName string property and one parameterless Refresh command.
 * Bind creates both objects, so it must run before RouteName, ExecuteRefresh, Read, Write or
 * FillProperties are used. Read and Write store RouteName under the key "RouteName", and
 * FillCommands and FillProperties list the same members for the framework.
 */
using System.Collections.Generic;

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;




namespace TaldeTec {
    public class RouteInfoViewModelBase : ViewModel {
        private P<string> _RouteNameProperty;
        
        private Signal<RefreshCommand> _Refresh;
        
        public RouteInfoViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Represents the property for RouteName
        /// </summary>
        public virtual P<string> RouteNameProperty {
            get {
                return _RouteNameProperty;
            }
            set {
                _RouteNameProperty = value;
            }
        }
        
        /// <summary>
        /// Both accessors go through RouteNameProperty.Value, so each throws NullReferenceException
        /// until Bind has set _RouteNameProperty.
        /// </summary>
        public virtual string RouteName {
            get {
                return RouteNameProperty.Value;
            }
            set {
                RouteNameProperty.Value = value;
            }
        }
        
        public virtual Signal<RefreshCommand> Refresh {
            get {
                return _Refresh;
            }
            set {
                _Refresh = value;
            }
        }
        
        /// <summary>
        /// Rerunning Bind swaps in a fresh signal and property, so references to the old ones stop
        /// tracking this model.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // commands
            this.Refresh = new Signal<RefreshCommand>(this);
            // data
            this._RouteNameProperty = new P<string>(this, "RouteName");
        }
        
        /// <summary>
        /// Emits a command with no Sender set.
        /// </summary>
        public virtual void ExecuteRefresh() {
            this.Refresh.OnNext(new RefreshCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // The key must match the one Write uses, or saved values will not load.
            this.RouteName = stream.DeserializeString("RouteName");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("RouteName", this.RouteName);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Refresh", this.Refresh) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._RouteNameProperty, false, false, false, false));
        }
    }
}
