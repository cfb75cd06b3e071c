/*
 * Keeps the user's grade as text in an observable property and offers two parameterless command
 * signals, GetUserGrade and Commands. Bind creates the signals and the property. Grade, both
 * Execute methods, Read and Write all go through these objects, so each of them needs Bind to have
 * run first. Read and Write store Grade under the key "Grade", and FillCommands and FillProperties
 * list the signals and the property for the framework.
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
    /// The user's grade. The property objects, collections and signals are null until Bind runs.
    /// </summary>
    public class UserGradeGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _GradeProperty;
        
        private uFrame.MVVM.ViewModels.Signal<GetUserGradeCommand> _GetUserGrade;
        
        private uFrame.MVVM.ViewModels.Signal<CommandsCommand> _Commands;
        
        public UserGradeGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> GradeProperty
        {
            get
            {
                return this._GradeProperty;
            }
            set
            {
                this._GradeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetUserGradeCommand> GetUserGrade
        {
            get
            {
                return this._GetUserGrade;
            }
            set
            {
                this._GetUserGrade = value;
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
        /// Reads and writes GradeProperty.Value, so bound views are notified of changes through the
        /// property.
        /// </summary>
        public virtual string Grade
        {
            get
            {
                return this.GradeProperty.Value;
            }
            set
            {
                this.GradeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Base setup runs first. Calling Bind again replaces every signal and property object, so
        /// anything subscribed to the old ones stops receiving updates.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.GetUserGrade = new uFrame.MVVM.ViewModels.Signal<GetUserGradeCommand>(this);
            this.Commands = new uFrame.MVVM.ViewModels.Signal<CommandsCommand>(this);
            this._GradeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Grade");
        }
        
        /// <summary>
        /// Sends a fresh command, with no Sender set, to whatever listens on GetUserGrade.
        /// </summary>
        public virtual void ExecuteGetUserGrade()
        {
            this.GetUserGrade.OnNext(new GetUserGradeCommand());
        }
        
        public virtual void ExecuteCommands()
        {
            this.Commands.OnNext(new CommandsCommand());
        }
        
        /// <summary>
        /// Assigns through the Grade setter, so Bind must have run first.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.Grade = stream.DeserializeString("Grade");
        }
        
        /// <summary>
        /// Writes under the same key that Read uses, so a written stream reads back into Grade.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Grade", this.Grade);
        }
        
        /// <summary>
        /// ParameterType void marks both commands as taking no argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetUserGrade", this.GetUserGrade) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Commands", this.Commands) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._GradeProperty, false, false, false, false));
        }
    }
}
