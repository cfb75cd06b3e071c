using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// Carries the recommended serve items to the services menu.
    /// </summary>
    public class RefreshServeRecommendEvent
    {
        public List<ServeItemViewModel> Recommends { get; set; }
    }
}
