// Stand-in for uFrame.MVVM.Views.ViewComponent (uFrame MVVM): a helper component next to a view; it is bound and unbound together with the view.
using uFrame.Kernel;

namespace uFrame.MVVM.Views
{
    public class ViewComponent : uFrameComponent
    {
        private ViewBase _view;

        /// <summary>The view on this object (or the nearest one above it).</summary>
        public ViewBase View
        {
            get
            {
                if (_view == null)
                {
                    _view = GetComponent<ViewBase>();
                    if (_view == null)
                    {
                        _view = GetComponentInParent<ViewBase>();
                    }
                }

                return _view;
            }
            set { _view = value; }
        }

        public virtual void Bind(ViewBase view)
        {
        }

        public virtual void Unbind(ViewBase view)
        {
        }
    }
}
