using System.Collections.Generic;

namespace FensaBex.Common
{
    /// <summary>
    /// Ab包整体信息
    /// </summary>
    public class AbInfo
    {
        /// <summary>
        /// Ab包的总大小
        /// </summary>
        public long TotalSize { get; set; }
        /// <summary>
        /// 文件清单创建的时间戳
        /// </summary>
        public long CreateTimestamp { get; set; }
        /// <summary>
        /// Ab文件清单
        /// </summary>
        public List<AbFileInfo> AbFileInfos { get; set; }
    }
}
