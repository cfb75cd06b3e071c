// Stand-in for UnityEngine.CanvasRenderer (Unity engine): the per-graphic render color and alpha (cross-fades and check marks set it).
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;

        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }

        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
    }
}
