/*
 * Tracks one user's running share total and the time of their last share.
 */
namespace TaldeTec
{
    using System;

    public class ActivityShareCompleteDto
    {
        public int Id { get; set;}
        public long UserId { get; set;}
        public int ShareTotalNums { get; set;}
        public DateTime LastTime { get; set;}
    }
}
