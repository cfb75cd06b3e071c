// Stand-in for DG.Tweening.RotateMode (DOTween): how a rotation tween reaches its end angles.
namespace DG.Tweening
{
    public enum RotateMode
    {
        // The shortest way to the end rotation (never more than 180 degrees on an axis).
        Fast,
        // Straight from the start angles to the end angles, so -720 turns twice.
        FastBeyond360
    }
}
