/*
 * Data holder for a user account; Id is an int here, while PersonalInfoDto keeps UserId as a long,
 * and Birthday may be null.
 */
using System;

namespace TaldeTec
{
    public class UserDto
    {
        public int Id { get; set; }
        public string Username { get; set; }
        public bool IsAdministrator { get; set; }
        public string IconName { get; set; }
        public string Nickname { get; set; }
        public bool Sex { get; set; }
        public DateTime? Birthday { get; set; }
        public int Grade { get; set; }
    }
}
