/*
 * Event carrying a PointStateType value and a TypeId.
 */
namespace TaldeTec {
    public class RefreshThemeLikeEvent : RefreshThemeLikeEventBase {
        public PointStateType Type;
        public int TypeId;
    }
}
