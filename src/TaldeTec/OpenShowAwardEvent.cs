namespace TaldeTec
{
    /// <summary>
    /// Asks for the screen that shows a won award to be opened. IsPackag tells whether it was
    /// opened from the package.
    /// </summary>
    public class OpenShowAwardEvent
    {
        public int ItemId { get; set; }

        public bool IsPackag { get; set; }
    }
}
