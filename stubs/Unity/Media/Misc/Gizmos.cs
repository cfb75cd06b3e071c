// Stand-in for UnityEngine.Gizmos (Unity engine): editor scene-view drawing; there is no scene view, so drawing does nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
