/*
 * Data holder for a submitted question: ids, mail address and content text.
 */
namespace TaldeTec
{
    public class QuestionDto
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string MailAddr { get; set; }
        public string Content { get; set; }
    }
}
