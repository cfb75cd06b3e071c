/*
 * Exposes one serialized value, ExploreName, and one command, Refresh, for the explore info view.
 * Bind creates the Refresh signal and the ExploreName property object. ExecuteRefresh wraps its
 * int in a RefreshCommand and pushes it through that signal to whatever subscribes, and
 * FillCommands registers the same signal with int as parameter type. Only ExploreName is written
 * and read by the serializer; the command carries no stored state.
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
    /// The name of an explore point; Refresh reloads it for the explore id given as argument. The
    /// property objects, collections and signals are null until Bind runs.
    /// </summary>
    public class ExploreInfoViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _ExploreNameProperty;
        
        private uFrame.MVVM.ViewModels.Signal<RefreshCommand> _Refresh;
        
        public ExploreInfoViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ExploreNameProperty
        {
            get
            {
                return this._ExploreNameProperty;
            }
            set
            {
                this._ExploreNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshCommand> Refresh
        {
            get
            {
                return this._Refresh;
            }
            set
            {
                this._Refresh = value;
            }
        }
        
        public virtual string ExploreName
        {
            get
            {
                return this.ExploreNameProperty.Value;
            }
            set
            {
                this.ExploreNameProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Assigned through the virtual Refresh setter, unlike the property object below, which
            // is written straight to its field, so an override of that setter sees this
            // assignment.
            this.Refresh = new uFrame.MVVM.ViewModels.Signal<RefreshCommand>(this);
            this._ExploreNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ExploreName");
        }
        
        /// <summary>
        /// Example: ExecuteRefresh(7) sends a RefreshCommand whose Argument is 7 through OnNext;
        /// before Bind, Refresh is null and the call throws NullReferenceException.
        /// </summary>
        public virtual void ExecuteRefresh(int argument)
        {
            this.Refresh.OnNext(new RefreshCommand() {
                        Argument = argument});
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.ExploreName = stream.DeserializeString("ExploreName");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("ExploreName", this.ExploreName);
        }
        
        /// <summary>
        /// Declares that the command takes an int, the same type ExecuteRefresh puts into the
        /// RefreshCommand.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Refresh", this.Refresh) {
                        ParameterType = typeof(int)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ExploreNameProperty, false, false, false, false));
        }
    }
}
