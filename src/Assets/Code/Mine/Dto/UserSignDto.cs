/*
 * Holds a user id, a sign count and a nullable sign time.
 */
using System;

namespace Assets.Code.Mine.Dto
{
    public class UserSignDto
    {

        public long UserId { get; set; }
 
        public Int32 SignCount { get; set; }

        public DateTime? SignTime { get; set; } 

    }
}
