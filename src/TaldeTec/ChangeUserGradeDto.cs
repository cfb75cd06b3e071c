/*
 * Pairs a user id with the grade to assign to that user.
 */
namespace TaldeTec
{
    /// <summary>
    /// 用户等级-修改等级接口Dto
    /// </summary>
    public class ChangeUserGradeDto
    {
        public long UserId;

        public int UserGrade;
    }
}
