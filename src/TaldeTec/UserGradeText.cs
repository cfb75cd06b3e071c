using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Awake is overridden with an empty body, so base Awake does not run here.
    /// </summary>
    public class UserGradeText : UserGradeTextBase
    {

        public override void Awake()
        {

        }
    }
}
