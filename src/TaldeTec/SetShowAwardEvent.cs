using System;

namespace TaldeTec
{
    /// <summary>
    /// Gives the show-award controller the item to show and, when known, its time.
    /// </summary>
    public class SetShowAwardEvent
    {
        public int ItemId { get; set; }

        public DateTime? Time { get; set; }
    }
}
