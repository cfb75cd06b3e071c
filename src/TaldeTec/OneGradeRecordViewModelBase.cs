/*
 * Keeps three strings as observable properties, plus one command signal that takes no argument,
 * and reports them to the framework. After construction, Bind must create the property and signal
 * objects. The string accessors, ExecuteCommands and Read all go through those objects and throw
 * before Bind. Write and Read save and restore the three strings under fixed keys.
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
    /// One grade record: its name, the points and when they were got. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class OneGradeRecordViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Backing object for Sum; the Sum accessor, Read, Write and FillProperties all reach the
        /// value through this one object.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _SumProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _GetTimeProperty;
        
        /// <summary>
        /// Signal raised by ExecuteCommands; like the three property fields, it stays null until
        /// Bind.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<CommandsCommand> _Commands;
        
        public OneGradeRecordViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Replacing the object here redirects Sum at once, but FillProperties reads the field only
        /// when it runs, so a listing made earlier keeps the old object.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> SumProperty
        {
            get
            {
                return this._SumProperty;
            }
            set
            {
                this._SumProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
        {
            get
            {
                return this._NameProperty;
            }
            set
            {
                this._NameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> GetTimeProperty
        {
            get
            {
                return this._GetTimeProperty;
            }
            set
            {
                this._GetTimeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<CommandsCommand> Commands
        {
            get
            {
                return this._Commands;
            }
            set
            {
                this._Commands = value;
            }
        }
        
        /// <summary>
        /// Before Bind, SumProperty is null and both get and set throw a NullReferenceException.
        /// </summary>
        public virtual string Sum
        {
            get
            {
                return this.SumProperty.Value;
            }
            set
            {
                this.SumProperty.Value = value;
            }
        }
        
        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
            }
        }
        
        public virtual string GetTime
        {
            get
            {
                return this.GetTimeProperty.Value;
            }
            set
            {
                this.GetTimeProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal goes through the virtual Commands setter, while the properties below are
            // written straight to their fields, so an overriding setter sees only the signal.
            this.Commands = new uFrame.MVVM.ViewModels.Signal<CommandsCommand>(this);
            // Each object gets the name that Read and Write use as its key; calling Bind again
            // builds new objects and does not carry earlier values over.
            this._SumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Sum");
            this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            this._GetTimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "GetTime");
        }
        
        public virtual void ExecuteCommands()
        {
            // Each call pushes a new command with nothing set on it; throws before Bind because
            // Commands is still null.
            this.Commands.OnNext(new CommandsCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Goes through the Sum setter, so Bind must have run first; the keys match those in
            // Write, and renaming one side alone breaks saved data.
            this.Sum = stream.DeserializeString("Sum");
            this.Name = stream.DeserializeString("Name");
            this.GetTime = stream.DeserializeString("GetTime");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Sum", this.Sum);
            stream.SerializeString("Name", this.Name);
            stream.SerializeString("GetTime", this.GetTime);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // A parameter type of void marks the command as taking no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Commands", this.Commands) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Adds the property object, not its value; before Bind these fields are null.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SumProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._GetTimeProperty, false, false, false, false));
        }
    }
}
