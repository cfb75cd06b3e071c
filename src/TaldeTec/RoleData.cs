using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// A role of the AR photo screen: its explore point, its icon, the pictures of its model and
    /// whether the user has it.
    /// </summary>
    public class RoleData
    {
        public List<string> Pictures { get; set; }
        public int ExploreId { get; set; }
        public string ModelIcon { get; set; }
        public bool IsHave { get; set; }
    }
}
