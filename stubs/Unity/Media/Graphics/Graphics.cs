// Stand-in for UnityEngine.Graphics (Unity engine): Blit copies (and scales) a texture's pixels into a render texture.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
            if (dest == null)
                return; // to the screen: nothing keeps the screen's pixels in the stand-in
            var buffer = dest.Buffer;
            if (source == null) return;
            var scaled = source.ScaledCopy(dest.width, dest.height);
            System.Array.Copy(scaled, buffer, buffer.Length);
        }
    }
}
