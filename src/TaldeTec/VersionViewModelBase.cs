/*
 * Holds a single string value, VersionNumber, and one parameterless signal, GetVersion. Bind
 * creates both, so VersionNumber and ExecuteGetVersion throw NullReferenceException before Bind.
 * ExecuteGetVersion sends a new GetVersionCommand, and this class only sets VersionNumber in Read
 * or through its setter. Read and Write persist the string under the key "VersionNumber".
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
namespace TaldeTec{
public partial class VersionViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// The version is kept as a string, so this class does no parsing or comparison of version
        /// parts.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _VersionNumberProperty;
        
        private uFrame.MVVM.ViewModels.Signal<GetVersionCommand> _GetVersion;
        
        #region "版本信息"
        public VersionViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> VersionNumberProperty {
            get {
                return _VersionNumberProperty;
            }
            set {
                _VersionNumberProperty = value;
            }
        }
        
        /// <summary>
        /// 版本号
        /// </summary>
        public virtual string VersionNumber {
            // Dereferences VersionNumberProperty without a null check.
            get {
                return VersionNumberProperty.Value;
            }
            set {
                VersionNumberProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetVersionCommand> GetVersion {
            get {
                return _GetVersion;
            }
            set {
                _GetVersion = value;
            }
        }
        #endregion
        #region "Initialize"
        public override void Bind() {
            base.Bind();
            this.GetVersion = new uFrame.MVVM.ViewModels.Signal<GetVersionCommand>(this);
            // The name "VersionNumber" matches both the accessor and the serialization key.
            this._VersionNumberProperty = new uFrame.MVVM.ViewModels.P<string>(this, "VersionNumber");
        }
        #endregion
        #region "Commands"
        /// <summary>
        /// Sends a new GetVersionCommand carrying no data; this call does not change VersionNumber.
        /// </summary>
        public virtual void ExecuteGetVersion() {
            GetVersion.OnNext(new GetVersionCommand());
        }
        #endregion
        #region "Serialization"
        /// <summary>
        /// Assigns through the accessor after base.Read, so Bind must already have created the
        /// property object.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.VersionNumber = stream.DeserializeString("VersionNumber");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("VersionNumber", this.VersionNumber);
        }
        #endregion
        
        /// <summary>
        /// Adds one entry with ParameterType typeof(void), since the command is sent without an
        /// argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetVersion", this.GetVersion) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the backing property object after the base entries, with the same four false
        /// flags as the other view models.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._VersionNumberProperty, false, false, false, false));
        }
    }
}
