/*
 * Holds the state of an AR explore screen as observable values: two strings, two child collections
 * of role and dialog item view models, and a signal carrying an id-change command. Bind creates
 * every property, collection and the signal. Until it runs the backing fields are null, so the
 * value accessors, Read, Write, FillCommands and FillProperties depend on Bind having been called
 * first. Read and Write move the two strings under fixed keys and move the collections only on
 * deep streams. FillCommands and FillProperties publish the same members to the framework.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;


namespace TaldeTec
{
	/// <summary>
	/// Concrete subclass that only forwards the aggregator; all state and behavior come from
	/// ExploreARViewModelBase.
	/// </summary>
	public class ExploreARViewModel : ExploreARViewModelBase {
		

        public ExploreARViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }

	}
	
	
	public class ExploreARViewModelBase : ViewModel {
		/// <summary>
		/// Backing observable for ExploreCompleteData; it stays null until Bind assigns it, and the
		/// property below returns or replaces the field as it is.
		/// </summary>
		private uFrame.MVVM.ViewModels.P<string> _ExploreCompleteDataProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _ExploreIdProperty;
		
		private uFrame.MVVM.ViewModels.ModelCollection<ExploreRoleItemViewModel> _ExploreRoleItem;
		private uFrame.MVVM.ViewModels.ModelCollection<ExploreRoleDialogItemViewModel> _ExploreRoleDialogItem;
		private uFrame.MVVM.ViewModels.Signal<IdChangeCommand> _IdChange;





		public virtual uFrame.MVVM.ViewModels.P<string> ExploreCompleteDataProperty
		{
			get
			{
			 	return _ExploreCompleteDataProperty;
			}
            set
            {
                _ExploreCompleteDataProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> ExploreIdProperty
		{
			get
			{
			 	return _ExploreIdProperty;
			}
            set
            {
                _ExploreIdProperty = value;
            }
		}
		
		/// <summary>
		/// Value accessors read and write through the observable, so a set goes to that observable
		/// and its subscribers. Called before Bind, they throw a NullReferenceException on the null
		/// field.
		/// </summary>
		public virtual string ExploreCompleteData
		{
			get
			{
			 	return ExploreCompleteDataProperty.Value;
			}
			set
			{
			 	ExploreCompleteDataProperty.Value = value;
			}
		}
		
		/// <summary>
		/// ExploreId is a string here, while the role and dialog item view models hold ExploreId as
		/// an int.
		/// </summary>
		public virtual string ExploreId
		{
			get
			{
			 	return ExploreIdProperty.Value;
			}
			set
			{
			 	ExploreIdProperty.Value = value;
			}
		}
		
		public virtual ModelCollection<ExploreRoleItemViewModel> ExploreRoleItem
		{
			get
			{
			 	return _ExploreRoleItem;
			}
            set
            {
                _ExploreRoleItem = value;
            }
		}
		
		public virtual ModelCollection<ExploreRoleDialogItemViewModel> ExploreRoleDialogItem
		{
			get
			{
			 	return _ExploreRoleDialogItem;
			}
            set
            {
                _ExploreRoleDialogItem = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<IdChangeCommand> IdChange
		{
			get
			{
			 	return _IdChange;
			}
            set
            {
                _IdChange = value;
            }
		}

		public ExploreARViewModelBase(IEventAggregator aggregator) : 
				base(aggregator) {
		}

		public override void Bind() {
			base.Bind();
			// The signal and properties are created here rather than in the constructor. The
			// string passed to each is its registered name, and it equals the key Read and Write
			// use for the same value.
			IdChange = new uFrame.MVVM.ViewModels.Signal<IdChangeCommand>(this);
			_ExploreCompleteDataProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ExploreCompleteData");
			
			_ExploreIdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ExploreId");
			
			// Bind assigns new collection instances each time it runs, so a list obtained before a
			// re-bind is no longer the one this view model exposes.
			_ExploreRoleItem = new uFrame.MVVM.ViewModels.ModelCollection<ExploreRoleItemViewModel>(this, "ExploreRoleItem");
			_ExploreRoleDialogItem = new uFrame.MVVM.ViewModels.ModelCollection<ExploreRoleDialogItemViewModel>(this, "ExploreRoleDialogItem");
			
		}
		public virtual void ExecuteIdChange() {
			// Sends a new command with no Sender set, unlike the view's ExecuteIdChange overloads,
			// which set Sender to this view model before sending.
			IdChange.OnNext(new IdChangeCommand());
			
		}
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			ExploreCompleteData = stream.DeserializeString("ExploreCompleteData");
			ExploreId = stream.DeserializeString("ExploreId");
			// Collections are read only from deep streams; on a shallow stream they keep whatever
			// items they already hold. On a deep read, Clear before AddRange makes the result a
			// replacement rather than an append: a list of 3 items read from a stream carrying 2
			// ends with 2.
			if (stream.DeepSerialize)
			{
				ExploreRoleItem.Clear();
				ExploreRoleItem.AddRange(stream.DeserializeObjectArray<ExploreRoleItemViewModel>("ExploreRoleItem"));
			}
			if (stream.DeepSerialize)
			{
				ExploreRoleDialogItem.Clear();
				ExploreRoleDialogItem.AddRange(stream.DeserializeObjectArray<ExploreRoleDialogItemViewModel>("ExploreRoleDialogItem"));
			}
		}
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeString("ExploreCompleteData", ExploreCompleteData);
			stream.SerializeString("ExploreId", ExploreId);
			// Writes mirror Read key for key, including the deep-only collections, so a shallow
			// write followed by a shallow read restores just the two strings.
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<ExploreRoleItemViewModel>("ExploreRoleItem", ExploreRoleItem);
			}
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<ExploreRoleDialogItemViewModel>("ExploreRoleDialogItem", ExploreRoleDialogItem);
			}
		}

		/// <summary>
		/// Collect all commands available on this object
		/// </summary>
		protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			// IdChange is listed with ParameterType set to void, matching the parameterless
			// IdChangeCommand that ExecuteIdChange sends.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("IdChange", IdChange) { ParameterType = typeof (void)});
		}

		/// <summary>
		/// Collect all properties available on this object
		/// </summary>
		protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreCompleteDataProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
			// Both collections are registered with the first two flags true, unlike the scalar
			// properties above, which pass all four flags false.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreRoleItem, true, true, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreRoleDialogItem, true, true, false, false));
		}

	}

}
