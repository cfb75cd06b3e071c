/*
 * Data holder for a user's personal info; UserInfoController reads its nickname, signature and
 * user id, and UserId is a public field while the other members are properties.
 */
using System;

namespace TaldeTec
{
    public class PersonalInfoOutputDto
    {
        public string IconName { get; set; }

        public string Nickname { get; set; }

        public bool Sex { get; set; }

        public DateTime? Birthday { get; set; }

        public string Signature { get; set; }

        public int UserId;

        /// <summary>
        ///  能否修改昵称
        /// </summary>
        public bool IsChangeNickname { get; set; }

        public int PlayLevelId { get; set; }

    }

}
