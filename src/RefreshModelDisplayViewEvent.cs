/// <summary>
/// 刷新展品列表事件
/// </summary>
public class RefreshModelDisplayViewEvent
{
    public int ExploreId;

    /// <summary>
    /// Used together with ExploreId; selects an entry within that exhibit's data.
    /// </summary>
    public int ChooseDataIndex;
}
