/*
 * uFrame view model for a route element, holding an IsRefreshView flag, a collection of
 * RouteItemViewModel children and three command signals. Bind must run before anything else, since
 * it creates the signal and property objects that every accessor, Execute method, Read, Write and
 * FillProperties dereference. Read and Write store IsRefreshView by name and handle RouteItems
 * only when the stream is in deep mode. FillCommands and FillProperties describe the same members
 * to the framework.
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
    public class RouteElementViewModelBase : ViewModel {
        private P<bool> _IsRefreshViewProperty;
        
        private ModelCollection<RouteItemViewModel> _RouteItems;
        
        private Signal<ResetMainRouteWhenLoginCommand> _ResetMainRouteWhenLogin;
        
        private Signal<RefrshRouteCommand> _RefrshRoute;
        
        private Signal<SetMainRouteCommand> _SetMainRoute;
        
        public RouteElementViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Represents the property for IsRefreshView
        /// </summary>
        public virtual P<bool> IsRefreshViewProperty {
            get {
                return _IsRefreshViewProperty;
            }
            set {
                _IsRefreshViewProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through IsRefreshViewProperty, so this throws NullReferenceException
        /// until Bind has created that property.
        /// </summary>
        public virtual bool IsRefreshView {
            get {
                return IsRefreshViewProperty.Value;
            }
            set {
                IsRefreshViewProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<RouteItemViewModel> RouteItems {
            get {
                return _RouteItems;
            }
            set {
                _RouteItems = value;
            }
        }
        
        public virtual Signal<ResetMainRouteWhenLoginCommand> ResetMainRouteWhenLogin {
            get {
                return _ResetMainRouteWhenLogin;
            }
            set {
                _ResetMainRouteWhenLogin = value;
            }
        }
        
        public virtual Signal<RefrshRouteCommand> RefrshRoute {
            get {
                return _RefrshRoute;
            }
            set {
                _RefrshRoute = value;
            }
        }
        
        public virtual Signal<SetMainRouteCommand> SetMainRoute {
            get {
                return _SetMainRoute;
            }
            set {
                _SetMainRoute = value;
            }
        }
        
        /// <summary>
        /// Calling Bind again replaces every signal and property with a new instance, so anything
        /// attached to the old objects no longer follows this model.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // commands
            this.ResetMainRouteWhenLogin = new Signal<ResetMainRouteWhenLoginCommand>(this);
            this.RefrshRoute = new Signal<RefrshRouteCommand>(this);
            this.SetMainRoute = new Signal<SetMainRouteCommand>(this);
            // data
            this._IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            // The private fields are assigned directly here, so an override of the virtual
            // property setters is not invoked for data, unlike the commands above, which go
            // through their setters.
            this._RouteItems = new ModelCollection<RouteItemViewModel>(this, "RouteItems");
        }
        
        public virtual void ExecuteResetMainRouteWhenLogin() {
            this.ResetMainRouteWhenLogin.OnNext(new ResetMainRouteWhenLoginCommand());
        }
        
        public virtual void ExecuteRefrshRoute() {
            this.RefrshRoute.OnNext(new RefrshRouteCommand());
        }
        
        /// <summary>
        /// Unlike the view helpers, these methods leave Sender unset on the command they emit.
        /// </summary>
        public virtual void ExecuteSetMainRoute(int argument) {
            this.SetMainRoute.OnNext(new SetMainRouteCommand() {
                        Argument = argument});
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.IsRefreshView = stream.DeserializeBool("IsRefreshView");
            // A shallow read leaves the existing RouteItems untouched. A deep read clears them
            // first, so loaded items replace the old ones instead of being appended.
            if (stream.DeepSerialize) {
                this.RouteItems.Clear();
                this.RouteItems.AddRange(stream.DeserializeObjectArray<RouteItemViewModel>("RouteItems"));
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsRefreshView", this.IsRefreshView);
            // Mirrors Read: the items array is written only in deep mode, so a shallow round trip
            // carries just IsRefreshView.
            if (stream.DeepSerialize) {
                stream.SerializeArray<RouteItemViewModel>("RouteItems", this.RouteItems);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType records each command's argument type: void for the two parameterless
            // commands and int for SetMainRoute, matching ExecuteSetMainRoute(int).
            list.Add(new ViewModelCommandInfo("ResetMainRouteWhenLogin", this.ResetMainRouteWhenLogin) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("RefrshRoute", this.RefrshRoute) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("SetMainRoute", this.SetMainRoute) { ParameterType = typeof(int) });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsRefreshViewProperty, false, false, false, false));
            // RouteItems is the only entry whose first two flags are true, which sets the
            // collection apart from the scalar IsRefreshView.
            list.Add(new ViewModelPropertyInfo(this._RouteItems, true, true, false, false));
        }
    }
}
