/*
 * Holds the tap state for the explore screen as observable values: one bool and three strings.
 * Bind creates all four properties. The value accessors, Read, Write and FillProperties need it to
 * have run, because the backing fields are null until then. Read and Write move each field under a
 * key equal to its name, and the class declares no commands. TapViewBase seeds these values from
 * the inspector and binds Name and Audio.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;


namespace TaldeTec
{
	/// <summary>
	/// Concrete class with no members of its own; TapViewBase uses this type as its view model.
	/// </summary>
	public class TapViewModel : TapViewModelBase {
		

        public TapViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }

	}
	
	
	public class TapViewModelBase : ViewModel {
		/// <summary>
		/// Backing observables, assigned only in Bind; the property wrappers below hand them out or
		/// replace them.
		/// </summary>
		private uFrame.MVVM.ViewModels.P<bool> _IsCompleteProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _AudioProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _ExploreIdProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _NameProperty;






		public virtual uFrame.MVVM.ViewModels.P<bool> IsCompleteProperty
		{
			get
			{
			 	return _IsCompleteProperty;
			}
            set
            {
                _IsCompleteProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> AudioProperty
		{
			get
			{
			 	return _AudioProperty;
			}
            set
            {
                _AudioProperty = value;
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
		
		public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
		{
			get
			{
			 	return _NameProperty;
			}
            set
            {
                _NameProperty = value;
            }
		}
		
		/// <summary>
		/// Value accessors go through the observables, so a set reaches that property's
		/// subscribers, such as the AudioChanged binding in TapViewBase. A call made before Bind
		/// throws on the null field.
		/// </summary>
		public virtual bool IsComplete
		{
			get
			{
			 	return IsCompleteProperty.Value;
			}
			set
			{
			 	IsCompleteProperty.Value = value;
			}
		}
		
		public virtual string Audio
		{
			get
			{
			 	return AudioProperty.Value;
			}
			set
			{
			 	AudioProperty.Value = value;
			}
		}
		
		/// <summary>
		/// ExploreId is a string here, as in ExploreARViewModel, but an int in the role and dialog
		/// item view models.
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
		
		public virtual string Name
		{
			get
			{
			 	return NameProperty.Value;
			}
			set
			{
			 	NameProperty.Value = value;
			}
		}

		public TapViewModelBase(IEventAggregator aggregator) : 
				base(aggregator) {
		}

		public override void Bind() {
			base.Bind();
			_IsCompleteProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsComplete");
			
			_AudioProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Audio");
			
			_ExploreIdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ExploreId");
			
			_NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
			
		}
		/// <summary>
		/// Every field is read on any stream; none of them depends on DeepSerialize.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			IsComplete = stream.DeserializeBool("IsComplete");
			Audio = stream.DeserializeString("Audio");
			ExploreId = stream.DeserializeString("ExploreId");
			Name = stream.DeserializeString("Name");
		}
		/// <summary>
		/// Keys must match those in Read; renaming a key on one side only leaves that field
		/// unrestored after a round trip.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeBool("IsComplete", IsComplete);
			stream.SerializeString("Audio", Audio);
			stream.SerializeString("ExploreId", ExploreId);
			stream.SerializeString("Name", Name);
		}

		/// <summary>
		/// Collect all commands available on this object
		/// </summary>
		protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
		}

		/// <summary>
		/// Collect all properties available on this object
		/// </summary>
		protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			
			// All four properties are scalars and are registered with the four flags false, in the
			// same order Bind creates them.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsCompleteProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_AudioProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
		}

	}

}
