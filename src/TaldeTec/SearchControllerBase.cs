/*
 * Controller base that creates SearchViewModel instances and keeps them registered in an injected
 * view-model manager. CreateSearch asks the base Controller to create one under a new GUID string,
 * and CreateEmpty supplies a fresh SearchViewModel bound to this controller's event aggregator.
 * Initialize hands the view model to InitializeSearch, which adds it to the manager.
 * DisposingViewModel removes it again, so the manager's ViewModels sequence, exposed as
 * SearchViewModels, follows the instances this controller has set up and not yet disposed.
 */
namespace TaldeTec
{
    using UnityEngine;
    using System.Collections;
    using uFrame.MVVM;
    using System.Collections.Generic;
    using System;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;    
    using TaldeTec;
    
    
    public class SearchControllerBase : Controller
    {
        
        private IViewModelManager<SearchViewModel> _SearchViewModelManager;
        
        /// <summary>
        /// Injected under the "Search" key. Initialize, DisposingViewModel and SearchViewModels all
        /// use it without a null check, so it has to be set before any of them runs.
        /// </summary>
        [uFrame.IOC.InjectAttribute("Search")]
        public IViewModelManager<SearchViewModel> SearchViewModelManager
        {
            get
            {
                return _SearchViewModelManager;
            }
            set
            {
                _SearchViewModelManager = value;
            }
        }
        
        public IEnumerable<SearchViewModel> SearchViewModels
        {
            get
            {
                return this.SearchViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException if a view model of another type is
            // passed in.
            InitializeSearch((SearchViewModel)viewModel);
        }
        
        public virtual SearchViewModel CreateSearch()
        {
            return ((SearchViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new SearchViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeSearch(SearchViewModel viewModel)
        {
            this.SearchViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.SearchViewModelManager.Remove(viewModel);
        }
    }
}
