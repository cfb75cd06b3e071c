/*
 * Base view model with three observable values: ProcessValue (float), RouteName (string) and
 * ProcessStr (string). Each value lives in a P<T> object that Bind creates. The plain properties
 * read and write that object's Value, so Bind must run before any of them, or before Read, is
 * used. Read and Write round-trip the three values under the same string keys. FillProperties
 * lists the three property objects for the framework. No commands are declared.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    
    
    public class MainPageRouteProcessViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Null until Bind creates it; the other two backing fields behave the same way.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<float> _ProcessValueProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _RouteNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ProcessStrProperty;
        
        public MainPageRouteProcessViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Bind and FillProperties use the field directly, while ProcessValue goes through this
        /// virtual property, so an override that returns a different object would split the two.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<float> ProcessValueProperty
        {
            get
            {
                return _ProcessValueProperty;
            }
            set
            {
                _ProcessValueProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> RouteNameProperty
        {
            get
            {
                return _RouteNameProperty;
            }
            set
            {
                _RouteNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ProcessStrProperty
        {
            get
            {
                return _ProcessStrProperty;
            }
            set
            {
                _ProcessStrProperty = value;
            }
        }
        
        public virtual float ProcessValue
        {
            get
            {
                // Throws NullReferenceException if read or set before Bind has created the
                // property object.
                return this.ProcessValueProperty.Value;
            }
            set
            {
                this.ProcessValueProperty.Value = value;
            }
        }
        
        public virtual string RouteName
        {
            get
            {
                return this.RouteNameProperty.Value;
            }
            set
            {
                this.RouteNameProperty.Value = value;
            }
        }
        
        public virtual string ProcessStr
        {
            get
            {
                return this.ProcessStrProperty.Value;
            }
            set
            {
                this.ProcessStrProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Each P<T> is given this view model as its owner and a name equal to the matching
            // plain property's name.
            this._ProcessValueProperty = new uFrame.MVVM.ViewModels.P<float>(this, "ProcessValue");
            this._RouteNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RouteName");
            this._ProcessStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ProcessStr");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Values go through the setters into the P<T> objects, so Bind must already have run
            // when Read is called.
            ProcessValue = ((float)(stream.DeserializeFloat("ProcessValue")));
            RouteName = stream.DeserializeString("RouteName");
            ProcessStr = stream.DeserializeString("ProcessStr");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // Keys here mirror those in Read; renaming one side without the other breaks restoring
            // saved state.
            stream.SerializeFloat("ProcessValue", ProcessValue);
            stream.SerializeString("RouteName", RouteName);
            stream.SerializeString("ProcessStr", ProcessStr);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            // No commands are declared, so only the base entries are added.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Adds the property objects themselves, so running this before Bind would add null
            // entries.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ProcessValueProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RouteNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ProcessStrProperty, false, false, false, false));
        }
    }
}
