// Stand-in for NativeGallery (yasirkula's Native Gallery for Android & iOS): the device's photo gallery is the folder <persistentDataPath>/Gallery (one folder per album); saves go there, a pick returns the image the host command `gallery-pick PATH` set or else the newest image there.
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;

public static class NativeGallery
{
    public enum Permission
    {
        Denied = 0,
        Granted = 1,
        ShouldAsk = 2
    }

    /// <summary>error is null when the save worked.</summary>
    public delegate void MediaSaveCallback(string error);

    /// <summary>path is null when the user picked nothing.</summary>
    public delegate void MediaPickCallback(string path);

    /// <summary>The image the next pick returns (host command gallery-pick); used once.</summary>
    internal static string NextPick;

    internal static string GalleryPath
    {
        get { return Path.Combine(Application.persistentDataPath, "Gallery"); }
    }

    /// <summary>Writes the bytes to album/filename; a "{0}" in the name becomes the first number not yet taken.</summary>
    public static Permission SaveImageToGallery(byte[] mediaBytes, string album, string filenameFormatted, MediaSaveCallback callback = null)
    {
        string error = null;
        try
        {
            string folder = Path.Combine(GalleryPath, album);
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, filenameFormatted);
            if (filenameFormatted.Contains("{0}"))
            {
                int n = 1;
                do
                {
                    path = Path.Combine(folder, string.Format(filenameFormatted, n++));
                } while (File.Exists(path));
            }
            File.WriteAllBytes(path, mediaBytes);
            Debug.Log("NativeGallery: saved " + path);
        }
        catch (Exception e)
        {
            error = e.Message;
            Debug.LogError("NativeGallery: could not save " + filenameFormatted + " to " + album + ": " + error);
        }
        if (callback != null)
            callback(error);
        return Permission.Granted;
    }

    /// <summary>Saves the texture encoded as JPG when the name ends in .jpg/.jpeg, else as PNG.</summary>
    public static Permission SaveImageToGallery(Texture2D image, string album, string filenameFormatted, MediaSaveCallback callback = null)
    {
        string extension = Path.GetExtension(filenameFormatted).ToLowerInvariant();
        byte[] bytes = extension == ".jpg" || extension == ".jpeg" ? image.EncodeToJPG() : image.EncodeToPNG();
        return SaveImageToGallery(bytes, album, filenameFormatted, callback);
    }

    /// <summary>The user picks an image: on the next frame callback gets its path, or null when the gallery is empty.</summary>
    public static Permission GetImageFromGallery(MediaPickCallback callback, string title = "", string mime = "image/*", int maxSize = -1)
    {
        string path = NextPick;
        NextPick = null;
        if (path == null)
            path = NewestImage();
        Debug.Log("NativeGallery: \"" + title + "\" picked " + (path ?? "nothing"));
        Player.Post(() => callback(path));
        return Permission.Granted;
    }

    /// <summary>Decodes the image file; a maxSize above 0 scales it down so that neither side is larger.</summary>
    public static Texture2D LoadImageAtPath(string imagePath, int maxSize = -1, bool markTextureNonReadable = true, bool generateMipmaps = true, bool linearColorSpace = false)
    {
        if (string.IsNullOrEmpty(imagePath) || !File.Exists(imagePath))
        {
            Debug.LogError("NativeGallery: no image at " + imagePath);
            return null;
        }
        var texture = new Texture2D(2, 2);
        if (!texture.LoadImage(File.ReadAllBytes(imagePath)))
        {
            Debug.LogError("NativeGallery: " + imagePath + " is not an image");
            return null;
        }
        if (maxSize > 0 && Math.Max(texture.width, texture.height) > maxSize)
        {
            float scale = (float)maxSize / Math.Max(texture.width, texture.height);
            int width = Math.Max(1, (int)(texture.width * scale));
            int height = Math.Max(1, (int)(texture.height * scale));
            var scaled = new Texture2D(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    scaled.SetPixel(x, y, texture.GetPixelBilinear((x + 0.5f) / width, (y + 0.5f) / height));
            scaled.Apply();
            texture = scaled;
        }
        return texture;
    }

    private static string NewestImage()
    {
        if (!Directory.Exists(GalleryPath))
            return null;
        return Directory.EnumerateFiles(GalleryPath, "*", SearchOption.AllDirectories)
            .Where(f => new[] { ".png", ".jpg", ".jpeg" }.Contains(Path.GetExtension(f).ToLowerInvariant()))
            .OrderByDescending(File.GetLastWriteTimeUtc)
            .FirstOrDefault();
    }
}
