using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// The role dialog lines of an explore point, as the server returned them.
    /// </summary>
    public class ExploreRoleDialogItemsEvent_Receive
    {
        public List<ExploreRoleDialogDto> RoleDialogItems { get; set; }
    }
}
