/*
 * Plain data holder for one dialog entry linking a role, by RoleId, to an explore, by ExploreId,
 * with image, content, animation and effect strings.
 */
using UnityEngine;

namespace TaldeTec
{
    public class  ExploreRoleDialogDto 
    {
        public int Id { get; set; }

        public int ExploreId { get; set; }

        public int RoleId { get; set; }

        public string RoleImageName { get; set; }

        public string Content { get; set; }

        public string AnimationName { get; set; }

        public string ContextAffects { get; set; }

        public string Effects { get; set; }
    }
}
