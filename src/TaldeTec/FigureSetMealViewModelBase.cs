/*
 * Holds the state of a figure set meal view: a refresh flag, a set meal id, a collection of
 * FigureSetMealItemViewModel entries and a RefreshSetMeal signal that carries an int. Bind creates
 * all four. ExecuteRefreshSetMeal wraps an int in a RefreshSetMealCommand and pushes it through
 * the signal, and FillCommands registers that signal with an int parameter type. Read and Write
 * handle the flag and the id on every call, but include the item collection only when the stream's
 * DeepSerialize is set.
 */
using UnityEngine;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Json;
using uFrame.Kernel.Serialization;
namespace TaldeTec{ 
    public class FigureSetMealViewModelBase : ViewModel {
        
        private P<bool> _IsRefreshViewProperty;
        
        private P<int> _SetMealIdProperty;
        
        /// <summary>
        /// The item list. FillProperties registers it with its first two flags true, unlike the
        /// scalar values, whose flags are all false.
        /// </summary>
        private ModelCollection<FigureSetMealItemViewModel> _FigureSetMealItems;
        
        private Signal<RefreshSetMealCommand> _RefreshSetMeal;
        
        public FigureSetMealViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<bool> IsRefreshViewProperty {
            get {
                return this._IsRefreshViewProperty;
            }
            set {
                this._IsRefreshViewProperty = value;
            }
        }
        
        public virtual P<int> SetMealIdProperty {
            get {
                return this._SetMealIdProperty;
            }
            set {
                this._SetMealIdProperty = value;
            }
        }
        
        public virtual bool IsRefreshView {
            get {
                return this.IsRefreshViewProperty.Value;
            }
            set {
                this.IsRefreshViewProperty.Value = value;
            }
        }
        
        public virtual int SetMealId {
            get {
                return this.SetMealIdProperty.Value;
            }
            set {
                this.SetMealIdProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<FigureSetMealItemViewModel> FigureSetMealItems {
            get {
                return this._FigureSetMealItems;
            }
            set {
                this._FigureSetMealItems = value;
            }
        }
        
        /// <summary>
        /// Settable, so a caller can replace the signal; ExecuteRefreshSetMeal and FillCommands use
        /// whichever instance is current.
        /// </summary>
        public virtual Signal<RefreshSetMealCommand> RefreshSetMeal {
            get {
                return this._RefreshSetMeal;
            }
            set {
                this._RefreshSetMeal = value;
            }
        }
        
        /// <summary>
        /// ExecuteRefreshSetMeal and FillCommands both dereference RefreshSetMeal, and the typed
        /// accessors dereference the property objects, so all of them depend on this having run.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.RefreshSetMeal = new Signal<RefreshSetMealCommand>(this);
            this._IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            this._SetMealIdProperty = new P<int>(this, "SetMealId");
            this._FigureSetMealItems = new ModelCollection<FigureSetMealItemViewModel>(this, "FigureSetMealItems");
        }
        
        /// <summary>
        /// Example: ExecuteRefreshSetMeal(7) builds a new RefreshSetMealCommand with Argument 7 and
        /// passes it to RefreshSetMeal.OnNext. Each call makes its own command object.
        /// </summary>
        public virtual void ExecuteRefreshSetMeal(int argument) {
            this.RefreshSetMeal.OnNext(new RefreshSetMealCommand() {
                        Argument = argument});
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.IsRefreshView = stream.DeserializeBool("IsRefreshView");
            this.SetMealId = stream.DeserializeInt("SetMealId");
            // The collection is read only from deep streams. A shallow read leaves the current
            // items untouched.
            if (stream.DeepSerialize) {
                // Clearing before AddRange makes the read replace the list rather than append to
                // it. Three current items plus a stored array of two leave exactly those two.
                this.FigureSetMealItems.Clear();
                this.FigureSetMealItems.AddRange(stream.DeserializeObjectArray<FigureSetMealItemViewModel>("FigureSetMealItems"));
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsRefreshView", this.IsRefreshView);
            stream.SerializeInt("SetMealId", this.SetMealId);
            // Mirrors Read: items are written only to deep streams, so a shallow save carries no
            // item data to restore.
            if (stream.DeepSerialize) {
                stream.SerializeArray<FigureSetMealItemViewModel>("FigureSetMealItems", this.FigureSetMealItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType int matches the argument type that ExecuteRefreshSetMeal takes.
            list.Add(new ViewModelCommandInfo("RefreshSetMeal", this.RefreshSetMeal) {
                        ParameterType = typeof(int)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsRefreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SetMealIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FigureSetMealItems, true, true, false, false));
        }
    }
}
