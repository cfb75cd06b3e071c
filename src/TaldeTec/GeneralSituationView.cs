/*
 * Rebuilds the situation list each time the bound IsRefresh property fires, passing every item
 * view model in GeneralSituation.SituationItems to the item list with Draw, which fills one row's
 * SituationItem. Rows use one of two layouts depending on whether an address is present, and a
 * cover image is fetched from the server when one is given.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec{
    public class GeneralSituationView : GeneralSituationViewBase
    {
        public ItemList _items;
        
        /// <summary>
        /// Runs for either value of arg1; the list is reset first so rows from the previous refresh
        /// are not left behind.
        /// </summary>
        public override  void IsRefreshChanged(bool arg1)
        {
            base.IsRefreshChanged(arg1);
            _items.Reset();
            for (int i = 0; i < GeneralSituation.SituationItems.Count; i++)
            {
                _items.Refresh<SituationItemViewModel>(i, GeneralSituation.SituationItems[i], Draw, true);
            }
                               
        }
        
        
            
        /// <summary>
        /// async void: text and visibility are set at once, while the cover texture is applied only
        /// after its download completes, after Draw has returned.
        /// </summary>
        private  async  void Draw(SituationItemViewModel vm, GameObject obj)
        {
            var item = obj.GetComponent<SituationItem>();
            // With an address: size 0 and the top block. Without one: size 1 and the plain name,
            // which is hidden when a video exists so the video icon shows instead.
            if (!string.IsNullOrEmpty(vm.Address))
            {
                item.SetSize(0);
                item.TopShow.transform.localScale = Vector3.one;
                item.NomalpName.transform.localScale = Vector3.zero;
                item.TopName.text = vm.Name;
                item.Address.text = vm.Address;
                item.Time.text = vm.Time;
                item.Intro.text = vm.Intro;
            }
            else
            {
                item.SetSize(1);
                item.TopShow.transform.localScale = Vector3.zero;
                item.NomalpName.transform.localScale =
                    string.IsNullOrEmpty(vm.Video) ? Vector3.one : Vector3.zero;
                item.NomalpName.text = vm.Name;
            }
            
            item.VideoIcon.transform.localScale = string.IsNullOrEmpty(vm.Video) ? Vector3.zero : Vector3.one;

            item.Name = vm.Name;
            item.Json = vm.Json;
            item.Video = vm.Video;
            if (!string.IsNullOrEmpty(vm.Cover))
            {
                var image =  item.Icon;
                var tex =  await ImageCacheService.Instance.LoadTexture2DFromServer(vm.Cover);
                UnityUtils.ChangeImageSprite(image, tex);
            }
        }
        
    }
}
