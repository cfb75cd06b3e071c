namespace TaldeTec
{
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using UnityEngine;

    /// <summary>
    /// The badges preview on the mine panel: one AccomplishmentItemView, cloned from the
    /// MineAccomplishmentObj template, for each entry of AccomplishmentItems.
    /// </summary>
    public class MineAccomplishmentsView : ViewBase
    {
        [SerializeField()]
        protected Transform _AccomplishmentItemsParent;

        [SerializeField()]
        private MineAccomplishmentObj _MineAccomplishmentObj;

        public override System.Type ViewModelType
        {
            get { return typeof(MineAccomplishmentsViewModel); }
        }

        public MineAccomplishmentsViewModel MineAccomplishments
        {
            get { return (MineAccomplishmentsViewModel)ViewModelObject; }
        }

        public virtual MineAccomplishmentObj MineAccomplishmentObj
        {
            // If no template is assigned, this falls back to a MineAccomplishmentObj on this
            // view's own game object, adding one if it is missing. The result is cached in the
            // field.
            get { return _MineAccomplishmentObj ?? (_MineAccomplishmentObj = ViewBindings.EnsureComponent<MineAccomplishmentObj>(gameObject)); }
        }

        public override void Bind()
        {
            base.Bind();
            // base.Bind must come first, because MineAccomplishments casts ViewModelObject. Item
            // views are placed under _AccomplishmentItemsParent.
            this.BindToViewCollection<AccomplishmentItemViewModel>(this, MineAccomplishments.AccomplishmentItems, AccomplishmentItemsCreateView, AccomplishmentItemsAdded, AccomplishmentItemsRemoved, _AccomplishmentItemsParent);
        }

        public virtual ViewBase AccomplishmentItemsCreateView(ViewModel viewModel)
        {
            var view = InstantiateView(MineAccomplishmentObj.gameObject, viewModel);
            // Each clone is activated explicitly, so it shows even when the template object is
            // inactive.
            view.gameObject.SetActive(true);
            return view;
        }

        public virtual void AccomplishmentItemsAdded(ViewBase view)
        {
        }

        public virtual void AccomplishmentItemsRemoved(ViewBase view)
        {
            // Removed item views are destroyed, not reused.
            Destroy(view.gameObject);
        }
    }
}
