// Stand-in for the user choosing a photo in the device gallery (host command of the NativeGallery stand-in): `gallery-pick PATH` makes the next pick return that image file.
using System.IO;
using StandIn;

internal static class NativeGalleryHostCommands
{
    [HostCommand("gallery-pick")]
    private static string GalleryPick(string[] args)
    {
        if (args.Length < 1)
            return "usage: gallery-pick PATH (gallery: " + NativeGallery.GalleryPath + ")";
        string path = Path.GetFullPath(string.Join(" ", args));
        if (!File.Exists(path))
            return "no file at " + path;
        NativeGallery.NextPick = path;
        return "the next gallery pick returns " + path;
    }
}
