/*
 * Shows progress as current over total, with the total set beforehand through SetCount.
 */
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace TaldeTec
{
    public class RecordCountText : RecordCountTextBase
    {
        public Text _text;

        int _count = 0;

        public void SetText(int n)
        {
            // After SetCount(7), SetText(3) shows 3/7; without SetCount the total reads 0.
            _text.text = n + "/" + _count;
        }

        public void SetCount(int n)
        {
            _count = n;
        }
    }
}
