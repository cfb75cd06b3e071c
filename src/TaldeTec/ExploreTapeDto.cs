/*
 * Plain data holder for a named Audio entry tied to an explore by ExploreId.
 */
using UnityEngine;

namespace TaldeTec
{
    public class    ExploreTapeDto 
    {
        public int Id { get; set; }

        public int ExploreId { get; set; }

        public string Name { get; set; }

        public string Audio { get; set; }
    }
}
