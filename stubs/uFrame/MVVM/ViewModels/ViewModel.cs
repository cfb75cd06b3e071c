// Stand-in for uFrame.MVVM.ViewModels.ViewModel (uFrame MVVM): the base view model; the constructor runs Bind, which the generated view models override to create their P<T> properties and Signal<T> commands.
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace uFrame.MVVM.ViewModels
{
    public abstract class ViewModel : IUFSerializable, IDisposable, IDisposableContainer
    {
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        private List<ViewModelPropertyInfo> _properties;
        private List<ViewModelCommandInfo> _commands;
        private string _identifier;

        protected ViewModel(IEventAggregator aggregator)
        {
            Aggregator = aggregator ?? uFrameKernel.EventAggregator;
            Bind();
        }

        public IEventAggregator Aggregator { get; set; }

        /// <summary>The id views and the container know this view model by; a new GUID when none was given.</summary>
        public virtual string Identifier
        {
            get
            {
                if (string.IsNullOrEmpty(_identifier))
                {
                    _identifier = Guid.NewGuid().ToString();
                }

                return _identifier;
            }
            set { _identifier = value; }
        }

        /// <summary>The controller that initialized this view model; told when it is disposed.</summary>
        internal Controller Controller { get; set; }

        public List<ViewModelPropertyInfo> Properties
        {
            get
            {
                if (_properties == null)
                {
                    _properties = new List<ViewModelPropertyInfo>();
                    FillProperties(_properties);
                }

                return _properties;
            }
        }

        public List<ViewModelCommandInfo> Commands
        {
            get
            {
                if (_commands == null)
                {
                    _commands = new List<ViewModelCommandInfo>();
                    FillCommands(_commands);
                }

                return _commands;
            }
        }

        public virtual void Bind()
        {
        }

        public virtual void Read(ISerializerStream stream)
        {
        }

        public virtual void Write(ISerializerStream stream)
        {
        }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list)
        {
        }

        protected virtual void FillCommands(List<ViewModelCommandInfo> list)
        {
        }

        public void Publish<TEvent>(TEvent evt)
        {
            Aggregator.Publish(evt);
        }

        public void AddDisposable(IDisposable disposable)
        {
            _disposables.Add(disposable);
        }

        public virtual void Dispose()
        {
            if (Controller != null)
            {
                var controller = Controller;
                Controller = null;
                controller.DisposingViewModel(this);
            }

            foreach (var disposable in _disposables.ToArray())
            {
                disposable.Dispose();
            }

            _disposables.Clear();
        }

        public override string ToString()
        {
            return GetType().Name + " " + _identifier;
        }
    }
}
