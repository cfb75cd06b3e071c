/*
 * Plain data holder pairing an Id with an IsComplete flag; no logic.
 */
using UnityEngine;

namespace TaldeTec
{
    public class    ExploreStateDto 
    {
        public int Id { get; set; }

        public bool IsComplete { get; set; }
    }
}
