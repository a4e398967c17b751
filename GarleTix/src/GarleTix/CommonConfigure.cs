/*
 * Holds add-in-wide state, the file-type icon lookup, the HTML templates for the cloud-attachment
 * block of a mail body, and formatting helpers. ShareLinkAddToHTMLBody fills sharehtml with the
 * four ShareMark markers and puts the block inside the EvritraDiv element or at the start of the
 * body. It then rewrites the title from ShareTitle and inserts each row just before the Four
 * marker's div, so rows stay in call order. AddPicture attaches an image inline and returns the
 * cid source that rows can use. The icon methods return default names until CreatDic has filled
 * the table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace GarleTix
{
    /// <summary>
    /// 加载项共用的设置、邮件正文中云附件的 HTML 模板和辅助方法。
    /// </summary>
    public static class CommonConfigure
    {
        #region 状态

        /// <summary>
        /// 最后一次收到服务器应答的时间（会话超时判断）
        /// </summary>
        public static DateTime BefortLoginDateTime = DateTime.MinValue;

        /// <summary>
        /// 超过这么多小时没有服务器应答，视为未登录
        /// </summary>
        public static double ChaoShiHours = 2;

        /// <summary>
        /// 一封邮件同时上传的附件个数
        /// </summary>
        public static int MaxThreadCount = 3;

        /// <summary>
        /// 版本文件在服务器上的相对路径（VersionUrl.xml 的第二项）
        /// </summary>
        public static string UpdataREPath = "";

        /// <summary>
        /// 版本文件的完整地址
        /// </summary>
        public static string UpdateDownURL = "";

        public static double DPIX = 1;
        public static double DPIY = 1;
        public static double DPIXBase = 1;
        public static double DPIYBase = 1;

        #endregion

        #region 图片

        /// <summary>
        /// 加载项程序集旁的 Assets 文件夹
        /// </summary>
        private static string AssetsPath
        {
            // Resolved beside the add-in's own assembly file, so the images must be deployed next
            // to it.
            get { return Path.Combine(Path.GetDirectoryName(typeof(CommonConfigure).Assembly.Location), "Assets"); }
        }

        /// <summary>
        /// 文件类型图标所在的文件夹
        /// </summary>
        public static string CenterPic
        {
            get { return Path.Combine(AssetsPath, "icon"); }
        }

        public static string LeftPic
        {
            get { return Path.Combine(AssetsPath, "left.jpg"); }
        }

        public static string RightPic
        {
            get { return Path.Combine(AssetsPath, "right.jpg"); }
        }

        /// <summary>
        /// 预览、下载链接前的小图（直接写进 src）
        /// </summary>
        public static string PreviewPic = "data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7";
        public static string DownloadPic = "data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7";

        #endregion

        #region HTML 模板

        /// <summary>
        /// 新邮件正文中放云附件的位置，{0} 是 "id='EvritraDiv'>"
        /// </summary>
        public static string NewShareHtml = "<div {0}</div>";

        /// <summary>
        /// 一封邮件的云附件块：{0}-{3} 是 ShareMark 的 One、Two、Three、Four，{4} 是标题
        /// </summary>
        public static string sharehtml = "<div {0}<p {1}{4}</p><div {2}<div {3}</div></div></div>";

        /// <summary>
        /// 云附件块的标题：{0} 个数，{1} 有效期
        /// </summary>
        public static string ShareTitle = "<b>云附件</b>（共 {0} 个，有效期：{1}）";

        /// <summary>
        /// 一个云附件：{0} 下载链接，{1} 图标，{2} 文件名，{3} 大小，{4} 左边图，{5} 右边图，{6} 预览，{7} 下载
        /// </summary>
        public static string OutlookSendNewShareTable = "<table cellspacing=0 cellpadding=0 style='border-collapse:collapse;margin:2px 0'><tr><td><img src='{4}'></td><td style='background:#f5f5f5;padding:4px'><a href='{0}'><img src='{1}' border=0></a></td><td style='background:#f5f5f5;padding:4px'><a href='{0}'>{2}</a> ({3})</td><td style='background:#f5f5f5;padding:4px'>{6} {7}</td><td><img src='{5}'></td></tr></table>";

        /// <summary>
        /// 预览链接：{0} 地址，{1} 图
        /// </summary>
        public static string Preview = "<a href='{0}'><img src='{1}' border=0>预览</a>";

        /// <summary>
        /// 下载链接：{0} 地址，{1} 图
        /// </summary>
        public static string Download = "<a href='{0}'><img src='{1}' border=0>下载</a>";

        #endregion

        #region 文件图标

        /// <summary>
        /// Empty until CreatDic runs, so every lookup before then yields "default".
        /// </summary>
        private static Dictionary<string, string> IconDic = new Dictionary<string, string>();

        /// <summary>
        /// 扩展名到图标名的对照表
        /// </summary>
        public static void CreatDic()
        {
            // The table is built separately and then swapped in whole, so a lookup sees either the
            // old table or the complete new one.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            Add(dic, "word", "doc", "docx", "rtf", "wps");
            Add(dic, "excel", "xls", "xlsx", "csv", "et");
            Add(dic, "ppt", "ppt", "pptx", "pps", "dps");
            Add(dic, "pdf", "pdf");
            Add(dic, "txt", "txt", "log", "xml", "htm", "html");
            Add(dic, "zip", "zip", "rar", "7z", "gz", "tar");
            Add(dic, "image", "jpg", "jpeg", "png", "gif", "bmp", "tif", "tiff");
            Add(dic, "audio", "mp3", "wav", "wma", "aac", "flac");
            Add(dic, "video", "mp4", "avi", "wmv", "mov", "mkv", "rmvb");
            IconDic = dic;
        }

        private static void Add(Dictionary<string, string> dic, string icon, params string[] extensions)
        {
            foreach (string extension in extensions)
            {
                // The indexer overwrites, so an extension listed twice keeps its last icon instead
                // of throwing.
                dic[extension] = icon;
            }
        }

        private static string IconName(string extension)
        {
            string icon;
            // Lower-cases the extension first and treats null as empty. For example, "DOCX" gives
            // "word", and an unlisted or empty extension gives "default".
            return IconDic.TryGetValue((extension ?? "").ToLowerInvariant(), out icon) ? icon : "default";
        }

        /// <summary>
        /// 扩展名（不带点）对应的图标文件名（Assets\icon 下）
        /// </summary>
        public static string GetFolderIcon(string extension)
        {
            // For example, "pdf" gives "pdf.png", but ".pdf" with its dot gives "default.png"
            // because the keys have no dot.
            return IconName(extension) + ".png";
        }

        /// <summary>
        /// 扩展名对应的 16 像素图标文件名
        /// </summary>
        public static string GetFolderIcon_16(string extension)
        {
            return IconName(extension) + "_16.png";
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// 正文中内嵌（cid:）引用的附件名，这些附件不上传
        /// </summary>
        public static List<string> GetInternalFileNames(string htmlBody)
        {
            List<string> names = new List<string>();
            if (string.IsNullOrEmpty(htmlBody))
            {
                return names;
            }
            // Matching ignores case. The capture stops at a quote, "@", whitespace or ">", so
            // src="cid:image001.png@abc" yields "image001.png".
            foreach (Match match in Regex.Matches(htmlBody, @"src\s*=\s*[""']?cid:([^""'@\s>]+)", RegexOptions.IgnoreCase))
            {
                string name = match.Groups[1].Value;
                // Each name is kept once, in order of first appearance.
                if (!names.Contains(name))
                {
                    names.Add(name);
                }
            }
            return names;
        }

        /// <summary>
        /// 把文件名、网盘路径中不能用的字符换成 "_"
        /// </summary>
        public static string ExChar(string text)
        {
            if (text == null)
            {
                return "";
            }
            // For example, "a/b:c?" becomes "a_b_c_"; tabs and line breaks are replaced too.
            return Regex.Replace(text, @"[\\/:\*\?""<>\|\r\n\t]", "_");
        }

        /// <summary>
        /// 字节数写成 B、KB、MB、GB，例如 53088174 为 "50.63MB"
        /// </summary>
        public static string ToSizeString(double size)
        {
            // Sizes below 1024 bytes get no decimals: 1023 gives "1023B" and 1024 gives "1.00KB".
            // Formatting uses the current culture, so the decimal mark may be a comma.
            if (size < 1024)
            {
                return size.ToString("0") + "B";
            }
            if (size < 1024 * 1024)
            {
                return (size / 1024).ToString("0.00") + "KB";
            }
            if (size < 1024 * 1024 * 1024)
            {
                return (size / 1024 / 1024).ToString("0.00") + "MB";
            }
            return (size / 1024 / 1024 / 1024).ToString("0.00") + "GB";
        }

        /// <summary>
        /// 每秒字节数写成速度，例如 "1.20MB/s"
        /// </summary>
        public static string ToSpeedString(double bytesPerSecond)
        {
            // For example, 1258291 bytes per second gives "1.20MB/s".
            return ToSizeString(bytesPerSecond) + "/s";
        }

        /// <summary>
        /// 分享链接有效期选项（一天、一周、两周、一个月、两个月）对应的到期时间
        /// </summary>
        public static DateTime ToValidDateTime(int validTimeIndex)
        {
            DateTime now = DateTime.Now;
            // Index 1, and any index not listed, gives seven days. AddMonths keeps the day where
            // it can; a 31st plus one month in a shorter month lands on that month's last day.
            switch (validTimeIndex)
            {
                case 0: return now.AddDays(1);
                case 2: return now.AddDays(14);
                case 3: return now.AddMonths(1);
                case 4: return now.AddMonths(2);
                default: return now.AddDays(7);
            }
        }

        /// <summary>
        /// 按显示宽度截断（中文等全角字符算两个），超长时末尾加 "..."
        /// </summary>
        public static string GetSpitChinessString(string text, int length)
        {
            if (text == null)
            {
                return "";
            }
            // Each char counts 1 if it is ASCII and 2 if it is above 0x7F. For example, "ab中文"
            // with length 4 reaches a width of 6 at 文 and returns "ab中...". The "..." is added
            // beyond length.
            int width = 0;
            for (int i = 0; i < text.Length; i++)
            {
                width += text[i] > 0x7F ? 2 : 1;
                if (width > length)
                {
                    return text.Substring(0, i) + "...";
                }
            }
            return text;
        }

        /// <summary>
        /// Rounds to nearest with halves to even: 100 at 1.25 gives 125, but 10 at 1.25 (12.5)
        /// gives 12. GetToDPIY does the same for the vertical axis.
        /// </summary>
        public static int GetToDPIX(int value, double rate)
        {
            return (int)Math.Round(value * rate);
        }

        public static int GetToDPIY(int value, double rate)
        {
            return (int)Math.Round(value * rate);
        }

        /// <summary>
        /// 把图片作为内嵌附件加到邮件（同名的只加一次），返回正文中引用它的 src（cid:文件名）
        /// </summary>
        public static string AddPicture(string imagePath, object mailItem)
        {
            // Backslashes become the platform separator; the file name alone serves as both the
            // display name and the cid.
            string path = imagePath.Replace('\\', Path.DirectorySeparatorChar);
            string name = Path.GetFileName(path);
            // mailItem must be an Outlook mail item, because the cast result is used without a
            // check.
            Outlook._MailItem mail = mailItem as Outlook._MailItem;
            bool exists = false;
            foreach (Outlook.Attachment attachment in mail.Attachments)
            {
                // Duplicates are found by display name, so two images with the same file name from
                // different folders share one attachment.
                if (attachment.DisplayName == name)
                {
                    exists = true;
                    break;
                }
            }
            if (!exists)
            {
                mail.Attachments.Add(path, Outlook.OlAttachmentType.olByValue, 0, name);
            }
            return "cid:" + name;
        }

        /// <summary>
        /// 把一个云附件（rowHtml）加到邮件正文中这封邮件的云附件块（由 mark 标识）里，没有块时先建块：
        /// 放在 "EvritraDiv" 里，没有它时放在 body 开头。块标题写上个数（index + 1）和有效期。
        /// reserved：唯一的调用方传 false，不读取。
        /// </summary>
        public static string ShareLinkAddToHTMLBody(string htmlBody, ShareMark mark, string rowHtml, string expiration, bool reserved, int index, object mailItem)
        {
            // A null body is treated as empty.
            string body = htmlBody ?? "";
            // index is zero-based, so index 2 shows 3. The title is rewritten on every call, so it
            // shows the last call's count.
            string title = string.Format(ShareTitle, index + 1, expiration);

            // The block is built only when neither the quoted nor the unquoted form of the One
            // marker is in the body.
            if (Find(body, mark.ShareMarkOne, mark.ShareMarkOne2) < 0)
            {
                // The title slot is left empty here and filled below.
                string block = string.Format(sharehtml, mark.ShareMarkOne, mark.ShareMarkTwo, mark.ShareMarkThree, mark.ShareMarkFour, "");
                int at = After(body, "id='EvritraDiv'>", "id=EvritraDiv>");
                if (at < 0)
                {
                    int bodyTag = body.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
                    // Inserts just after the '>' of the body tag, or at 0 when there is no body
                    // tag. If "<body" has no '>', IndexOf gives -1 and the +1 also yields 0.
                    at = bodyTag < 0 ? 0 : body.IndexOf('>', bodyTag) + 1;
                }
                body = body.Insert(at, block);
            }

            // 标题：Two 标记之后到 </p>
            int titleStart = After(body, mark.ShareMarkTwo, mark.ShareMarkTwo2);
            int titleEnd = body.IndexOf("</p>", titleStart, StringComparison.OrdinalIgnoreCase);
            // Whatever lies between the Two marker and the next </p> is replaced, so the old title
            // is dropped.
            body = body.Remove(titleStart, titleEnd - titleStart).Insert(titleStart, title);

            // 行：放在 Four 标记的 div 之前
            int four = Find(body, mark.ShareMarkFour, mark.ShareMarkFour2);
            // Searching back from the Four marker finds the start of its own div. The row
            // therefore lands inside the Three div, after earlier rows.
            int rowAt = body.LastIndexOf("<div", four, StringComparison.OrdinalIgnoreCase);
            return body.Insert(rowAt, rowHtml);
        }

        private static int Find(string body, string quoted, string unquoted)
        {
            int at = body.IndexOf(quoted, StringComparison.Ordinal);
            // Tries the quoted form first; returns -1 when neither form occurs.
            return at >= 0 ? at : body.IndexOf(unquoted, StringComparison.Ordinal);
        }

        private static int After(string body, string quoted, string unquoted)
        {
            int at = body.IndexOf(quoted, StringComparison.Ordinal);
            if (at >= 0)
            {
                // Returns the position just past the marker. For example, in "x id='EvritraDiv'>y"
                // the 16-character quoted marker starts at 2, giving 18, the index of "y".
                return at + quoted.Length;
            }
            at = body.IndexOf(unquoted, StringComparison.Ordinal);
            return at >= 0 ? at + unquoted.Length : -1;
        }

        #endregion
    }
}
