/*
 * Displays one figure cell. SetViewModel copies the got flag and the explore and figure ids from
 * the view model, grays both images with the _gray material when the figure is not got, and then
 * loads the icon texture from the server. A tap plays the click sound and opens FigureDetailGui
 * for the stored ids.
 */
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ExploreFigureItem : uFrameComponent, IPointerClickHandler
    {
        [SerializeField] private Image _bg;
        [SerializeField] private Image _icon;
        [SerializeField] private Material _gray;

        private bool _isGot;

        private int _exploreId;
        private int _figureId;

        public async void SetViewModel(ExploreFigureItemViewModel vm)
        {
            _isGot = vm.IsGot;
            // Assigning null gives the image its default material again, so a cell that was grayed
            // for a figure not yet got looks normal after it is reused for a got one.
            _bg.material = vm.IsGot ? null : _gray;
            _icon.material = vm.IsGot ? null : _gray;
            _exploreId = vm.ExploreId;
            _figureId = vm.FigureId;
            // The icon is fetched after the state is set, so a tap before loading ends still acts
            // on the current item; a cell given another figure meanwhile keeps that one's icon.
            var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(vm.IconName);
            if (_figureId != vm.FigureId)
            {
                return;
            }
            UnityUtils.ChangeImageSprite(_icon, texture);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioManager.Instance.PlayAudio("click");
            // Only a got figure publishes SetExploreListCloseEvent with UnClose set. Otherwise
            // FigureDetailGui gets false as an extra third argument.
            if (_isGot)
            {
                GuiManager.Instance.Open<FigureDetailGui>(_figureId, _exploreId);
                this.Publish(new SetExploreListCloseEvent()
                {
                    UnClose = true
                });
            }
            else
            {
                GuiManager.Instance.Open<FigureDetailGui>(_figureId, _exploreId, false);
            }
        }
    }
}
