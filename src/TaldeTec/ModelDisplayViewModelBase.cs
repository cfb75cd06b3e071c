/*
 * Holds the role-model entries for the model display screen as one ModelCollection of
 * ModelDisplayAniViewModel items, which Bind creates. The collection takes part in Read and Write
 * only when the stream asks for deep serialization; otherwise it is left as it is.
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
    /// The role models that can be displayed, one entry per explore point. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class ModelDisplayViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Null until Bind. ModelDisplayAnis returns this field directly, so Read, Write or any
        /// caller that runs before Bind meets null.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<ModelDisplayAniViewModel> _ModelDisplayAnis;
        
        public ModelDisplayViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<ModelDisplayAniViewModel> ModelDisplayAnis
        {
            get
            {
                return this._ModelDisplayAnis;
            }
            set
            {
                this._ModelDisplayAnis = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this._ModelDisplayAnis = new uFrame.MVVM.ViewModels.ModelCollection<ModelDisplayAniViewModel>(this, "ModelDisplayAnis");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // On a shallow read the current entries are kept untouched.
            if (stream.DeepSerialize)
            {
                // Clearing first makes Read replace the entries rather than add to them: reading a
                // stream of three items into a collection of five leaves three, not eight.
                this.ModelDisplayAnis.Clear();
                this.ModelDisplayAnis.AddRange(stream.DeserializeObjectArray<ModelDisplayAniViewModel>("ModelDisplayAnis"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("ModelDisplayAnis", this.ModelDisplayAnis);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Registered with the first two flags true, unlike the plain-value properties
            // elsewhere, which pass four false flags.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ModelDisplayAnis, true, true, false, false));
        }
    }
}
