/*
 * Holds the personal-info screen state as seven values, each kept in a P<T> instance, and exposes
 * two parameterless command signals, ChangePersonalInfo and GetPersonalInfo. Bind creates every
 * property object and signal, so plain accessors such as Sex or Nickname and the Execute methods
 * only work after Bind has run. Each Execute method sends a newly built command object through its
 * signal, and the actual work is done by whatever subscribes to it. Read and Write move six of the
 * values through an ISerializerStream under string keys. FillCommands and FillProperties report
 * the signals and properties to the base ViewModel.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
namespace TaldeTec{
public partial class PersonalInfoViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Backing field for the Sex value; it stays null until Bind, or the public setter, assigns
        /// it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _SexProperty;
        
        /// <summary>
        /// Holds the birthday as a DateTime, separate from the string in _BirthdayProperty; nothing
        /// in this class keeps the two in step.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<System.DateTime> _BirthdayDataProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _BirthdayProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NicknameGradeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NicknameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _SignatureProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsChangeNicknameProperty;
        
        /// <summary>
        /// Signal fields are also null until Bind runs, which is why ExecuteChangePersonalInfo and
        /// ExecuteGetPersonalInfo must not be called before it.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<ChangePersonalInfoCommand> _ChangePersonalInfo;
        
        private uFrame.MVVM.ViewModels.Signal<GetPersonalInfoCommand> _GetPersonalInfo;
        
        #region "修改个人信息"
        /// <summary>
        /// Only forwards the aggregator to ViewModel; no property object or signal exists yet at
        /// this point.
        /// </summary>
        public PersonalInfoViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter replaces the whole P&lt;bool&gt; instance; this code does not move anything
        /// over from the previous instance.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<bool> SexProperty {
            get {
                return _SexProperty;
            }
            set {
                _SexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<System.DateTime> BirthdayDataProperty {
            get {
                return _BirthdayDataProperty;
            }
            set {
                _BirthdayDataProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> BirthdayProperty {
            get {
                return _BirthdayProperty;
            }
            set {
                _BirthdayProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NicknameGradeProperty {
            get {
                return _NicknameGradeProperty;
            }
            set {
                _NicknameGradeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NicknameProperty {
            get {
                return _NicknameProperty;
            }
            set {
                _NicknameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> SignatureProperty {
            get {
                return _SignatureProperty;
            }
            set {
                _SignatureProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsChangeNicknameProperty {
            get {
                return _IsChangeNicknameProperty;
            }
            set {
                _IsChangeNicknameProperty = value;
            }
        }
        
        /// <summary>
        /// 性别
        /// </summary>
        public virtual bool Sex {
            // Reads through SexProperty, so this throws NullReferenceException if called before
            // Bind has created the property object.
            get {
                return SexProperty.Value;
            }
            set {
                // Writes into the P<bool> instance rather than a plain field, so the change lands
                // in the same object that FillProperties reports.
                SexProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 生日(日期格式)
        /// </summary>
        public virtual System.DateTime BirthdayData {
            get {
                return BirthdayDataProperty.Value;
            }
            set {
                BirthdayDataProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 生日(转化为字符串)
        /// </summary>
        public virtual string Birthday {
            get {
                // Birthday is a string distinct from BirthdayData, and it is the one that Read and
                // Write persist.
                return BirthdayProperty.Value;
            }
            set {
                BirthdayProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 昵称-称呼
        /// </summary>
        public virtual string NicknameGrade {
            get {
                return NicknameGradeProperty.Value;
            }
            set {
                NicknameGradeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 昵称-名字
        /// </summary>
        public virtual string Nickname {
            get {
                return NicknameProperty.Value;
            }
            set {
                NicknameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 个性签名
        /// </summary>
        public virtual string Signature {
            get {
                return SignatureProperty.Value;
            }
            set {
                SignatureProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 是否能修改昵称
        /// </summary>
        public virtual bool IsChangeNickname {
            get {
                return IsChangeNicknameProperty.Value;
            }
            set {
                IsChangeNicknameProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ChangePersonalInfoCommand> ChangePersonalInfo {
            get {
                return _ChangePersonalInfo;
            }
            set {
                _ChangePersonalInfo = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetPersonalInfoCommand> GetPersonalInfo {
            get {
                return _GetPersonalInfo;
            }
            set {
                _GetPersonalInfo = value;
            }
        }
        #endregion
        #region "Initialize"
        /// <summary>
        /// Calls base.Bind first, then creates two signals and seven property objects. Each
        /// P&lt;T&gt; gets this view model and a name string equal to the name of its public value
        /// accessor.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Signals are assigned through their public setters, while the property objects below
            // are assigned straight to the backing fields.
            this.ChangePersonalInfo = new uFrame.MVVM.ViewModels.Signal<ChangePersonalInfoCommand>(this);
            this.GetPersonalInfo = new uFrame.MVVM.ViewModels.Signal<GetPersonalInfoCommand>(this);
            // The name string "Sex" matches both the Sex accessor and the serialization key used
            // in Read and Write.
            this._SexProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "Sex");
            // BirthdayData is created here and listed in FillProperties, but Read and Write do not
            // include it.
            this._BirthdayDataProperty = new uFrame.MVVM.ViewModels.P<System.DateTime>(this, "BirthdayData");
            this._BirthdayProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Birthday");
            this._NicknameGradeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "NicknameGrade");
            this._NicknameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Nickname");
            this._SignatureProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Signature");
            this._IsChangeNicknameProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsChangeNickname");
        }
        #endregion
        #region "Commands"
        /// <summary>
        /// Sends a freshly constructed ChangePersonalInfoCommand with no fields set through the
        /// signal; any work is done by subscribers to ChangePersonalInfo.
        /// </summary>
        public virtual void ExecuteChangePersonalInfo() {
            ChangePersonalInfo.OnNext(new ChangePersonalInfoCommand());
        }
        
        /// <summary>
        /// Same pattern as ExecuteChangePersonalInfo, for GetPersonalInfoCommand.
        /// </summary>
        public virtual void ExecuteGetPersonalInfo() {
            GetPersonalInfo.OnNext(new GetPersonalInfoCommand());
        }
        #endregion
        #region "Serialization"
        /// <summary>
        /// Restores values after base.Read by assigning through the accessors, so each value goes
        /// into its P&lt;T&gt;; Bind must therefore already have run.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Sex = stream.DeserializeBool("Sex");
            // Only the string Birthday is read back; BirthdayData keeps whatever value it already
            // had.
            this.Birthday = stream.DeserializeString("Birthday");
            this.NicknameGrade = stream.DeserializeString("NicknameGrade");
            this.Nickname = stream.DeserializeString("Nickname");
            this.Signature = stream.DeserializeString("Signature");
            this.IsChangeNickname = stream.DeserializeBool("IsChangeNickname");
        }
        
        /// <summary>
        /// Writes the same six keys that Read consumes, after base.Write; a key renamed in one
        /// method but not the other would no longer pair up.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Sex", this.Sex);
            stream.SerializeString("Birthday", this.Birthday);
            stream.SerializeString("NicknameGrade", this.NicknameGrade);
            stream.SerializeString("Nickname", this.Nickname);
            stream.SerializeString("Signature", this.Signature);
            stream.SerializeBool("IsChangeNickname", this.IsChangeNickname);
        }
        #endregion
        
        /// <summary>
        /// Appends after base.FillCommands, so inherited entries come first. Each entry names a
        /// signal and sets ParameterType to typeof(void), matching the argument-free Execute
        /// methods.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ChangePersonalInfo", this.ChangePersonalInfo) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GetPersonalInfo", this.GetPersonalInfo) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers all seven backing property objects, including BirthdayData, each with the same
        /// four false flags passed to ViewModelPropertyInfo.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._SexProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BirthdayDataProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BirthdayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NicknameGradeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NicknameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SignatureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsChangeNicknameProperty, false, false, false, false));
        }
    }
}
