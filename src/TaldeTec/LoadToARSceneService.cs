/*
 * A service with a static Instance set in Setup. It carries the chosen place's grade, id and name
 * into the AR scene and asks ResourceService to load the scene named by the interaction string.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class LoadToARSceneService : SystemService
    {
        public static LoadToARSceneService Instance { get; private set; }
        public int PlaceGrade { get; private set; }
        public int PlaceId { get; private set; }
        public string PlaceName { get; private set; }

        private string _interaction;
        
        
        public override void Setup()
        {
            base.Setup();

            Instance = this;
        }

        public void ToArScene(string interaction, int placeGrade, int placeId, string placeName)
        {
            _interaction = interaction;
            PlaceGrade = placeGrade;
            PlaceId = placeId;
            PlaceName = placeName;
            // The place values are set first, so they are already in place when the load begins.
            ResourceService.Instance.LoadSceneAsync(_interaction);
        }

    }
}
