/*
 * Tracks answer-item view models for the MVVM framework. The framework calls Initialize on each
 * new view model. Initialize casts it and passes it to InitializeAnswerItem, which adds it to the
 * injected manager. DisposingViewModel removes it again, so the manager lists items from
 * initialization until disposal. The manager must be injected before any of these calls, and
 * AnswerItemViewModels reads straight through it.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace TaldeTec
{
    public class AnswerItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<AnswerItemViewModel> _AnswerItemViewModelManager;

        public AnswerItemControllerBase()
        {

        }
        
        /// <summary>
        /// Filled by the container under the key AnswerItem.
        /// </summary>
        [uFrame.IOC.Inject("AnswerItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AnswerItemViewModel> AnswerItemViewModelManager
        {
            get
            {
                return _AnswerItemViewModelManager;
            }
            set
            {
                _AnswerItemViewModelManager = value;
            }
        }
        
        public IEnumerable<AnswerItemViewModel> AnswerItemViewModels
        {
            get
            {
                return AnswerItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeAnswerItem(((AnswerItemViewModel)(viewModel)));
        }
        
        public virtual AnswerItemViewModel CreateAnswerItem()
        {
            // Each call passes a fresh GUID string to Create as the identifier, so no two calls
            // share one.
            return ((AnswerItemViewModel)(Create(Guid.NewGuid().ToString())));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new AnswerItemViewModel(EventAggregator);
        }
        
        public virtual void InitializeAnswerItem(AnswerItemViewModel viewModel)
        {
            AnswerItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            AnswerItemViewModelManager.Remove(viewModel);
        }
    }
}
