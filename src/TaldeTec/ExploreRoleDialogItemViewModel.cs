/*
 * Holds one dialog entry for the explore screen as observable values: two strings, IconName and
 * Content, and three ints. Bind creates all five properties. The value accessors, Read, Write and
 * FillProperties need Bind to have run, since the backing fields are null until then. Read and
 * Write move every field under a key equal to its name, with no deep-only part, and the class
 * declares no commands of its own.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;


namespace TaldeTec
{
	/// <summary>
	/// Concrete class with no members of its own; instances of this type fill ExploreARViewModel's
	/// ExploreRoleDialogItem collection.
	/// </summary>
	public class ExploreRoleDialogItemViewModel : ExploreRoleDialogItemViewModelBase {
		

        public ExploreRoleDialogItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }

	}
	
	
	public class ExploreRoleDialogItemViewModelBase : ViewModel {
		/// <summary>
		/// Backing observables stay null until Bind; each property wrapper below returns or
		/// replaces its field as it is.
		/// </summary>
		private uFrame.MVVM.ViewModels.P<string> _IconNameProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _ContentProperty;
		
		private uFrame.MVVM.ViewModels.P<int> _RoleIdProperty;
		
		private uFrame.MVVM.ViewModels.P<int> _IdProperty;
		
		private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;






		public virtual uFrame.MVVM.ViewModels.P<string> IconNameProperty
		{
			get
			{
			 	return _IconNameProperty;
			}
            set
            {
                _IconNameProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty
		{
			get
			{
			 	return _ContentProperty;
			}
            set
            {
                _ContentProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<int> RoleIdProperty
		{
			get
			{
			 	return _RoleIdProperty;
			}
            set
            {
                _RoleIdProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<int> IdProperty
		{
			get
			{
			 	return _IdProperty;
			}
            set
            {
                _IdProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<int> ExploreIdProperty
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
		/// Value accessors go through the observables, so a set reaches that property's
		/// subscribers. Calling any of them before Bind throws a NullReferenceException on the null
		/// field.
		/// </summary>
		public virtual string IconName
		{
			get
			{
			 	return IconNameProperty.Value;
			}
			set
			{
			 	IconNameProperty.Value = value;
			}
		}
		
		public virtual string Content
		{
			get
			{
			 	return ContentProperty.Value;
			}
			set
			{
			 	ContentProperty.Value = value;
			}
		}
		
		public virtual int RoleId
		{
			get
			{
			 	return RoleIdProperty.Value;
			}
			set
			{
			 	RoleIdProperty.Value = value;
			}
		}
		
		public virtual int Id
		{
			get
			{
			 	return IdProperty.Value;
			}
			set
			{
			 	IdProperty.Value = value;
			}
		}
		
		/// <summary>
		/// ExploreId is an int here, while ExploreARViewModel stores its ExploreId as a string, so
		/// comparing the two needs a conversion.
		/// </summary>
		public virtual int ExploreId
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

		public ExploreRoleDialogItemViewModelBase(IEventAggregator aggregator) : 
				base(aggregator) {
		}

		public override void Bind() {
			base.Bind();
			// Each observable is named with the same string that Read and Write use as its key.
			_IconNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconName");
			
			_ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");
			
			_RoleIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RoleId");
			
			_IdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Id");
			
			_ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
			
			
		}
		/// <summary>
		/// Reads all five fields on every stream, deep or shallow, because none of them is a
		/// collection. This object is only read at all when the parent reads its dialog collection
		/// on a deep stream.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			IconName = stream.DeserializeString("IconName");
			Content = stream.DeserializeString("Content");
			RoleId = stream.DeserializeInt("RoleId");
			Id = stream.DeserializeInt("Id");
			ExploreId = stream.DeserializeInt("ExploreId");
		}
		/// <summary>
		/// Key strings here must stay identical to those in Read; a key renamed on one side only
		/// leaves that field unrestored after a round trip.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeString("IconName", IconName);
			stream.SerializeString("Content", Content);
			stream.SerializeInt("RoleId", RoleId);
			stream.SerializeInt("Id", Id);
			stream.SerializeInt("ExploreId", ExploreId);
		}

		/// <summary>
		/// Collect all commands available on this object
		/// </summary>
		protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
		{
			// Only the base commands are added; this view model declares none.
			base.FillCommands(list);
		}

		/// <summary>
		/// Collect all properties available on this object
		/// </summary>
		protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			
			// All five are scalar properties, registered with the four flags false in the same
			// order Bind creates them.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RoleIdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
		}

	}

}
