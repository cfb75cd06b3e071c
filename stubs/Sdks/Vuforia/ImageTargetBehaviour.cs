// Stand-in for Vuforia.ImageTargetBehaviour (Vuforia Engine 8): an image target; its TrackableName (field mTrackableName) is what the host command `track NAME` shows to the camera.
namespace Vuforia
{
    public class ImageTargetBehaviour : TrackableBehaviour
    {
    }
}
