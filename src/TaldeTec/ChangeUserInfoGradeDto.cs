/*
 * Data holder with a single integer, ChangeNickname, and no behavior.
 */
using UnityEngine;
using TaldeTec;

namespace TaldeTec
{
    public class ChangeUserInfoGradeDto
    {

        public int ChangeNickname { get; set; } 

    }

}
