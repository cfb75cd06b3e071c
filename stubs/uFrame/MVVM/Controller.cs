// Stand-in for uFrame.MVVM.Controller (uFrame MVVM): a service that creates view models (CreateEmpty, then Initialize, which the generated controllers override to hook up their command handlers) and is told when one is disposed.
using System;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace uFrame.MVVM
{
    public class Controller : SystemService
    {
        /// <summary>A new, uninitialized view model of this controller's type; the generated controllers override it.</summary>
        public virtual ViewModel CreateEmpty()
        {
            return null;
        }

        /// <summary>Creates a view model with that identifier, initializes it and registers it in the container under the identifier (views find it by it).</summary>
        public virtual ViewModel Create(string identifier)
        {
            var viewModel = CreateInitialized(identifier);
            Container.RegisterInstance(viewModel.GetType(), viewModel, viewModel.Identifier, false);
            return viewModel;
        }

        /// <summary>Creates and initializes a view model with a new identifier, without registering it.</summary>
        public ViewModel Create()
        {
            return CreateInitialized(Guid.NewGuid().ToString());
        }

        private ViewModel CreateInitialized(string identifier)
        {
            var viewModel = CreateEmpty();
            if (viewModel == null)
            {
                throw new InvalidOperationException(GetType().Name + " creates no view model (CreateEmpty returned null).");
            }

            viewModel.Identifier = identifier;
            Initialize(viewModel);
            return viewModel;
        }

        /// <summary>A new view model of that type, created and initialized by the controller of its type.</summary>
        public TViewModel CreateViewModel<TViewModel>() where TViewModel : ViewModel
        {
            return MVVMKernelExtensions.CreateViewModel<TViewModel>();
        }

        /// <summary>Called for every view model this controller creates or is handed; the overrides set the command handlers and add it to the manager.</summary>
        public virtual void Initialize(ViewModel viewModel)
        {
            viewModel.Controller = this;
        }

        /// <summary>Called when a view model this controller initialized is disposed.</summary>
        public virtual void DisposingViewModel(ViewModel viewModel)
        {
        }
    }
}
