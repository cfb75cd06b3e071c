/*
 * Holds three counts for the user-center main page as string values, UserSignetCount, PlaceCount
 * and RouteCount, plus one parameterless signal to request each of them. Bind creates the signals
 * and property objects, and every accessor and Execute method dereferences them, so Bind has to
 * run first. Each Execute method sends a new command object, and nothing in this class writes the
 * counts except Read. Read and Write persist the three strings under keys equal to their property
 * names. FillCommands and FillProperties report the signals and properties to the base ViewModel.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
namespace TaldeTec{
public partial class UserCenterMainViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// The counts are stored as strings, so any numeric formatting or parsing happens outside
        /// this class.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _UserSignetCountProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _PlaceCountProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _RouteCountProperty;
        
        /// <summary>
        /// There is one signal per count, and they are independent: requesting one count does not
        /// send the others.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<GetPlaceCountCommand> _GetPlaceCount;
        
        private uFrame.MVVM.ViewModels.Signal<GetRouteCountCommand> _GetRouteCount;
        
        private uFrame.MVVM.ViewModels.Signal<GetUserSignetCountCommand> _GetUserSignetCount;
        
        #region "个人中心_主页面"
        /// <summary>
        /// Only passes the aggregator on; the backing fields stay null until Bind.
        /// </summary>
        public UserCenterMainViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Replacing the P&lt;string&gt; here swaps the object that the UserSignetCount accessor
        /// reads and writes.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> UserSignetCountProperty {
            get {
                return _UserSignetCountProperty;
            }
            set {
                _UserSignetCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PlaceCountProperty {
            get {
                return _PlaceCountProperty;
            }
            set {
                _PlaceCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> RouteCountProperty {
            get {
                return _RouteCountProperty;
            }
            set {
                _RouteCountProperty = value;
            }
        }
        
        /// <summary>
        /// 用户锦囊数量
        /// </summary>
        public virtual string UserSignetCount {
            get {
                // Dereferences UserSignetCountProperty, so this throws NullReferenceException
                // before Bind.
                return UserSignetCountProperty.Value;
            }
            set {
                UserSignetCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 用户地点收藏数量
        /// </summary>
        public virtual string PlaceCount {
            get {
                return PlaceCountProperty.Value;
            }
            set {
                PlaceCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 用户路线数量
        /// </summary>
        public virtual string RouteCount {
            get {
                return RouteCountProperty.Value;
            }
            set {
                RouteCountProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetPlaceCountCommand> GetPlaceCount {
            get {
                return _GetPlaceCount;
            }
            set {
                _GetPlaceCount = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetRouteCountCommand> GetRouteCount {
            get {
                return _GetRouteCount;
            }
            set {
                _GetRouteCount = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetUserSignetCountCommand> GetUserSignetCount {
            get {
                return _GetUserSignetCount;
            }
            set {
                _GetUserSignetCount = value;
            }
        }
        #endregion
        #region "Initialize"
        /// <summary>
        /// Calls base.Bind first. It then assigns the three signals through their setters and the
        /// three property objects directly to the backing fields, each named after its accessor.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.GetPlaceCount = new uFrame.MVVM.ViewModels.Signal<GetPlaceCountCommand>(this);
            this.GetRouteCount = new uFrame.MVVM.ViewModels.Signal<GetRouteCountCommand>(this);
            this.GetUserSignetCount = new uFrame.MVVM.ViewModels.Signal<GetUserSignetCountCommand>(this);
            // The names passed here match the serialization keys in Read and Write.
            this._UserSignetCountProperty = new uFrame.MVVM.ViewModels.P<string>(this, "UserSignetCount");
            this._PlaceCountProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlaceCount");
            this._RouteCountProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RouteCount");
        }
        #endregion
        #region "Commands"
        /// <summary>
        /// Sends a new GetPlaceCountCommand with no fields set; this call does not update
        /// PlaceCount.
        /// </summary>
        public virtual void ExecuteGetPlaceCount() {
            GetPlaceCount.OnNext(new GetPlaceCountCommand());
        }
        
        /// <summary>
        /// Same pattern for the route count signal.
        /// </summary>
        public virtual void ExecuteGetRouteCount() {
            GetRouteCount.OnNext(new GetRouteCountCommand());
        }
        
        /// <summary>
        /// Same pattern for the user signet count signal.
        /// </summary>
        public virtual void ExecuteGetUserSignetCount() {
            GetUserSignetCount.OnNext(new GetUserSignetCountCommand());
        }
        #endregion
        #region "Serialization"
        /// <summary>
        /// Restores the three counts after base.Read by assigning through the accessors, so Bind
        /// must already have created the property objects.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.UserSignetCount = stream.DeserializeString("UserSignetCount");
            this.PlaceCount = stream.DeserializeString("PlaceCount");
            this.RouteCount = stream.DeserializeString("RouteCount");
        }
        
        /// <summary>
        /// Writes, after base.Write, the same three keys that Read consumes, in the same order.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("UserSignetCount", this.UserSignetCount);
            stream.SerializeString("PlaceCount", this.PlaceCount);
            stream.SerializeString("RouteCount", this.RouteCount);
        }
        #endregion
        
        /// <summary>
        /// Appends three entries after the base ones, each with ParameterType typeof(void), since
        /// the Execute methods send commands without arguments.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetPlaceCount", this.GetPlaceCount) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GetRouteCount", this.GetRouteCount) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GetUserSignetCount", this.GetUserSignetCount) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the three backing property objects after the base entries, in the order
        /// UserSignetCount, PlaceCount, RouteCount.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._UserSignetCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlaceCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RouteCountProperty, false, false, false, false));
        }
    }
}
