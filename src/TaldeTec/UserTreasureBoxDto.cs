/*
 * Data holder for one user treasure box; controllers list it only when GetNumber is above zero.
 */
namespace TaldeTec
{
    public class UserTreasureBoxDto
    {
        public UserTreasureBoxDto()
        {
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Intro { get; set; }
        public string Picture { get; set; }
        public int GetNumber { get; set; }
    }
}
