/*
 * Holds the state of a set-meal display as a view model: a set-meal id, a refresh flag, a
 * collection of child figure-item view models, and a refresh signal that carries an int argument.
 * Bind creates all four reactive members, so the plain accessors, Read, Write and the Fill methods
 * all depend on Bind having run first. Read and Write use matching keys for the id and the flag.
 * They touch the child collection only when the stream asks for deep serialization. FillCommands
 * and FillProperties report the signal and the three properties to the framework.
 */
#pragma warning disable
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
	public class SetMealShowViewModelBase : ViewModel
	{
		
		private P<int> _SetMealIdProperty;
		
		private P<bool> _IsRefreshViewProperty;
		
		private ModelCollection<SetMealShowFigureItemViewModel> _SetMealShowFigureItems;
		
		private Signal<RefreshSetMealShowCommand> _RefreshSetMealShow;

        public SetMealShowViewModelBase(uFrame.Kernel.IEventAggregator aggregator)
    	    : base(aggregator)
	    {
    	    
	    }
        
        /// <summary>
        /// The setter swaps the whole reactive object, so anything subscribed to the previous
        /// object keeps observing that object rather than the new one.
        /// </summary>
        public virtual P<int> SetMealIdProperty
        {
            get { return _SetMealIdProperty; }
            set { _SetMealIdProperty = value; }
        }
        
        public virtual P<bool> IsRefreshViewProperty
        {
            get { return _IsRefreshViewProperty; }
            set { _IsRefreshViewProperty = value; }
        }
        
        /// <summary>
        /// Unwraps the reactive property; before Bind the backing P is null, so reading or writing
        /// this value throws.
        /// </summary>
        public virtual int SetMealId
        {
            get { return SetMealIdProperty.Value; }
            set { SetMealIdProperty.Value = value; }
        }
        
        public virtual bool IsRefreshView
        {
            get { return IsRefreshViewProperty.Value; }
            set { IsRefreshViewProperty.Value = value; }
        }
        
        public virtual ModelCollection<SetMealShowFigureItemViewModel> SetMealShowFigureItems
        {
            get { return _SetMealShowFigureItems; }
            set { _SetMealShowFigureItems = value; }
        }
        
        public virtual Signal<RefreshSetMealShowCommand> RefreshSetMealShow
        {
            get { return _RefreshSetMealShow; }
            set { _RefreshSetMealShow = value; }
        }
        
        /// <summary>
        /// Bind event for SetMealShowViewModel
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The name given to each P and to the collection matches the key used for the same
            // value in Read and Write.
            RefreshSetMealShow = new uFrame.MVVM.ViewModels.Signal<RefreshSetMealShowCommand>(this);
            _SetMealIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "SetMealId");
            _IsRefreshViewProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRefreshView");
            // Bind replaces the collection with a new empty one, so children assigned through the
            // setter before Bind are dropped.
            _SetMealShowFigureItems = new uFrame.MVVM.ViewModels.ModelCollection<SetMealShowFigureItemViewModel>(this, "SetMealShowFigureItems");
        }
        /// <summary>
        /// Executes SetMealShowViewModel.RefreshSetMealShow
        /// </summary>
        /// <param name="argument"></param>
        public virtual void ExecuteRefreshSetMealShow(int argument)
        {
            // Builds a fresh command that carries only the argument and pushes it through the
            // signal; for example, an argument of 7 emits a command whose Argument is 7.
            RefreshSetMealShow.OnNext(new RefreshSetMealShowCommand() { Argument = argument });
        }
        /// <summary>
        /// (Clears and re-creates all child view models from the stream)
        /// </summary>
        /// <param name="stream">The serialization stream</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            SetMealId = stream.DeserializeInt("SetMealId");
            IsRefreshView = stream.DeserializeBool("IsRefreshView");
            // On a shallow stream the existing children are kept; on a deep stream the collection
            // is emptied first, so the array that is read replaces the children instead of being
            // appended to them.
            if(stream.DeepSerialize)
            {
                SetMealShowFigureItems.Clear();
                SetMealShowFigureItems.AddRange(stream.DeserializeObjectArray<SetMealShowFigureItemViewModel>("SetMealShowFigureItems"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("SetMealId", SetMealId);
            stream.SerializeBool("IsRefreshView", IsRefreshView);
            // Children are written only on deep streams, the same condition Read checks, so a
            // shallow write followed by a read leaves the collection untouched.
            if(stream.DeepSerialize)
            {
                stream.SerializeArray("SetMealShowFigureItems", SetMealShowFigureItems);
            }
        }
        /// <summary>
        /// Return all commands info on this instance
        /// </summary>
        /// <param name="list">The discovered command list.</param>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType records int so that callers can tell which argument type the signal
            // expects.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshSetMealShow", RefreshSetMealShow) {ParameterType = typeof(int)});
        }
        /// <summary>
        /// Return all properties info on this instance
        /// </summary>
        /// <param name="list">The discovered property list.</param>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Both scalar properties are registered with all four flags false, while the
            // collection is registered with the first two set to true.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SetMealIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsRefreshViewProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SetMealShowFigureItems, true, true, false, false));
        }
   }
}
