/*
 * Wraps common file work: reading and writing text in the platform default encoding, writing an
 * XmlDocument as indented UTF-8, copying directory trees recursively with or without path filters,
 * and emptying a directory. ReadTxt and SaveTxt use the same encoding, so text saved by one reads
 * back with the other.
 */
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

public static class IOTools
{
    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string ReadTxt(string fileName)
    {
        return File.ReadAllText(fileName, Encoding.Default);
    }
    /// <summary>
    /// 保存txt
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="content"></param>
    public static void SaveTxt(string fileName, string content)
    {
        // FileMode.Create replaces any existing file, and the folder must already exist, unlike in
        // SaveXml, which creates it.
        FileStream fs = new FileStream(fileName, FileMode.Create);//打开一个文件
        byte[] data = System.Text.Encoding.Default.GetBytes(content);

        fs.Write(data, 0, data.Length); ;
        fs.Flush();
        fs.Close();
    }

    /// <summary>
    /// 保存Xml
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="xmlDocument"></param>
    public static void SaveXml(string fileName, XmlDocument xmlDocument)
    {
        FileInfo fileInfo = new FileInfo(fileName);
        if (!fileInfo.Directory.Exists)
        {
            Directory.CreateDirectory(fileInfo.DirectoryName);
        }
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
        // UTF8Encoding(false) writes no byte-order mark; lines are indented with tabs and
        // NewLineHandling.Replace normalizes line breaks in text content.
        xmlWriterSettings.Encoding = new UTF8Encoding(false);
        xmlWriterSettings.Indent = true;
        xmlWriterSettings.IndentChars = "\t";
        xmlWriterSettings.NewLineHandling = NewLineHandling.Replace;
        XmlWriter write = XmlWriter.Create(fileName, xmlWriterSettings);
        xmlDocument.Save(write);
        write.Close();
    }

    /// <summary>
    /// 复制文件夹
    /// </summary>
    /// <param name="sourcePath"></param>
    /// <param name="destinationPath"></param>
    public static void CopyDirectory(string sourcePath, string destinationPath)
    {
        DirectoryInfo info = new DirectoryInfo(sourcePath);
        Directory.CreateDirectory(destinationPath);
        // There is no existence check here, so a missing source makes GetFileSystemInfos throw.
        foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
        {
            string destName = Path.Combine(destinationPath, fsi.Name);

            // File.Copy runs without overwrite, so a file of the same name already in the
            // destination makes it throw IOException.
            if (fsi is System.IO.FileInfo)          //如果是文件，复制文件
                File.Copy(fsi.FullName, destName);
            else                                    //如果是文件夹，新建文件夹，递归
            {
                Directory.CreateDirectory(destName);
                CopyDirectory(fsi.FullName, destName);
            }
        }
    }
    /// <summary>
    /// 复制文件夹
    /// </summary>
    /// <param name="sourcePath"></param>
    /// <param name="destinationPath"></param>
    /// <param name="ignores"></param>
    public static void CopyDirectory(string sourcePath, string destinationPath, string[] ignores)
    {
        // A missing source returns silently here.
        if (!Directory.Exists(sourcePath)) return;
        DirectoryInfo info = new DirectoryInfo(sourcePath);
        Directory.CreateDirectory(destinationPath);
        foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
        {
            bool isCon = false;
            // Each ignore string matches any part of the full path, not whole names: "Temp" also
            // skips "MyTemplates", and a skipped folder's whole subtree is left out.
            for (int i = 0; i < ignores.Length; i++)
            {
                if (fsi.FullName.Contains(ignores[i]))
                {
                    isCon = true;
                    break;
                }
            }
            if (isCon)
            {
                continue;
            }
            string destName = Path.Combine(destinationPath, fsi.Name);

            if (fsi is System.IO.FileInfo)          //如果是文件，复制文件
                File.Copy(fsi.FullName, destName);
            else                                    //如果是文件夹，新建文件夹，递归
            {
                Directory.CreateDirectory(destName);
                CopyDirectory(fsi.FullName, destName, ignores);
            }
        }
    }

    public static void ClearDirectory(string sourcePath)
    {
        if (!Directory.Exists(sourcePath)) return;
        DirectoryInfo info = new DirectoryInfo(sourcePath);
        // Only the contents are deleted and the folder itself remains; subfolders go with
        // everything in them.
        foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
        {

            if (fsi is System.IO.FileInfo)//如果是文件，删除文件
                File.Delete(fsi.FullName);
            else                                    //如果是文件夹，删除文件夹
            {
                Directory.Delete(fsi.FullName, true);
            }
        }
    }
}
