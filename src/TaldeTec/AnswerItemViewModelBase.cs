/*
 * Answer-option view model holding one reactive text value, Content. Bind creates the backing
 * property, and Content reads and writes through it. Read and Write persist the value under the
 * key Content, and FillProperties exposes the property to the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

namespace TaldeTec
{
    public class AnswerItemViewModelBase : ViewModel
    {
        private P<string> _ContentProperty;

        public AnswerItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {

        }

        public virtual P<string> ContentProperty
        {
            get
            {
                return _ContentProperty;
            }
            set
            {
                _ContentProperty = value;
            }
        }

        /// <summary>
        /// Forwards to ContentProperty.Value, so Bind must have run first; before that the backing
        /// property is null.
        /// </summary>
        public virtual string Content
        {
            get
            {
                return ContentProperty.Value;
            }
            set
            {
                ContentProperty.Value = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            _ContentProperty = new P<string>(this, "Content");
        }

        /// <summary>
        /// Reads the base state first and then the Content string, in the same order that Write
        /// uses.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            Content = stream.DeserializeString("Content");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Content", Content);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
        }

    }

}
