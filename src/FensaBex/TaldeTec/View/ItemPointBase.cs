/*
 * Base for map point items. It turns the item's place type into the name of a UI state object and
 * creates that object under the item's own transform. It also loads textures into images.
 */
namespace FensaBex.TaldeTec.View {
    using System.Threading.Tasks;
    using UnityEngine;
    using UnityEngine.UI;
    using FensaBex.Common;
    using FensaBex.TaldeTec;
    using System;
    using DG.Tweening;

    public class ItemPointBase : uFrame.Kernel.uFrameComponent {
        public bool noneClick = false;
        private PlaceType _placeType;
        public PlaceType placeType {
            get {
                return _placeType;
            }
            set {
                _placeType = value;
            }
        }
        public async Task<GameObject> CreateState() {
            var stateName = string.Empty;
            // Find and Place each get their own state object; Tenancy and any other type fall back
            // to PublicState.
            switch (_placeType) {
                case PlaceType.Find:
                    stateName = "ExploreState";
                    break;
                case PlaceType.Place:
                    stateName = "PlaceState";
                    break;
                default:
                    stateName = "PublicState";
                    break;
            }
            return await GuiManager.Instance.CreateUIGameObject(stateName, this.transform, true);
        }

        /// <summary>
        /// Callers cannot await this, so the sprite swap and the resize to native size happen
        /// whenever the texture load finishes.
        /// </summary>
        public async void SetIcon(Image image, string icon) {
            var texture2D = await global::TaldeTec.ResourceService.Instance.LoadTexture2DAsync(icon);
            image.ChangeImageSprite(texture2D);
            image.SetNativeSize();
        }
    }
}
