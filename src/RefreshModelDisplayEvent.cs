/// <summary>
/// 刷新展品图片列表事件
/// </summary>
public class RefreshModelDisplayEvent
{
    /// <summary>
    /// Identifies the exhibit whose picture list is refreshed.
    /// </summary>
    public int ExploreId;
}
