/*
 * Builds a JSON manifest of an asset-bundle folder. Generate walks only the files directly inside
 * the folder and does not enter subdirectories. For each file it records the name, the size and an
 * MD5 hex digest from GetMD5HashFromFile, and adds the size to the AbInfo total. It then writes
 * the serialized AbInfo into that same folder under the given name. The manifest file itself is
 * skipped, so a rerun neither hashes nor lists it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

namespace FensaBex.Common
{
    public class AbFileInfoGenerator
    {
        /// <summary>
        /// 生成Ab文件清单
        /// </summary>
        /// <param name="abFileRootPath">Ab包根目录</param>
        /// <param name="exportFileName">生成的清单文件名</param>
        public static void Generate(string abFileRootPath, string exportFileName)
        {
            var abFileInfos = new List<AbFileInfo>();
            var abInfo = new AbInfo();
            // DateTime.Ticks counts 100-nanosecond units of local time since the year 1, not Unix
            // seconds.
            abInfo.CreateTimestamp = DateTime.Now.Ticks;
            // The list is attached before it is filled, so each Add below lands directly in the
            // serialized AbInfo.
            abInfo.AbFileInfos = abFileInfos;

            var directoryInfo = new DirectoryInfo(abFileRootPath);
            foreach (var info in directoryInfo.GetFiles())
            {
                //忽略清单文件
                if (info.Name == exportFileName)
                {
                    continue;
                }

                var file = new AbFileInfo
                {
                    FileName = info.Name,
                    FileSize = info.Length,
                    MD5 = GetMD5HashFromFile(info.FullName)
                };
                abFileInfos.Add(file);
                abInfo.TotalSize += file.FileSize;
            }

            #region 生成文件列表

            var fileFullPathName = Path.Combine(abFileRootPath, exportFileName);
            // WriteAllText replaces any earlier manifest with the same name.
            File.WriteAllText(fileFullPathName, JsonConvert.SerializeObject(abInfo));

            #endregion
        }

        private static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                var file = new FileStream(fileName, FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                var retVal = md5.ComputeHash(file);
                file.Close();

                var sb = new StringBuilder();
                for (var i = 0; i < retVal.Length; i++)
                {
                    // "X2" writes two upper-case hex digits per byte, so the 16-byte MD5 hash
                    // becomes a 32-character string.
                    sb.Append(retVal[i].ToString("X2"));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Open or hash failures are rethrown as a plain Exception that carries only the
                // inner message text.
                throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
            }
        }
    }
}
