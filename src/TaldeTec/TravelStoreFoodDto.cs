/*
 * Plain data carrier for a store food listing. StoreFoodGuiController splits StoreLabel and Meal
 * on commas, so it expects both to be non-null.
 */
namespace TaldeTec
{
    public class TravelStoreFoodDto
    {
        public int Id { get; set; }

        public string StoreName { get; set; }

        public string StoreLabel { get; set; }

        public string StorePicture { get; set; }

        public string PersonalPay { get; set; }

        public string Site { get; set; }

        public string ShopTime { get; set; }

        public string Phone { get; set; }

        public string Meal { get; set; }

        public string ContentPictures { get; set; }

        public int Order { get; set; }

        public int Sum { get; set; }
    }
}
