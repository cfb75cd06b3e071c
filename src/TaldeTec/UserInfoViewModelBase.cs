/*
 * Holds the user's profile as four observable properties: UserId, Signature and UserNick as text,
 * and Sex as a flag. It also has two parameterless command signals, ChangeUserInfo and
 * GetUserInfo. Bind builds the signals, then the properties. Every accessor, Execute method, Read
 * and Write works through those objects, so all of them need Bind first. Read and Write use the
 * property names as stream keys, and FillCommands and FillProperties list the signals and
 * properties for the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// The user's id, nick name, signature and sex. The property objects, collections and signals
    /// are null until Bind runs.
    /// </summary>
    public class UserInfoViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing fields for the public P and Signal properties below; only Bind and the setters
        /// assign them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _UserIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _SignatureProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _UserNickProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _SexProperty;
        
        private uFrame.MVVM.ViewModels.Signal<ChangeUserInfoCommand> _ChangeUserInfo;
        
        private uFrame.MVVM.ViewModels.Signal<GetUserInfoCommand> _GetUserInfo;
        
        /// <summary>
        /// Only hands the aggregator to the base; no property or signal exists until Bind.
        /// </summary>
        public UserInfoViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> UserIdProperty
        {
            get
            {
                return this._UserIdProperty;
            }
            set
            {
                this._UserIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> SignatureProperty
        {
            get
            {
                return this._SignatureProperty;
            }
            set
            {
                this._SignatureProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> UserNickProperty
        {
            get
            {
                return this._UserNickProperty;
            }
            set
            {
                this._UserNickProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> SexProperty
        {
            get
            {
                return this._SexProperty;
            }
            set
            {
                this._SexProperty = value;
            }
        }
        
        /// <summary>
        /// The setter only swaps the field, so subscribers to the old signal stay attached to the
        /// old object.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<ChangeUserInfoCommand> ChangeUserInfo
        {
            get
            {
                return this._ChangeUserInfo;
            }
            set
            {
                this._ChangeUserInfo = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetUserInfoCommand> GetUserInfo
        {
            get
            {
                return this._GetUserInfo;
            }
            set
            {
                this._GetUserInfo = value;
            }
        }
        
        /// <summary>
        /// UserId is kept as text, not as a number.
        /// </summary>
        public virtual string UserId
        {
            get
            {
                return this.UserIdProperty.Value;
            }
            set
            {
                this.UserIdProperty.Value = value;
            }
        }
        
        public virtual string Signature
        {
            get
            {
                return this.SignatureProperty.Value;
            }
            set
            {
                this.SignatureProperty.Value = value;
            }
        }
        
        public virtual string UserNick
        {
            get
            {
                return this.UserNickProperty.Value;
            }
            set
            {
                this.UserNickProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads and writes SexProperty.Value, so it throws before Bind.
        /// </summary>
        public virtual bool Sex
        {
            get
            {
                return this.SexProperty.Value;
            }
            set
            {
                this.SexProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The signals are assigned through their properties and the four values straight into
        /// their fields. Calling Bind again replaces all six objects.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.ChangeUserInfo = new uFrame.MVVM.ViewModels.Signal<ChangeUserInfoCommand>(this);
            this.GetUserInfo = new uFrame.MVVM.ViewModels.Signal<GetUserInfoCommand>(this);
            this._UserIdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "UserId");
            this._SignatureProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Signature");
            this._UserNickProperty = new uFrame.MVVM.ViewModels.P<string>(this, "UserNick");
            this._SexProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "Sex");
        }
        
        /// <summary>
        /// A new, empty ChangeUserInfoCommand is sent on each call; nothing on it is set here.
        /// </summary>
        public virtual void ExecuteChangeUserInfo()
        {
            this.ChangeUserInfo.OnNext(new ChangeUserInfoCommand());
        }
        
        /// <summary>
        /// Same pattern for GetUserInfo.
        /// </summary>
        public virtual void ExecuteGetUserInfo()
        {
            this.GetUserInfo.OnNext(new GetUserInfoCommand());
        }
        
        /// <summary>
        /// Assigns through the public properties in the order UserId, Signature, UserNick, Sex; Sex
        /// is read with DeserializeBool.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.UserId = stream.DeserializeString("UserId");
            this.Signature = stream.DeserializeString("Signature");
            this.UserNick = stream.DeserializeString("UserNick");
            this.Sex = stream.DeserializeBool("Sex");
        }
        
        /// <summary>
        /// Mirrors Read with the same keys and order, so written state reads back unchanged.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("UserId", this.UserId);
            stream.SerializeString("Signature", this.Signature);
            stream.SerializeString("UserNick", this.UserNick);
            stream.SerializeBool("Sex", this.Sex);
        }
        
        /// <summary>
        /// ParameterType void marks both commands as taking no argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ChangeUserInfo", this.ChangeUserInfo) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetUserInfo", this.GetUserInfo) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// The four properties are added in declaration order, each with the same four false flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SignatureProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserNickProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SexProperty, false, false, false, false));
        }
    }
}
