namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to PlaceDetailDragBase; the base forwards the detail screen's commands.
    /// </summary>
    public class PlaceDetailDrag : PlaceDetailDragBase
    {
    }
}
