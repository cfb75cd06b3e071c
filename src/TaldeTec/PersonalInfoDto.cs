/*
 * Data holder for a user's personal details; UserId is a long, Birthday may be null, and UserIcon
 * carries raw bytes alongside the IconName text.
 */
using System;

namespace TaldeTec
{
    public class PersonalInfoDto
    {
        public long UserId { get; set; }
        public int RoleId { get; set; }
        public string IconName { get; set; }
        public string Nickname { get; set; }
        public bool Sex { get; set; }
        public DateTime? Birthday { get; set; }
        public string Signature { get; set; }
        public byte[] UserIcon { get; set; }
        public bool IsChangeNickname { get; set; }
    }
}
