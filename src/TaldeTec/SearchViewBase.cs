/*
 * Base view tying the search screen to SearchViewModel; it adds no bindings of its own.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using uFrame.IOC;

namespace TaldeTec
{
    public class SearchViewBase : ViewBase {
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(SearchViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject, so it throws if a model of another type is attached.
        /// </summary>
        public SearchViewModel Search {
            get {
                return (SearchViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Adds nothing beyond the base; SearchView overrides this and Bind.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
