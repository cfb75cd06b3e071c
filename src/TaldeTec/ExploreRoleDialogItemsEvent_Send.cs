namespace TaldeTec
{
    /// <summary>
    /// Asks the AR explore controller for the role dialog lines of an explore point.
    /// </summary>
    public class ExploreRoleDialogItemsEvent_Send
    {
        public int ExploreId { get; set; }
    }
}
