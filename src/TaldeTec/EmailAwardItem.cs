/*
 * Holds the icon image and count text of one award entry, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class EmailAwardItem : MonoBehaviour
    {
        public Image Icon;

        public Text Num;
    }
}
