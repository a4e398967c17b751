using System;

namespace ServerHelper.Enum {
    /// <summary>
    /// 网盘权限枚举
    /// </summary>
    public enum LD_PRIVILEGE {
        /// <summary>
        /// The values are bit flags. LP_ALL_PRIV (0x3FF) sets all ten single bits from 0x001 to
        /// 0x200.
        /// </summary>
        LP_ALL_PRIV        = 0x000003FF,    //所有权限
        /// <summary>
        /// 0x3E6 is 0x3FF without LP_PREVIEW, LP_UPLOAD_LINK and LP_DOWNLOAD_LINK (0x1 + 0x8 + 0x10
        /// = 0x19).
        /// </summary>
        LP_SYNC_PRIV	   = 0x000003E6,    //同步权限，下载时不需要预览权限
        /// <summary>
        /// This has the same value as LP_DOWNLOAD, so both names test one bit, and ToString of 4
        /// may print either name.
        /// </summary>
        LP_SYNC_DOWNLOAD   = 0x00000004,    //同步权限，下载{这个下载权限就是映射文件夹，不在界面上}
        /// <summary>
        /// 0x22 is LP_UPLOAD (0x2) plus LP_NEW (0x20).
        /// </summary>
        LP_SYNC_UPLOAD	   = 0x00000022,    //同步权限，上传时要预览权限
        LP_PREVIEW         = 0x00000001,    //预览权限
        LP_UPLOAD          = 0x00000002,    //上传权限
        LP_DOWNLOAD        = 0x00000004,    //下载权限
        LP_UPLOAD_LINK     = 0x00000008,    //外链上传权限
        LP_DOWNLOAD_LINK   = 0x00000010,    //外链下载权限
        LP_NEW             = 0x00000020,    //新建权限
        LP_DELETE          = 0x00000040,    //删除权限
        LP_RENAME          = 0x00000080,    //重命名权限
        LP_MOVE            = 0x00000100,    //剪切权限
        LP_COPY            = 0x00000200,    //复制权限
    };

    public class CLDPrivilege {
        /// <summary>
        /// 是否有权限
        /// </summary>
        /// <param name="dstPriv">大权限</param>
        /// <param name="priv">查看的权限</param>
        /// <returns></returns>
        public static bool HasPriv(LD_PRIVILEGE dstPriv, LD_PRIVILEGE priv) {
            // True only when every bit of priv is also set in dstPriv. A priv of 0 always passes.
            return ((dstPriv & priv) == priv);
        }

        /// <summary>
        /// 判断是否有查看权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanPreview(LD_PRIVILEGE dstPriv) {
            return ((dstPriv & LD_PRIVILEGE.LP_PREVIEW) == LD_PRIVILEGE.LP_PREVIEW);
        }
        /// <summary>
        /// 是否有上传权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanUpload(LD_PRIVILEGE dstPriv) {
            return ((dstPriv & LD_PRIVILEGE.LP_UPLOAD) == LD_PRIVILEGE.LP_UPLOAD);
        }
        /// <summary>
        /// 是否有下载权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanDownload(LD_PRIVILEGE dstPriv) {
            // LP_SYNC_DOWNLOAD equals LP_DOWNLOAD, so this is the same test as CanSync_Download.
            return ((dstPriv & LD_PRIVILEGE.LP_SYNC_DOWNLOAD) == LD_PRIVILEGE.LP_SYNC_DOWNLOAD);
        }
        /// <summary>
        /// 是否有新建外链上传权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanCreateUploadLink(LD_PRIVILEGE dstPriv) {
            return ((dstPriv & LD_PRIVILEGE.LP_UPLOAD_LINK) == LD_PRIVILEGE.LP_UPLOAD_LINK);
        }
        /// <summary>
        /// 是否有创建外下载权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanCreateDownloadLink(LD_PRIVILEGE dstPriv) {
            return ((dstPriv & LD_PRIVILEGE.LP_DOWNLOAD_LINK) == LD_PRIVILEGE.LP_DOWNLOAD_LINK);
        }
        /// <summary>
        /// 是否有新建权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanCreateFolder(LD_PRIVILEGE dstPriv) {
            return ((dstPriv & LD_PRIVILEGE.LP_NEW) == LD_PRIVILEGE.LP_NEW);
        }
        /// <summary>
        /// 是否有删除权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanDelete(LD_PRIVILEGE dstPriv) {
            return ((dstPriv & LD_PRIVILEGE.LP_DELETE) == LD_PRIVILEGE.LP_DELETE);
        }
        /// <summary>
        /// 是否有重命名权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanRename(LD_PRIVILEGE dstPriv) {
            return ((dstPriv & LD_PRIVILEGE.LP_RENAME) == LD_PRIVILEGE.LP_RENAME);
        }
        /// <summary>
        /// 是否有剪切权限
        /// </summary>
        /// <param name="srcPriv"></param>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanMove(LD_PRIVILEGE srcPriv, LD_PRIVILEGE dstPriv) {
            // Both the source and the destination need LP_MOVE.
            return ((srcPriv & LD_PRIVILEGE.LP_MOVE) == LD_PRIVILEGE.LP_MOVE && 
                    (dstPriv & LD_PRIVILEGE.LP_MOVE) == LD_PRIVILEGE.LP_MOVE);
        }
        /// <summary>
        /// 是否有复制权限
        /// </summary>
        /// <param name="srcPriv"></param>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanCopy(LD_PRIVILEGE srcPriv, LD_PRIVILEGE dstPriv) {
            return ((srcPriv & LD_PRIVILEGE.LP_COPY) == LD_PRIVILEGE.LP_COPY && 
                    (dstPriv & LD_PRIVILEGE.LP_COPY) == LD_PRIVILEGE.LP_COPY);
        }
        /// <summary>
        /// 是否有同步权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanSync(LD_PRIVILEGE dstPriv) {
            // All seven bits of 0x3E6 must be set. For example, 0x3FF passes and 0x3E4 (no
            // LP_UPLOAD) fails.
            return ((dstPriv & LD_PRIVILEGE.LP_SYNC_PRIV) == LD_PRIVILEGE.LP_SYNC_PRIV);
        }
        /// <summary>
        /// 是否有同步下载权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanSync_Download(LD_PRIVILEGE dstPriv) {
            return ((dstPriv & LD_PRIVILEGE.LP_SYNC_DOWNLOAD) == LD_PRIVILEGE.LP_SYNC_DOWNLOAD);
        }
        /// <summary>
        /// 是否有同步上传权限
        /// </summary>
        /// <param name="dstPriv"></param>
        /// <returns></returns>
        public static bool CanSync_Upload(LD_PRIVILEGE dstPriv) {
            // Needs both LP_UPLOAD and LP_NEW. 0x02 alone fails.
            return ((dstPriv & LD_PRIVILEGE.LP_SYNC_UPLOAD) == LD_PRIVILEGE.LP_SYNC_UPLOAD);
        }


    }
}
