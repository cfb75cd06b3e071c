using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary> 
    /// A ViewModel is a normal C# class that extends the ViewModel base class.
    /// ViewModels should never inherit from monobehaviour, and they should never contain references to UnityEngine.
    /// ViewModels are an abstraction of the view that will eventually use the ViewModel.
    /// </summary>
    public class ExploreTreasureBoxViewModelBase : ViewModel
    {
        #region Constructors and Initializers
        public ExploreTreasureBoxViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
        #endregion
        #region Fields
        private P<int> _BoxIdProperty;
        private Signal<OpenBoxCommand> _OpenBox;
        #endregion


        #region Properties


        /// <summary>
        /// Gets or sets the ViewModel field for Property/Element BoxId.
        /// </summary>
        public virtual P<int> BoxIdProperty
        {
            get { return _BoxIdProperty; }
            set { _BoxIdProperty = value; }
        }
        /// <summary>
        /// Gets or sets the CLR Property for the BoxId ViewModel field.
        /// </summary>
        public virtual int BoxId
        {
            get
            {
                // BoxIdProperty stays null until Bind runs, so reading or setting BoxId before
                // Bind throws a NullReferenceException.
                return BoxIdProperty.Value;
            }
            set
            {
                BoxIdProperty.Value = value;
            }
        }
        /// <summary>
        /// Gets or sets the ViewModel field for Signal OpenBox.
        /// </summary>
        public virtual Signal<OpenBoxCommand> OpenBox
        {
            get { return _OpenBox; }
            set { _OpenBox = value; }
        }
        #endregion


        #region MemberInfoMethods
        /// <summary>  
        /// Initializes ViewModel Fields, Properties, Commands and Collections
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Bind must run before ExecuteOpenBox, Read, Write or BoxId access, because each of
            // them goes through the signal or property created here.
            this.OpenBox = new Signal<OpenBoxCommand>(this);
            
            this._BoxIdProperty = new P<int>(this, "BoxId");

        }
        /// <summary>
        /// Call this method to execute the OpenBox Signal.
        /// </summary>
        public virtual void ExecuteOpenBox()
        {
            // The command is sent with Sender left unset. The view's ExecuteOpenBox overloads fill
            // in Sender before sending.
            this.OpenBox.OnNext(new OpenBoxCommand());
        }
        /// <summary>
        /// This methods reads data from an ISerializerStream (e.g. JSON, XML, Binary)
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // The key must stay the same as the one used in Write. Otherwise a saved box
            // identifier is not restored.
            this.BoxId = stream.DeserializeInt("BoxId");
        }
        /// <summary>
        /// This methods writes data to an ISerializerStream (e.g. JSON, XML, Binary)
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("BoxId", this.BoxId);
        }
        /// <summary>
        /// This methods fills in commands
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void marks OpenBox as taking no argument from the caller.
            list.Add(new ViewModelCommandInfo("OpenBox", OpenBox){  ParameterType = typeof(void) });
        }
        /// <summary>
        /// This methods fills in properties
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_BoxIdProperty, false, false, false, false));
        }
        #endregion
    }
}
