/*
 * Plain data carrier for a boat ticket entry: start and arrival points, number, time, boarding
 * point and price, all held as strings beside the ids.
 */
namespace TaldeTec
{
    public class BoatTicketDto
    {

        public int Id { get; set; }

        public string Name { get; set; }

        public int ScenicId { get; set; }

        public string Start { get; set; }

        public string Arrive { get; set; }

        public string FightNumber { get; set; }

        public string Time { get; set; }

        public string Boarding { get; set; }

        public string Price { get; set; }
    }
}
