// Stand-in for uFrame.MVVM.ViewModels.IViewModelManager<T> and ViewModelManager<T> (uFrame MVVM): the live view models of one type, which controllers add and remove.
using System.Collections.Generic;
using System.Linq;

namespace uFrame.MVVM.ViewModels
{
    public interface IViewModelManager
    {
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    public interface IViewModelManager<T> : IViewModelManager where T : ViewModel
    {
        IEnumerable<T> ViewModels { get; }
    }

    public class ViewModelManager<T> : IViewModelManager<T> where T : ViewModel
    {
        private readonly List<T> _viewModels = new List<T>();

        public IEnumerable<T> ViewModels
        {
            get { return _viewModels.ToList(); }
        }

        public void Add(ViewModel viewModel)
        {
            var typed = viewModel as T;
            if (typed != null && !_viewModels.Contains(typed))
            {
                _viewModels.Add(typed);
            }
        }

        public void Remove(ViewModel viewModel)
        {
            var typed = viewModel as T;
            if (typed != null)
            {
                _viewModels.Remove(typed);
            }
        }
    }
}
