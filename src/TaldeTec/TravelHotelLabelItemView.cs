using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// A hotel card of the all-hotel list: hands the hotel's id, picture and labels to its HotelObj.
    /// </summary>
    public class TravelHotelLabelItemView : TravelHotelLabelItemViewBase
    {
        public override void HotelPictureChanged(Texture2D arg1)
        {
            if (arg1 == null) return;
            HotelObj.SetPicture(arg1);
        }

        public override void HotelLabelChanged(string arg1)
        {
            if (string.IsNullOrEmpty(arg1)) return;
            HotelObj.SetLabel(arg1);
        }

        public override void HotelIdChanged(int arg1)
        {
            HotelObj.SetId(arg1);
        }
    }
}
