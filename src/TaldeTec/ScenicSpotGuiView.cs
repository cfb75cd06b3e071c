using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The scenic spot screen: the scene icon, the weather icon and the list of places. The texts
    /// are bound by the base.
    /// </summary>
    public class ScenicSpotGuiView : ScenicSpotGuiViewBase
    {
        [SerializeField]
        private Image _sceneIcon;           // the scenic area's icon
        [SerializeField]
        private Image _weatherIcon;         // the small weather picture
        [SerializeField]
        private Texture2D[] _weatherTexs;   // one texture per weather type, indexed by its int value
        [SerializeField]
        private ItemList _places;           // one ScenicSpotPlaceItemView per place

        public ScenicSpotGuiView()
        {
        }

        /// <summary>
        /// The controller sets IsRefresh once the places are loaded; the list is then redrawn from
        /// index 0.
        /// </summary>
        public override void IsRefreshChanged(bool arg1)
        {
            base.IsRefreshChanged(arg1);
            if (!arg1 || _places == null) return;
            _places.Reset();
            for (int i = 0; i < ScenicSpotGui.Places.Count; i++)
            {
                _places.Refresh<ScenicSpotPlaceViewModel>(i, ScenicSpotGui.Places[i], DrawPlace, true);
            }
        }

        private void DrawPlace(ScenicSpotPlaceViewModel vm, GameObject obj)
        {
            obj.GetComponent<ScenicSpotPlaceItemView>().SetViewModle(vm);
        }

        /// <summary>
        /// The icon is loaded from the resource server; an empty name leaves the current one.
        /// </summary>
        public override async void SceneIconChanged(string arg1)
        {
            base.SceneIconChanged(arg1);
            if (string.IsNullOrEmpty(arg1) || _sceneIcon == null) return;
            var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
            if (texture != null) _sceneIcon.ChangeImageSprite(texture);
        }

        /// <summary>
        /// A type outside the texture list leaves the icon as it is.
        /// </summary>
        public override void WeatherTypeChanged(int arg1)
        {
            base.WeatherTypeChanged(arg1);
            if (_weatherIcon == null || _weatherTexs == null || arg1 < 0 || arg1 >= _weatherTexs.Length) return;
            _weatherIcon.ChangeImageSprite(_weatherTexs[arg1]);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
