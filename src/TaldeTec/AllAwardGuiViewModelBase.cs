/*
 * Defines the view-model base behind the award list: a bool flag IsNull, an observable collection
 * of OneAwardViewModel entries, and a GetAllAwards signal with its empty command type. Bind
 * creates all three observables, so it has to run before IsNull, OneAwards or ExecuteGetAllAwards
 * are used. Read and Write save and restore the flag under the key "IsNull" and, only on deep
 * serialization, the collection under "OneAwards". FillCommands and FillProperties register the
 * signal and both observables in the framework's lists.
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
	/// Carries no data; ExecuteGetAllAwards pushes a new instance through GetAllAwards on each
	/// call.
	/// </summary>
	public class GetAllAwardsCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
	}
	public class AllAwardGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
		
		private uFrame.MVVM.ViewModels.P<bool> _IsNullProperty;
		
		private uFrame.MVVM.ViewModels.ModelCollection<OneAwardViewModel> _OneAwards;
		
		private uFrame.MVVM.ViewModels.Signal<GetAllAwardsCommand> _GetAllAwards;
		
		public AllAwardGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
		
		/// <summary>
		/// Generated Property
		/// </summary>
		public virtual uFrame.MVVM.ViewModels.P<bool> IsNullProperty {
			get {
				return this._IsNullProperty;
			}
			set {
				this._IsNullProperty = value;
			}
		}
		
		/// <summary>
		/// Generated Property
		/// </summary>
		public virtual bool IsNull {
			get {
				return this.IsNullProperty.Value;
			}
			set {
				this.IsNullProperty.Value = value;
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
		public virtual uFrame.MVVM.ViewModels.Signal<GetAllAwardsCommand> GetAllAwards {
			get {
				return this._GetAllAwards;
			}
			set {
				this._GetAllAwards = value;
			}
		}
		
		/// <summary>
		/// Bind all of the observables in this instance.
		/// </summary>
		public override void Bind() {
			base.Bind();
			// The observables are created here and not in the constructor, so the properties stay
			// null until Bind runs; the name strings given here match the keys used by Read and
			// Write.
			this.GetAllAwards = new uFrame.MVVM.ViewModels.Signal<GetAllAwardsCommand>(this);
			this._IsNullProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsNull");
			this._OneAwards = new uFrame.MVVM.ViewModels.ModelCollection<OneAwardViewModel>(this, "OneAwards");
		}
		
		/// <summary>
		/// Sends a fresh command on the signal, and subscribers attached to GetAllAwards receive
		/// it.
		/// </summary>
		public virtual void ExecuteGetAllAwards() {
			this.GetAllAwards.OnNext(new GetAllAwardsCommand());
		}
		
		public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Read(stream);
			this.IsNull = stream.DeserializeBool("IsNull");
			// A shallow stream restores only the flag and leaves the current collection contents
			// as they are.
			if (stream.DeepSerialize) {
				// Clearing first makes the read replace the entries; without it, reading twice
				// would hold each entry twice.
				this.OneAwards.Clear();
				this.OneAwards.AddRange(stream.DeserializeObjectArray<OneAwardViewModel>("OneAwards"));
			}
		}
		
		public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeBool("IsNull", this.IsNull);
			if (stream.DeepSerialize) {
				stream.SerializeArray<OneAwardViewModel>("OneAwards", this.OneAwards);
			}
		}
		
		protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
			base.FillCommands(list);
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAllAwards", GetAllAwards) { ParameterType = typeof(void) });
		}
		
		protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsNullProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OneAwards, true, true, false, false));
		}
	}
}
