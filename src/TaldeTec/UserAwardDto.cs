/*
 * Data holder for an award held by a user, with its code, a UserAwardDtoStatus value and an
 * optional creation time.
 */
namespace TaldeTec
{
    using System;

    public class UserAwardDto
    {
        public int AwardId;
        public int UserId;
        public string AwardName;
        public string IconName;
        public string AwardCode;
        public UserAwardDtoStatus Status;
        public DateTime? CreateTime;
    }
}
