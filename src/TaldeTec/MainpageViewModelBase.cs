using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{ 
    
    /// <summary>
    /// This class contains generated code only.  
    /// Create a MainpageViewModel class that inherits from this class to add additional logic
    /// </summary>
    public class MainpageViewModelBase : ViewModel
    {

        public MainpageViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// RouteNameProperty is null until Bind runs, so reading or writing RouteName before then
        /// throws a NullReferenceException.
        /// </summary>
        public virtual P<string> RouteNameProperty { get; set; }

        public virtual string RouteName
        {
            get { return RouteNameProperty.Value; }
            set { RouteNameProperty.Value = value; }
        }

        /// <summary>
        /// Like the property, every signal is created only in Bind, so calling an Execute method
        /// earlier dereferences null.
        /// </summary>
        public virtual Signal<LocateCommand> Locate { get; set; }

        public virtual Signal<ARLocateCommand> ARLocate { get; set; }

        public virtual Signal<AroundCommand> Around { get; set; }
        public virtual Signal<VirtualLocCommand> VirtualLoc { get; set; }

        public virtual Signal<ResetRouteNameCommand> ResetRouteName { get; set; }




        /// <summary>
        /// Called when we need to inject dependencies
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            Locate = new Signal<LocateCommand>(this);
            ARLocate = new Signal<ARLocateCommand>(this);
            Around = new Signal<AroundCommand>(this);
            VirtualLoc = new Signal<VirtualLocCommand>(this);
            ResetRouteName = new Signal<ResetRouteNameCommand>(this);
            // The name "RouteName" is also the key used in Read and Write, so rename all of them
            // together.
            RouteNameProperty = new P<string>(this, "RouteName");
            
        }

        
        /// <summary>
        /// These overloads leave Sender unset, unlike the view's versions, so a handler that reads
        /// Sender gets null.
        /// </summary>
        public virtual void ExecuteLocate(){
            Locate.OnNext(new LocateCommand(){
                
            });
        }
        public virtual void ExecuteARLocate(){
            ARLocate.OnNext(new ARLocateCommand(){
                
            });
        }
        public virtual void ExecuteAround(){
            Around.OnNext(new AroundCommand(){
                
            });
        }
        public virtual void ExecuteVirtualLoc(){
            VirtualLoc.OnNext(new VirtualLocCommand(){
                
            });
        }
        /// <summary>
        /// This method does not touch RouteName itself; any change to it comes from whatever
        /// subscribes to the signal.
        /// </summary>
        public virtual void ExecuteResetRouteName(){
            ResetRouteName.OnNext(new ResetRouteNameCommand(){
                
            });
        }
        
        /// <summary>
        /// Deserialize this class using the provided stream.
        /// </summary>
        /// <param name="stream">The stream which is used for serializing and deserializing.</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Assigns through the property, so Bind must already have created RouteNameProperty.
            RouteName = stream.DeserializeString("RouteName");
        }
        
        /// <summary>
        /// Serialize this class using the provided stream.
        /// </summary>
        /// <param name="stream">The stream which is used for serializing and deserializing.</param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("RouteName", RouteName);
        }

        
        /// <summary>
        /// Called to fill the list of available commands in the inspector
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // A void parameter type tells the inspector these commands carry no argument.
            list.Add(new ViewModelCommandInfo("Locate", Locate){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ARLocate", ARLocate){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Around", Around){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("VirtualLoc", VirtualLoc){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ResetRouteName", ResetRouteName){ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Called to fill the list of available properties in the inspector
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(RouteNameProperty, false, false, false, false));
        }
    }
}
