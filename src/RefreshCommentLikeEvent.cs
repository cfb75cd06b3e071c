/// <summary>
/// 刷新地点或者帖子评论的点赞状态
/// </summary>
public class RefreshCommentLikeEvent
{
	/// <summary>
	/// The comment item whose like state is to be refreshed.
	/// </summary>
	public TaldeTec.PublicCommentItemViewModel CommentItem;
}
/// <summary>
/// 刷新帖子评论列表
/// </summary>
public class RefreshThemeCommentEvent
{
}
