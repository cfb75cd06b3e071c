/*
 * Shows or hides the empty-award marker object according to the given flag.
 */
using UnityEngine;

namespace TaldeTec
{
    public class MineAwardNullObj : MineAwardNullObjBase
    {
        public GameObject NullAward;

        public void SetNull(bool isNull)
        {
            NullAward.SetActive(isNull);
        }
    }
}
