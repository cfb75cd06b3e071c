/*
 * Holds the Text fields of one boat ticket row for other code to fill in; it has no behaviour of
 * its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BoatTicketItemView : MonoBehaviour
    {
        public Text Number; //9:05
        public Text Start; //厦门
        public Text Arrive; //宁德
        public Text FlightNumber; //X3021
        public Text Time; //145
        public Text Boarding; //未发
        public Text Price; //312
    }
}
