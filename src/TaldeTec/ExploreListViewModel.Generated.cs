/*
 * Defines the generated base view model for an explore list in uFrame MVVM: six scalar values, a
 * collection of ExploreItemViewModel children and a RefreshData signal. Bind must run before any
 * plain-value property is used, because it creates every backing object that those properties read
 * through. Read and Write move the scalars under fixed string keys, and move the child collection
 * only when the stream's DeepSerialize flag is set. FillCommands and FillProperties describe the
 * signal and each backing field to the framework by adding entries to lists it supplies.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
namespace TaldeTec {
	public class ExploreListViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
	
		/// <summary>
		/// The aggregator only goes to the base constructor; every backing field stays null here
		/// until Bind assigns it.
		/// </summary>
		public ExploreListViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }
	
		private P<bool> _IsFreshViewProperty;
	
		private P<float> _CompleteProperty;
	
		private P<int> _RouteIdProperty;
	
		private P<string> _RouteNameProperty;
	
		private P<string> _ProcessProperty;
	
		private P<string> _PlayTimeProperty;
	
		private ModelCollection<ExploreItemViewModel> _ExploreItems;
	
		private Signal<RefreshDataCommand> _RefreshData;
	
			
	
		/// <summary>
		/// The setter replaces the whole backing object, not its value, so code already holding the
		/// previous object keeps seeing that one.
		/// </summary>
		public virtual P<bool> IsFreshViewProperty {
			get { return _IsFreshViewProperty; }
			set { _IsFreshViewProperty = value;}
		}
	
		public virtual P<float> CompleteProperty {
			get { return _CompleteProperty; }
			set { _CompleteProperty = value;}
		}
	
		public virtual P<int> RouteIdProperty {
			get { return _RouteIdProperty; }
			set { _RouteIdProperty = value;}
		}
	
		public virtual P<string> RouteNameProperty {
			get { return _RouteNameProperty; }
			set { _RouteNameProperty = value;}
		}
	
		public virtual P<string> ProcessProperty {
			get { return _ProcessProperty; }
			set { _ProcessProperty = value;}
		}
	
		public virtual P<string> PlayTimeProperty {
			get { return _PlayTimeProperty; }
			set { _PlayTimeProperty = value;}
		}
	
		public virtual ModelCollection<ExploreItemViewModel> ExploreItems {
			get { return _ExploreItems; }
			set { _ExploreItems = value;}
		}
	
		public virtual Signal<RefreshDataCommand> RefreshData {
			get { return _RefreshData; }
			set { _RefreshData = value;}
		}
	
	    /// <summary>
	    /// Each plain-value accessor goes through Value on its backing object, so using one before
	    /// Bind throws a NullReferenceException.
	    /// </summary>
	    public virtual bool IsFreshView {
	        get { return IsFreshViewProperty.Value;  }
	        set { IsFreshViewProperty.Value = value; }
	    }
	
	    public virtual float Complete {
	        get { return CompleteProperty.Value;  }
	        set { CompleteProperty.Value = value; }
	    }
	
	    public virtual int RouteId {
	        get { return RouteIdProperty.Value;  }
	        set { RouteIdProperty.Value = value; }
	    }
	
	    public virtual string RouteName {
	        get { return RouteNameProperty.Value;  }
	        set { RouteNameProperty.Value = value; }
	    }
	
	    public virtual string Process {
	        get { return ProcessProperty.Value;  }
	        set { ProcessProperty.Value = value; }
	    }
	
	    public virtual string PlayTime {
	        get { return PlayTimeProperty.Value;  }
	        set { PlayTimeProperty.Value = value; }
	    }
	
		public override void Bind() {
			// The base binding runs first, and only then are this class's signal, properties and
			// collection created.
			base.Bind();
			RefreshData = new Signal<RefreshDataCommand>(this);
			
			_IsFreshViewProperty = new P<bool>(this, "IsFreshView");
			_CompleteProperty = new P<float>(this, "Complete");
			_RouteIdProperty = new P<int>(this, "RouteId");
			_RouteNameProperty = new P<string>(this, "RouteName");
			_ProcessProperty = new P<string>(this, "Process");
			_PlayTimeProperty = new P<string>(this, "PlayTime");
			_ExploreItems = new ModelCollection<ExploreItemViewModel>(this, "ExploreItems");
			
		}
	
		/// <summary>
		/// Each call sends a fresh RefreshDataCommand with no fields set to whatever is subscribed
		/// to RefreshData.
		/// </summary>
		public virtual void ExecuteRefreshData() {
			RefreshData.OnNext(new RefreshDataCommand() );
		}
	
		public override void Read(ISerializerStream stream) {
			base.Read(stream);
			
			// The keys here must match those used in Write, or a round trip loses the value.
			IsFreshView = stream.DeserializeBool("IsFreshView");
			Complete = stream.DeserializeFloat("Complete");
			RouteId = stream.DeserializeInt("RouteId");
			RouteName = stream.DeserializeString("RouteName");
			Process = stream.DeserializeString("Process");
			PlayTime = stream.DeserializeString("PlayTime");
			// Without DeepSerialize the existing ExploreItems stay as they are; with it the
			// collection is cleared first, so read entries replace the old ones instead of being
			// appended.
			if (stream.DeepSerialize) {
				ExploreItems.Clear();
				ExploreItems.AddRange(stream.DeserializeObjectArray<ExploreItemViewModel>("ExploreItems"));
			}
		}
	
		public override void Write(ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeBool("IsFreshView",IsFreshView);
			stream.SerializeFloat("Complete",Complete);
			stream.SerializeInt("RouteId",RouteId);
			stream.SerializeString("RouteName",RouteName);
			stream.SerializeString("Process",Process);
			stream.SerializeString("PlayTime",PlayTime);
			// Mirrors Read: children are written only under the same DeepSerialize condition that
			// Read checks, so shallow streams never carry the ExploreItems key.
			if (stream.DeepSerialize) {
				stream.SerializeArray<ExploreItemViewModel>("ExploreItems",ExploreItems);
			}
		}
	
		protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
			base.FillCommands(list);
			
			// The command is listed with parameter type void, matching ExecuteRefreshData, which
			// takes no argument.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshData", RefreshData){ ParameterType = typeof(void) });
		}
	
		protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsFreshViewProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CompleteProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RouteNameProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ProcessProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlayTimeProperty, false, false, false, false));
			// Only the collection entry passes true for the first two flags; the six scalar
			// entries pass false for all four.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreItems, true, true, false, false));
		}
	
	}
}
