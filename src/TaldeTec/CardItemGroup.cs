using System.Collections.Generic;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// A row of the figure knapsack: the figure cells it holds (three), set in the prefab.
    /// </summary>
    public class CardItemGroup : MonoBehaviour
    {
        public List<FigureItemView> Items = new List<FigureItemView>();
    }
}
