/*
 * Wraps SharpZipLib for three jobs: zipping a single file with a CRC at level 6, unzipping an
 * archive into one folder, and raw deflate/inflate of byte arrays. Each zip entry is written from
 * a fully buffered copy of the file. Extraction keeps only each entry's file name and drops any
 * folder part of the entry path. The byte methods are meant as a pair, since each uses
 * SharpZipLib's default stream settings.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;

/// <summary>
/// 文件压缩、解压
/// </summary>
public class SharpZipAdapter
{
    /// <summary>
    /// 压缩包后缀名
    /// </summary>
    public const string Extension = "zip";

    /// <summary>
    /// 压缩文件
    /// </summary>
    /// <param name="filePath">目标文件路径</param>
    /// <param name="zipFilePath">压缩后zip文件完整路径</param>
    public static void CompressFile(string filePath, string zipFilePath)
    {
        // A one-element array, so the loop writes a single entry.
        string[] filenames = { @filePath }; // 要压缩的文件
        Crc32 crc = new Crc32();

        ZipOutputStream s = new ZipOutputStream(File.Create(zipFilePath));
        //压缩质量
        s.SetLevel(6);

        foreach (string file in filenames)
        {
            // The whole file is read into memory, so its size and CRC are known before
            // PutNextEntry writes the entry header.
            FileStream fs = File.OpenRead(file);
            byte[] buffer = new byte[fs.Length];
            fs.Read(buffer, 0, buffer.Length);

            ZipEntry entry = new ZipEntry(Path.GetFileName(file));

            entry.DateTime = DateTime.Now;
            entry.Size = fs.Length;
            fs.Close();

            crc.Reset();
            crc.Update(buffer);

            entry.Crc = crc.Value;
            s.PutNextEntry(entry);

            s.Write(buffer, 0, buffer.Length);
        }
        // Finish writes the archive's closing directory, and Close then closes the created file.
        s.Finish();
        s.Close();
    }

    /// <summary>
    /// 压缩文件
    /// </summary>
    /// <param name="filePath">目标文件路径</param>
    public static string CompressFile(string filePath, bool deleteFile)
    {
        // The zip goes beside the source with its extension swapped, so "dir/log.txt" becomes
        // "dir/log.zip". The source is deleted only after compression has returned.
        string target = Path.GetDirectoryName(filePath) + "/" + Path.GetFileNameWithoutExtension(filePath) + ".zip";
        CompressFile(filePath, target);

        if (deleteFile)
        {
            File.Delete(filePath);
        }

        return target;
    }

    /// <summary>
    /// 解压文件
    /// </summary>
    /// <param name="zipFilePath">压缩包路径</param>
    /// <param name="folderPath">解压后文件存放目录</param>
    public static bool UncompressFile(string zipFilePath, string folderPath)
    {
        ZipInputStream zips = new ZipInputStream(File.OpenRead(zipFilePath));
        try
        {
            ZipEntry theEntry;

            while ((theEntry = zips.GetNextEntry()) != null)
            {
                // Path.GetFileName drops folder parts, so "a/b.txt" is written as folderPath/b.txt
                // and folder entries such as "a/" give an empty name and are skipped.
                string directoryName = Path.GetFileName(theEntry.Name); //目录名
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                if (directoryName != String.Empty)
                {
                    FileStream streamWriter = File.Create(Path.Combine(folderPath, directoryName));

                    int size = 2048;
                    byte[] data = new byte[2048];
                    // Copies the current entry in 2048-byte chunks; Read returns 0 at the end of
                    // that entry.
                    while (true)
                    {
                        size = zips.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            streamWriter.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                    streamWriter.Close();
                }
            }
            zips.Close();
        }
        catch (Exception)
        {
            // Exceptions propagate and finally closes the stream, so the method returns true or
            // throws and never returns false.
            throw;
        }
        finally
        {
            zips.Close();
        }

        return true;
    }

    /// <summary>
    /// 解压文件
    /// </summary>
    /// <param name="zipFilePath">压缩包路径</param>
    public static bool UncompressFile(string zipFilePath)
    {
        // Extracts into the folder that holds the archive.
        return UncompressFile(zipFilePath, Path.GetDirectoryName(zipFilePath));
    }

    /// <summary>
    /// 压缩byte[]
    /// </summary>
    public static byte[] CompressBytes(byte[] input)
    {
        Deflater compresser = new Deflater();
        compresser.SetLevel(Deflater.BEST_COMPRESSION);
        compresser.SetInput(input);
        compresser.Finish();
        MemoryStream bos = new MemoryStream(input.Length);
        byte[] buf = new byte[1024];
        // After Finish, output is drained 1024 bytes at a time until the deflater reports the
        // stream complete; the MemoryStream capacity is only a starting size.
        while (!compresser.IsFinished)
        {
            int got = compresser.Deflate(buf);
            bos.Write(buf, 0, got);
        }
        return bos.ToArray();
    }

    /// <summary>
    /// 解压byte[]
    /// </summary>
    public static byte[] UncompressBytes(byte[] input)
    {
        Inflater decompresser = new Inflater();
        decompresser.SetInput(input);
        MemoryStream bos = new MemoryStream(input.Length);
        byte[] buf = new byte[1024];
        // Loops until the stream end marker; input that ends before it throws.
        while (!decompresser.IsFinished)
        {
            int got = decompresser.Inflate(buf);
            // Zero output alone can happen between blocks, so this throws only when the inflater
            // also wants more input or a dictionary.
            if (got == 0 && !decompresser.IsFinished && (decompresser.IsNeedingInput || decompresser.IsNeedingDictionary))
            {
                throw new InvalidDataException("Compressed data ended unexpectedly.");
            }
            bos.Write(buf, 0, got);
        }
        return bos.ToArray();
    }
}
