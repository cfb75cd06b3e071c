/*
 * Plain data carrier for one travel note: name, picture, whole-day text, start time, cost, partner
 * and a JSON path.
 */
namespace TaldeTec
{
    public class TravelNoteDto
    {
        public int Id { get; set; }

        public string NoteName { get; set; }

        public string NotePicture { get; set; }

        public string WholeDay { get; set; }

        public string StartTime { get; set; }

        public string PersonalPay { get; set; }

        public string Partner { get; set; }

        public string JsonPath { get; set; }
    }
}
