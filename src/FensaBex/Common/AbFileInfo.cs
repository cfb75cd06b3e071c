namespace FensaBex.Common
{
    /// <summary>
    /// Ab文件存储信息
    /// </summary>
    public class AbFileInfo
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件Md5
        /// </summary>
        public string MD5 { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get; set; }
    }
}
