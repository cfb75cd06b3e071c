/*
 * Renders one exploration entry and reports clicks on it. SetData copies a view model's name,
 * completion flag and id into the view, colours the name by completion and rebuilds the child
 * figure list. OnPointerClick later publishes a ClickExploreItemEvent carrying the id that SetData
 * stored, so SetData must run before any click is meaningful.
 */
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ExploreItemView : ExploreItemViewBase,IPointerClickHandler
    {
        [SerializeField] private Text _exploreName;
        [SerializeField] private Toggle _complete;
        [SerializeField] private ItemList _figures;
        [SerializeField] private Color _color;
        [SerializeField] private Color _unColor;

        public void SetData(ExploreItemViewModel viewModel)
        {
            _exploreName.text = viewModel.Name;
            // The completion flag and id are kept in inherited fields so OnPointerClick can read
            // the id later without holding the view model.
            _IsComplete = viewModel.IsComplete;
            _ExploreId = viewModel.ExploreId;
            _complete.isOn = viewModel.IsComplete;
            _exploreName.color = viewModel.IsComplete ? _color : _unColor;
            // The figure list is reset before being filled again, because a pooled view may still
            // hold figures from an earlier view model.
            _figures.Reset();
            for (int i = 0; i < viewModel.ExploreFigureItems.Count; i++)
            {
                // The callback reads the figure by the index handed back to it, not by the loop
                // variable.
                _figures.Refresh(i, i, (index, o) =>
                {
                    var view = o.GetComponent<ExploreFigureItem>();
                    view.SetViewModel(viewModel.ExploreFigureItems[index]);
                }, true);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioManager.Instance.PlayAudio("click");
            // The event carries whatever _ExploreId the most recent SetData stored.
            this.Publish(new ClickExploreItemEvent()
            {
                ExploreId = _ExploreId
            });
        }
    }
}
