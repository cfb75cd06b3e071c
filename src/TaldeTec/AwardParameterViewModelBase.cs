/*
 * Holds two string properties, Title and Content, and no commands. Bind creates the property
 * objects, and the Title and Content accessors read and write their Value, so they fail before
 * Bind. Read and Write carry both strings on every pass, not only on deep ones, in the same order
 * and under keys equal to the property names.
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
    /// One parameter line of an award: a title and its content. The property objects, collections
    /// and signals are null until Bind runs.
    /// </summary>
    public class AwardParameterViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _TitleProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ContentProperty;
        
        public AwardParameterViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TitleProperty
        {
            get
            {
                return this._TitleProperty;
            }
            set
            {
                this._TitleProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty
        {
            get
            {
                return this._ContentProperty;
            }
            set
            {
                this._ContentProperty = value;
            }
        }
        
        /// <summary>
        /// Plain accessor over TitleProperty.Value; Content below works the same way over
        /// ContentProperty.
        /// </summary>
        public virtual string Title
        {
            get
            {
                return this.TitleProperty.Value;
            }
            set
            {
                this.TitleProperty.Value = value;
            }
        }
        
        public virtual string Content
        {
            get
            {
                return this.ContentProperty.Value;
            }
            set
            {
                this.ContentProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The names passed here, Title and Content, are also the stream keys in Read and
            // Write.
            this._TitleProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Title");
            this._ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Both strings are read on every pass; nothing in this class depends on DeepSerialize.
            this.Title = stream.DeserializeString("Title");
            this.Content = stream.DeserializeString("Content");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Title", this.Title);
            stream.SerializeString("Content", this.Content);
        }
        
        /// <summary>
        /// Only the base commands are listed; this view model adds none.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Both strings are registered with all four flags false, like the other plain values.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TitleProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ContentProperty, false, false, false, false));
        }
    }
}
