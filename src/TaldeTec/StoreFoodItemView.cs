using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// A food card of the all-food list: hands the food's id, picture and labels to its StoreFoodLabelObj.
    /// </summary>
    public class StoreFoodItemView : StoreFoodItemViewBase
    {
        public override void FoodPictureChanged(Texture2D arg1)
        {
            if (arg1 == null) return;
            StoreFoodLabelObj.SetPicture(arg1);
        }

        public override void FoosLableChanged(string arg1)
        {
            if (string.IsNullOrEmpty(arg1)) return;
            StoreFoodLabelObj.SetLabel(arg1);
        }

        public override void FoodIdChanged(int arg1)
        {
            StoreFoodLabelObj.SetFoodId(arg1);
        }
    }
}
