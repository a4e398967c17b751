/*
 * Wraps a server flag saying whether personal space is disabled, exposing the raw string and an
 * inverted boolean view of it.
 */
using System;

using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;
using System.Windows.Forms;

using ServerHelper.JsonModel;

namespace ServerHelper.JsonModel {
    /// <summary>
    /// 网盘外壳功能开通情况
    /// </summary>
    [DataContract]
    public class ServerFunsJson {
        public ServerFunsJson() { }

        private string disable_personal_space;
        /// <summary>
        /// 是否开通个人空间(存在为 :true; 不存在：false)
        /// </summary>
        public bool IsExistPersonalSpace
        {
            // Only a case-insensitive "true" gives false. Null, empty or any other text counts as
            // existing: "TRUE" gives false, "no" or null gives true.
            get { return String.Compare(disable_personal_space,"true",true)==0?false:true; }
        }
        [DataMember(Name="disable_personal_space")]
        public string Disable_personal_space {
            get { return disable_personal_space; }
            set { disable_personal_space = value; }
        }
    }

}
