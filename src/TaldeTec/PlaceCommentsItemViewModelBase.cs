/*
 * A view model base that declares no members of its own: every override only calls the uFrame
 * ViewModel base, so binding, serialization and the command and property lists come from that base
 * alone. PlaceCommentsItemViewModel derives from it and passes its event aggregator through.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// One comment of a place; it carries no data of its own. The property objects, collections and
    /// signals are null until Bind runs.
    /// </summary>
    public class PlaceCommentsItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        public PlaceCommentsItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        
        /// <summary>
        /// Read and Write add nothing to the stream, so saved state holds only what the base
        /// writes; a property added here belongs in both.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        /// <summary>
        /// No commands or properties are added, so these lists hold only the base's entries.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
}
