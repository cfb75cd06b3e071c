/*
 * Holds one role entry for the explore screen as observable values: two ints and six strings. Bind
 * creates all eight properties. Until it runs the backing fields are null, and the value
 * accessors, Read, Write and FillProperties cannot work on them. Read and Write copy each field
 * under a key equal to its property name, in the same order, and the class adds no commands.
 * Instances fill ExploreARViewModel's ExploreRoleItem collection, which carries them only on deep
 * streams.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;


namespace TaldeTec
{
	/// <summary>
	/// Concrete class with no members of its own; PlaceEventLoaderBase registers a view model
	/// manager and a controller for this type.
	/// </summary>
	public class ExploreRoleItemViewModel : ExploreRoleItemViewModelBase {
		

        public ExploreRoleItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }

	}
	
	
	public class ExploreRoleItemViewModelBase : ViewModel {
		/// <summary>
		/// Fields are assigned only in Bind; the property wrappers below only hand out or replace
		/// the field.
		/// </summary>
		private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _NameProperty;
		
		private uFrame.MVVM.ViewModels.P<int> _IdProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _TagNameProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _ModelNameProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _EventIntroductionProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _IntroductionProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _ImageNameProperty;
		
		
		
		
		
		
		
		
		
		
		/// <summary>
		/// The setter only swaps the field. Subscriptions made on the previous observable stay on
		/// that object, and bindings made afterwards attach to the new one.
		/// </summary>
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
		
		public virtual uFrame.MVVM.ViewModels.P<string> TagNameProperty
		{
			get
			{
			 	return _TagNameProperty;
			}
            set
            {
                _TagNameProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> ModelNameProperty
		{
			get
			{
			 	return _ModelNameProperty;
			}
            set
            {
                _ModelNameProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> EventIntroductionProperty
		{
			get
			{
			 	return _EventIntroductionProperty;
			}
            set
            {
                _EventIntroductionProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> IntroductionProperty
		{
			get
			{
			 	return _IntroductionProperty;
			}
            set
            {
                _IntroductionProperty = value;
            }
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> ImageNameProperty
		{
			get
			{
			 	return _ImageNameProperty;
			}
            set
            {
                _ImageNameProperty = value;
            }
		}
		
		/// <summary>
		/// ExploreId and Id are ints here; ExploreARViewModel keeps its ExploreId as a string, so
		/// the two differ in type.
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
		
		/// <summary>
		/// The string accessors read and write Value on their observable. Each set reaches that
		/// property's subscribers, and each call made before Bind throws on the null field.
		/// </summary>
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
		
		public virtual string TagName
		{
			get
			{
			 	return TagNameProperty.Value;
			}
			set
			{
			 	TagNameProperty.Value = value;
			}
		}
		
		public virtual string ModelName
		{
			get
			{
			 	return ModelNameProperty.Value;
			}
			set
			{
			 	ModelNameProperty.Value = value;
			}
		}
		
		public virtual string EventIntroduction
		{
			get
			{
			 	return EventIntroductionProperty.Value;
			}
			set
			{
			 	EventIntroductionProperty.Value = value;
			}
		}
		
		public virtual string Introduction
		{
			get
			{
			 	return IntroductionProperty.Value;
			}
			set
			{
			 	IntroductionProperty.Value = value;
			}
		}
		
		public virtual string ImageName
		{
			get
			{
			 	return ImageNameProperty.Value;
			}
			set
			{
			 	ImageNameProperty.Value = value;
			}
		}

		public ExploreRoleItemViewModelBase(IEventAggregator aggregator) : 
				base(aggregator) {
		}

		public override void Bind() {
			base.Bind();
			// Each name string equals the key used for the same field in Read and Write.
			_ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
			
			_NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
			
			_IdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Id");
			
			_TagNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "TagName");
			
			_ModelNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ModelName");
			
			_EventIntroductionProperty = new uFrame.MVVM.ViewModels.P<string>(this, "EventIntroduction");
			
			_IntroductionProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Introduction");
			
			_ImageNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ImageName");
			
			
			
		}
		/// <summary>
		/// All eight fields are read on every stream, with no DeepSerialize check of their own.
		/// Whether these items are read at all is decided by ExploreARViewModel, which deserializes
		/// its ExploreRoleItem collection only on deep streams.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			ExploreId = stream.DeserializeInt("ExploreId");
			Name = stream.DeserializeString("Name");
			Id = stream.DeserializeInt("Id");
			TagName = stream.DeserializeString("TagName");
			ModelName = stream.DeserializeString("ModelName");
			EventIntroduction = stream.DeserializeString("EventIntroduction");
			Introduction = stream.DeserializeString("Introduction");
			ImageName = stream.DeserializeString("ImageName");
		}
		/// <summary>
		/// Key strings must stay equal to those in Read; a key renamed on one side only leaves that
		/// field unrestored after a round trip.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeInt("ExploreId", ExploreId);
			stream.SerializeString("Name", Name);
			stream.SerializeInt("Id", Id);
			stream.SerializeString("TagName", TagName);
			stream.SerializeString("ModelName", ModelName);
			stream.SerializeString("EventIntroduction", EventIntroduction);
			stream.SerializeString("Introduction", Introduction);
			stream.SerializeString("ImageName", ImageName);
		}

		/// <summary>
		/// Collect all commands available on this object
		/// </summary>
		protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
		{
			// Only base commands are added; this view model declares none.
			base.FillCommands(list);
		}

		/// <summary>
		/// Collect all properties available on this object
		/// </summary>
		protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			
			// Scalar properties are registered with all four flags false, in the same order as
			// Bind creates them.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TagNameProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ModelNameProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_EventIntroductionProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IntroductionProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ImageNameProperty, false, false, false, false));
		}

	}

}
