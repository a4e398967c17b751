/*
 * Data contract for the file details the server returns after an upload: a delivery code, a
 * download link and the stored path. Only members marked DataMember are mapped, and each is
 * matched by the lowercase JSON key named in its attribute.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;
using System.Windows.Forms;

using ServerHelper.JsonModel;

namespace ServerHelper.JsonModel {
    /// <summary>
    /// 文件内容实体
    /// </summary>
    [DataContract]
    public class FileContentJson {
        public FileContentJson() { }

        private string _delivery_code;
        /// <summary>
        /// 上传文件成功之后返回的序列号
        /// </summary>
        [DataMember(Name = "delivery_code")]
        public string Delivery_code
        {
            get { return _delivery_code; }
            set { _delivery_code = value; }
        }

        private string _download_url;
        /// <summary>
        /// 下载链接
        /// </summary>
        [DataMember(Name = "download_url")]
        public string Download_url
        {
            get { return _download_url; }
            set { _download_url = value; }
        }

        private string _path;
        /// <summary>
        /// 文件在服务器上的保存路径，最上层的路径为 / ，strPath 应该以 / 开头
        /// </summary>
        [DataMember(Name = "path")]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }


        /// <summary>
        /// Preview_url has no DataMember attribute, so a DataContract serializer neither reads nor
        /// writes it. It stays null unless code sets it directly.
        /// </summary>
        private string _preview_url;
        /// <summary>
        /// 预览文件的链接
        /// </summary>
        public string Preview_url
        {
            get { return _preview_url; }
            set { _preview_url = value; }
        }

    }
}
