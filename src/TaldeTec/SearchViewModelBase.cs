/*
 * View model for the search screen, holding one collection of strings, HistoryItems. The
 * collection is created in Bind and registered with the framework in FillProperties.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class SearchViewModelBase : ViewModel {
        /// <summary>
        /// Null until Bind runs; Bind replaces any collection assigned earlier through the setter.
        /// </summary>
        private ModelCollection<string> _HistoryItems;
        
        public SearchViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }
        
        public virtual ModelCollection<string> HistoryItems {
            get {
                return _HistoryItems;
            }
            set {
                _HistoryItems = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            _HistoryItems = new ModelCollection<string>(this, "HistoryItems");
        }
        
        /// <summary>
        /// Reads and writes nothing beyond the base, so HistoryItems is not carried through
        /// serialization.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // The second flag is true here, the only difference from the all-false flags used for
            // the string properties in SituationItemViewModelBase.
            list.Add(new ViewModelPropertyInfo(_HistoryItems, false, true, false, false));
        }
    }
}
