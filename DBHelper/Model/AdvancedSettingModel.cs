/*
 * Holds the proxy, server and certification settings that SQLiteHelper saves to and loads from the
 * AdvancedSetting table, one column per property. A new instance carries the defaults that
 * LastAdvancedSetting returns when the table is empty.
 */
using System.Reflection;

namespace DBHelper.Model
{
    /// <summary>
    /// 高级设置（代理、服务器、认证）
    /// </summary>
    public class AdvancedSettingModel
    {
        public enum ProxyMethodType
        {
            /// <summary>
            /// The enum values are saved as these integers, so renumbering one changes how existing
            /// rows are read back.
            /// </summary>
            NoUseProxy = 0,
            UseSystemSetting = 1,
            ManualSetting = 2,
        }

        public enum ProxyInternetType
        {
            Http = 0,
        }

        /// <summary>
        /// Defaults to 1, which is the key that UpdataAdvancedSetting matches on.
        /// </summary>
        public int ID { get; set; } = 1;
        public ProxyMethodType ProxyMethod { get; set; } = ProxyMethodType.UseSystemSetting;
        public ProxyInternetType ProxyInternet { get; set; } = ProxyInternetType.Http;
        public string ProxyAddress { get; set; } = "";
        public string ProxyPort { get; set; } = "";
        public bool ProxyCheckPassword { get; set; }
        public string ProxyUser { get; set; } = "";
        public string ProxyPassword { get; set; } = "";
        /// <summary>默认服务器地址（设置界面“恢复默认”所用的地址）</summary>
        public string ServerAddress { get; set; } = "https://box.cloudstore.example/";
        public bool UseCertification { get; set; }
        public string CertificationAddress { get; set; } = "";
        public bool UseCompanyUser { get; set; }

        /// <summary>
        /// 把全部设置复制到model
        /// </summary>
        public void CopyTo(AdvancedSettingModel model)
        {
            // Copies every public property by reflection, ID included, so a new property is
            // covered without changing this method.
            foreach (PropertyInfo property in typeof(AdvancedSettingModel).GetProperties())
            {
                property.SetValue(model, property.GetValue(this, null), null);
            }
        }
    }
}
