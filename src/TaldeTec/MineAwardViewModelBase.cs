/*
 * Defines the view-model base for the player's own awards: a bool IsNullAward flag, an observable
 * OneAwardViewModel collection, and a GetAwards signal with its empty command type. Bind creates
 * the three observables, and IsNullAward, OneAwards and ExecuteGetAwards all depend on it having
 * run. Write stores the flag under "IsNullAward" and, only for deep serialization, the collection
 * under "OneAwards"; Read restores them with the same keys. The signal and both observables are
 * added to the framework's command and property lists.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
	/// <summary>
	/// Carries no data; ExecuteGetAwards sends a new instance on each call.
	/// </summary>
	public class GetAwardsCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
	}
	public class MineAwardViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
		
		private uFrame.MVVM.ViewModels.P<bool> _IsNullAwardProperty;
		
		private uFrame.MVVM.ViewModels.ModelCollection<OneAwardViewModel> _OneAwards;
		
		private uFrame.MVVM.ViewModels.Signal<GetAwardsCommand> _GetAwards;
		
		public MineAwardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
		
		/// <summary>
		/// Generated Property
		/// </summary>
		public virtual uFrame.MVVM.ViewModels.P<bool> IsNullAwardProperty {
			get {
				return this._IsNullAwardProperty;
			}
			set {
				this._IsNullAwardProperty = value;
			}
		}
		
		/// <summary>
		/// Generated Property
		/// </summary>
		public virtual bool IsNullAward {
			get {
				return this.IsNullAwardProperty.Value;
			}
			set {
				this.IsNullAwardProperty.Value = value;
			}
		}
		
		/// <summary>
		/// Generated Property
		/// </summary>
		public virtual uFrame.MVVM.ViewModels.ModelCollection<OneAwardViewModel> OneAwards {
			get {
				return this._OneAwards;
			}
			set {
				this._OneAwards = value;
			}
		}
		
		/// <summary>
		/// Generated Property
		/// </summary>
		public virtual uFrame.MVVM.ViewModels.Signal<GetAwardsCommand> GetAwards {
			get {
				return this._GetAwards;
			}
			set {
				this._GetAwards = value;
			}
		}
		
		/// <summary>
		/// Bind all of the observables in this instance.
		/// </summary>
		public override void Bind() {
			base.Bind();
			// Until this runs the three observables are null, and IsNullAward would fail on
			// access; the name strings must match the keys in Read and Write.
			this.GetAwards = new uFrame.MVVM.ViewModels.Signal<GetAwardsCommand>(this);
			this._IsNullAwardProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsNullAward");
			this._OneAwards = new uFrame.MVVM.ViewModels.ModelCollection<OneAwardViewModel>(this, "OneAwards");
		}
		
		/// <summary>
		/// Pushes a fresh command into GetAwards for any subscriber.
		/// </summary>
		public virtual void ExecuteGetAwards() {
			this.GetAwards.OnNext(new GetAwardsCommand());
		}
		
		public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Read(stream);
			this.IsNullAward = stream.DeserializeBool("IsNullAward");
			// Only deep serialization touches the collection; a shallow read keeps whatever
			// entries are already present.
			if (stream.DeepSerialize) {
				// Clearing before AddRange makes the deserialized array replace the list instead
				// of extending it.
				this.OneAwards.Clear();
				this.OneAwards.AddRange(stream.DeserializeObjectArray<OneAwardViewModel>("OneAwards"));
			}
		}
		
		public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeBool("IsNullAward", this.IsNullAward);
			if (stream.DeepSerialize) {
				stream.SerializeArray<OneAwardViewModel>("OneAwards", this.OneAwards);
			}
		}
		
		protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
			base.FillCommands(list);
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAwards", GetAwards) { ParameterType = typeof(void) });
		}
		
		protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsNullAwardProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OneAwards, true, true, false, false));
		}
	}
}
