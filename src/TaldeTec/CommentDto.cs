/*
 * Carries one comment: its author's id, name and icon, the item it targets by CommentType and
 * TypeId, its text and time, a like count and an IsLike flag.
 */
using System;
using System.Net.Security;

namespace TaldeTec
{
    /// <summary>
    /// 评论Dto
    /// </summary>
    public class CommentDto
    {
        public int Id { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string IconName { get; set; }
        public CommentType CommentType { get; set; }
        public int TypeId { get; set; }
        public DateTime DateTime { get; set; }
        public string Content { get; set; }
        public int LikeNums { get; set; }
        public bool IsLike { get; set; }
    }
}
