using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The star that flies to a newly obtained figure: PlayMove shows the moving effect, PlayEnd
    /// the arrival effect. Move and End are the two effect objects.
    /// </summary>
    public class FigureEffectItem : MonoBehaviour
    {
        public GameObject Move;
        public GameObject End;

        public void PlayMove()
        {
            if (Move != null)
                Move.SetActive(true);
            if (End != null)
                End.SetActive(false);
        }

        public void PlayEnd()
        {
            if (Move != null)
                Move.SetActive(false);
            if (End != null)
                End.SetActive(true);
        }
    }
}
