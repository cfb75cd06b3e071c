/*
 * Plain data carrier for one hotel listing: name, label, pictures, price, address, hours, phone
 * and service text as strings, plus integer Order and Sum values.
 */
namespace TaldeTec
{
    public class TravelHotelDto
    {
        public int Id { get; set; }

        public string HotelName { get; set; }

        public string HotelLabel { get; set; }

        public string HotelPicture { get; set; }

        public string PersonalPay { get; set; }

        public string Site { get; set; }

        public string ShopTime { get; set; }

        public string Phone { get; set; }

        public string HotelService { get; set; }

        public string ContentPictures { get; set; }

        public int Order { get; set; }

        public int Sum { get; set; }
    }
}
