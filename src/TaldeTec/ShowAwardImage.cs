using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// Shows the icon of the award on the show-award screen and keeps its item id.
    /// </summary>
    public class ShowAwardImage : ShowAwardImageBase
    {
        public Image Icon;

        private int _itemId;

        public int ItemId
        {
            get { return _itemId; }
        }

        public void SetIcon(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(Icon, texture);
        }

        public void SetId(int id)
        {
            _itemId = id;
        }
    }
}
