/*
 * A maskable UI graphic that draws nothing but still receives raycasts over its rect.
 */
using UnityEngine.UI;

namespace FensaBex.Common
{
    //==============================
    // 空raycast
    // Description: 透明的图片 (设置不渲染，能遮挡后面的点击事件)
    //==============================
    public class Empty4Raycast : MaskableGraphic
    {
        protected Empty4Raycast()
        {
            // Makes the Graphic build its mesh through the VertexHelper override below.
            useLegacyMeshGeneration = false;
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }
    }
}
