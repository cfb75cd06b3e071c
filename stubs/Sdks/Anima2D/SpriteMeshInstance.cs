// Stand-in for Anima2D.SpriteMeshInstance (Anima2D, Unity's 2D skeletal animation package): a renderer of a sprite mesh; keeps its tint colour.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMeshInstance : MonoBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
