/*
 * Tracks one user's running invite total and the time of their last invite.
 */
namespace TaldeTec
{
    using System;

    public class ActivityInviteCompleteDto
    {
        public int Id { get; set;}
        public long UserId { get; set;}
        public int InviteTotalNums { get; set; }
        public DateTime LastTime { get; set;}
    }
}
