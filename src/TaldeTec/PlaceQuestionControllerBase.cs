/*
 * Keeps quiz view models registered with the injected manager. The framework's Initialize casts
 * each new view model and passes it to InitializePlaceQuestion. That method adds the view model to
 * the manager and is the hook PlaceQuestionController overrides to start loading.
 * DisposingViewModel removes the view model again. The manager must be injected before either
 * call, and PlaceQuestionViewModels reads straight through it.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace TaldeTec
{
    public class PlaceQuestionControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<PlaceQuestionViewModel> _PlaceQuestionViewModelManager;

        public PlaceQuestionControllerBase()
        {

        }
        
        /// <summary>
        /// Supplied by the container under the key PlaceQuestion.
        /// </summary>
        [uFrame.IOC.Inject("PlaceQuestion")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PlaceQuestionViewModel> PlaceQuestionViewModelManager
        {
            get
            {
                return _PlaceQuestionViewModelManager;
            }
            set
            {
                _PlaceQuestionViewModelManager = value;
            }
        }
        
        public IEnumerable<PlaceQuestionViewModel> PlaceQuestionViewModels
        {
            get
            {
                return PlaceQuestionViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializePlaceQuestion(((PlaceQuestionViewModel)(viewModel)));
        }
        
        public virtual PlaceQuestionViewModel CreatePlaceQuestion()
        {
            // A new GUID string is passed to Create as the identifier, so each call gets a
            // distinct one.
            return ((PlaceQuestionViewModel)(Create(Guid.NewGuid().ToString())));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PlaceQuestionViewModel(EventAggregator);
        }
        
        public virtual void InitializePlaceQuestion(PlaceQuestionViewModel viewModel)
        {
            PlaceQuestionViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PlaceQuestionViewModelManager.Remove(viewModel);
        }
    }
}
