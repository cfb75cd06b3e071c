/*
 * Plain data holder pairing an ExploreId with an IsHave flag; no logic.
 */
using UnityEngine;

namespace TaldeTec
{
    public class ExploreRoleDisplayDto
    {
        public int ExploreId { get; set; }

        public bool IsHave { get; set; }
    }
}
