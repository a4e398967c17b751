/*
 * Host entry filled from JSON: the domain and protocol keys map to Domain and Protocol, and
 * neither value is checked, trimmed or normalised.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;
using System.Windows.Forms;


namespace ServerHelper.JsonModel {
    /// <summary>
    /// 主机内容实体，用来存储从JSON 读出的主机信息内容
    /// </summary>
    [DataContract]
    public class HostContentJson {
        public HostContentJson() { }

        /// <summary>
        /// 域名、IP，  (省略端口号)
        /// </summary>
        private string _Domain;
        /// <summary>
        /// 域名、IP，  (省略端口号)
        /// </summary>
        [DataMember(Name = "domain")]
        public string Domain
        {
            // A missing domain key leaves Domain null.
            get { return _Domain; }
            set { _Domain = value; }
        }

        /// <summary>
        /// 使用的通信协议
        /// </summary>
        private string _Protocol;
        /// <summary>
        /// 使用的通信协议
        /// </summary>
        [DataMember(Name="protocol")]
        public string Protocol
        {
            // Protocol keeps the raw JSON string, so any casing or spelling passes through
            // unchanged.
            get { return _Protocol; }
            set { _Protocol = value; }
        }
    }
}
