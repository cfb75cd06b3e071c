using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Empty subclass; all behaviour comes from BoxObjBase. The knapsack view clones its game
    /// object for each box.
    /// </summary>
    public class BoxObj : BoxObjBase
    {
    }
}
