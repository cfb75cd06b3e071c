/*
 * Plain data holder for a history record tied to an explore by ExploreId, with name, icon name,
 * Star value and content.
 */
using UnityEngine;

namespace TaldeTec
{
    public class   ExploreHistoryDto 
    {
        public int Id { get; set; }

        public int ExploreId { get; set; }

        public string Name { get; set; }

        public string IconName { get; set; }

        public int Star { get; set; }

        public string Content { get; set; }
    }
}
