using uFrame.Kernel;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;


namespace TaldeTec {
	// Code is generated all changes will be lost. 
    // A ViewModel is a UI Interaction, it can be declared with properties 
    // that can be bound to a view.  ViewModels do not receive Input or have
    // any logic attached to them.  They are event driven, they only accept state changes
    // from internal commands or external components.
    /// <summary>
    /// A ViewModel is a UI Interaction, it can be declared with properties 
    /// that can be bound to a view.  ViewModels do not receive Input or have
    /// any logic attached to them.  They are event driven, they only accept state changes
    /// from internal commands.
    /// </summary>
    public class ShareMainViewModelBase : ViewModel
    {

        #region View Model Properties
        /// <summary>
        /// Every field stays null until Bind runs, so reading a shortcut property earlier throws.
        /// </summary>
        private P<string> _SharePopProperty;
        
        private P<UnityEngine.Texture2D> _IconProperty;
        
        private P<string> _appNameProperty;
        
        public virtual P<string> SharePopProperty
        {
            get
            {
                return _SharePopProperty;
            }
            set
            {
                _SharePopProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Texture2D> IconProperty
        {
            get
            {
                return _IconProperty;
            }
            set
            {
                _IconProperty = value;
            }
        }
        
        public virtual P<string> appNameProperty
        {
            get
            {
                return _appNameProperty;
            }
            set
            {
                _appNameProperty = value;
            }
        }
        #endregion
        
        #region Shortcut Properties
        /// <summary>
        /// Shortcut property for getting and setting the value of SharePopProperty.
        /// </summary>
        public virtual string SharePop
        {
            get
            {
                // Reads the value through SharePopProperty, which must already be created by Bind.
                return SharePopProperty.Value;
            }
            set
            {
                SharePopProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Shortcut property for getting and setting the value of IconProperty.
        /// </summary>
        public virtual UnityEngine.Texture2D Icon
        {
            get
            {
                // Reads the value through IconProperty, which must already be created by Bind.
                return IconProperty.Value;
            }
            set
            {
                IconProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Shortcut property for getting and setting the value of appNameProperty.
        /// </summary>
        public virtual string appName
        {
            get
            {
                // Reads the value through appNameProperty, which must already be created by Bind.
                return appNameProperty.Value;
            }
            set
            {
                appNameProperty.Value = value;
            }
        }
        #endregion
        #region Commands
        /// <summary>
        /// Every signal stays null until Bind runs, so calling an Execute method earlier throws.
        /// </summary>
        private Signal<ShareQQCommand>  _ShareQQ;
        
        private Signal<ShareWXCommand>  _ShareWX;
        
        private Signal<ShareWEIBOCommand>  _ShareWEIBO;
        
        private Signal<ShareWXFriendCommand>  _ShareWXFriend;
        
        private Signal<PopCommand>  _Pop;
        
        private Signal<BackBtnCommand>  _BackBtn;
        #endregion
        #region Command Properties
        public virtual Signal<ShareQQCommand> ShareQQ
        {
            get
            {
                return _ShareQQ;
            } 
            set
            {
                _ShareQQ = value;
            }
        }
        
        public virtual Signal<ShareWXCommand> ShareWX
        {
            get
            {
                return _ShareWX;
            } 
            set
            {
                _ShareWX = value;
            }
        }
        
        public virtual Signal<ShareWEIBOCommand> ShareWEIBO
        {
            get
            {
                return _ShareWEIBO;
            } 
            set
            {
                _ShareWEIBO = value;
            }
        }
        
        public virtual Signal<ShareWXFriendCommand> ShareWXFriend
        {
            get
            {
                return _ShareWXFriend;
            } 
            set
            {
                _ShareWXFriend = value;
            }
        }
        
        public virtual Signal<PopCommand> Pop
        {
            get
            {
                return _Pop;
            } 
            set
            {
                _Pop = value;
            }
        }
        
        public virtual Signal<BackBtnCommand> BackBtn
        {
            get
            {
                return _BackBtn;
            } 
            set
            {
                _BackBtn = value;
            }
        }
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ShareMainViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Binds commands and initializes properties for this instance.
        /// </summary>
        public override void Bind()
        {
            // The signals are created before the properties; both have to exist before a view
            // calls Execute methods or reads values.
            base.Bind();
            ShareQQ = new Signal<ShareQQCommand>(this);
            ShareWX = new Signal<ShareWXCommand>(this);
            ShareWEIBO = new Signal<ShareWEIBOCommand>(this);
            ShareWXFriend = new Signal<ShareWXFriendCommand>(this);
            Pop = new Signal<PopCommand>(this);
            BackBtn = new Signal<BackBtnCommand>(this);
            // The names passed here are the ones used in the Read and Write keys.
            _SharePopProperty = new P<string>(this,"SharePop");
            _IconProperty = new P<UnityEngine.Texture2D>(this,"Icon");
            _appNameProperty = new P<string>(this,"appName");
        }
        
        #region Command Methods
        /// <summary>
        /// Signals will execute the expression provided and obey any registered After Advice (filters).
        /// </summary>
        public virtual void ExecuteShareQQ()
        {
            // Unlike the view helpers, these methods leave Sender unset.
            ShareQQ.OnNext(new ShareQQCommand());
        }
        
        /// <summary>
        /// Signals will execute the expression provided and obey any registered After Advice (filters).
        /// </summary>
        public virtual void ExecuteShareWX()
        {
            ShareWX.OnNext(new ShareWXCommand());
        }
        
        /// <summary>
        /// Signals will execute the expression provided and obey any registered After Advice (filters).
        /// </summary>
        public virtual void ExecuteShareWEIBO()
        {
            ShareWEIBO.OnNext(new ShareWEIBOCommand());
        }
        
        /// <summary>
        /// Signals will execute the expression provided and obey any registered After Advice (filters).
        /// </summary>
        public virtual void ExecuteShareWXFriend()
        {
            ShareWXFriend.OnNext(new ShareWXFriendCommand());
        }
        
        /// <summary>
        /// Signals will execute the expression provided and obey any registered After Advice (filters).
        /// </summary>
        public virtual void ExecutePop()
        {
            Pop.OnNext(new PopCommand());
        }
        
        /// <summary>
        /// Signals will execute the expression provided and obey any registered After Advice (filters).
        /// </summary>
        public virtual void ExecuteBackBtn()
        {
            BackBtn.OnNext(new BackBtnCommand());
        }
        #endregion
        
        #region Serialization
        /// <summary>
        /// Icon is left out because a texture cannot be written as a string; after Read it keeps
        /// its current value.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
             base.Read(stream);
            // The key names have to match those in Write, or saved values are not restored.
            SharePop = stream.DeserializeString("SharePop");
            appName = stream.DeserializeString("appName");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("SharePop", SharePop);
            stream.SerializeString("appName", appName);
        }
        #endregion
        #region Json Serialization
        #endregion
		#region Reflection Members

		/// <summary>
		/// Commands reflection property, getting them through reflection is slow though so if you use it make the call once and store a 
		/// list in the class.  This provides a way to dynamically interact with a signal generically.
		/// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
             base.FillCommands(list);
			// All commands are listed as taking no parameter, so generic invokers pass nothing.
			list.Add(new ViewModelCommandInfo("ShareQQ", ShareQQ){
				ParameterType = typeof(void),
			});
			list.Add(new ViewModelCommandInfo("ShareWX", ShareWX){
				ParameterType = typeof(void),
			});
			list.Add(new ViewModelCommandInfo("ShareWEIBO", ShareWEIBO){
				ParameterType = typeof(void),
			});
			list.Add(new ViewModelCommandInfo("ShareWXFriend", ShareWXFriend){
				ParameterType = typeof(void),
			});
			list.Add(new ViewModelCommandInfo("Pop", Pop){
				ParameterType = typeof(void),
			});
			list.Add(new ViewModelCommandInfo("BackBtn", BackBtn){
				ParameterType = typeof(void),
			});
        }
        
		/// <summary>
		/// Properties reflection property, used to get and set properties generically.
		/// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
             base.FillProperties(list);
			// The four false flags mark each entry as a plain property, not a collection or
			// computed one.
			list.Add(new ViewModelPropertyInfo(_SharePopProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_appNameProperty, false, false, false, false));
        }
		#endregion
    }
    
}
