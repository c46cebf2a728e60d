/*
 * Holds process-wide settings read and written by the forms: service addresses from App.config
 * appSettings, the version string, the login token and values used when reporting. The fields are
 * mutable statics, so tests restore them through StubService.Reset before each test.
 */
using System.Configuration;
using System.Linq;
using System.Net.NetworkInformation;

namespace sphDown
{
    public static class TotalConfig
    {
        /// <summary>
        /// 下载服务的地址，读取 App.config 的 appSettings
        /// </summary>
        public static string mainHost = ConfigurationManager.AppSettings["mainHost"];
        /// <summary>
        /// ConfigurationManager.AppSettings gives null for a missing key rather than throwing.
        /// </summary>
        public static string Reporturl = ConfigurationManager.AppSettings["Reporturl"];
        public static string thisversion = "5.2";
        /// <summary>
        /// 登录后由登录窗口设置
        /// </summary>
        public static string jwt = "";
        /// <summary>
        /// 上报字段异或用的密钥
        /// </summary>
        public static string encrykey = "sphD0wn#52";
        /// <summary>
        /// 本机网卡的MAC地址，作为机器指纹
        /// </summary>
        public static string savedmacfinger = NetworkInterface.GetAllNetworkInterfaces().Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault(m => m.Length > 0) ?? "";
    }
}
