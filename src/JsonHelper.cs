/*
 * Pulls the title, time, status and url string values out of JSON text with regular expressions
 * and returns them as name=value lines. For {"title":"a","time":"b"} the result is
 * "title=a\ntime=b\nstatus=\nurl=", because a missing key gives an empty group.
 */
using System.Text.RegularExpressions;
 

namespace sphDown
{
      class JsonHelper
    {
        /// <summary>
        /// 使用正则表达式解码简单的JSON格式字符串
        /// </summary>
        /// <param name="jsonString">JSON字符串</param>
        /// <returns>字符串</returns>
        public static string DecodeJsonWithRegex(string jsonString)
        {
            // 定义正则表达式模式来匹配属性和值
            string titlePattern = "\"title\"\\s*:\\s*\"(.*?)\"";
            // Each lazy pattern takes only the first occurrence of its key, and the value ends at
            // the next double quote.
            string timePattern = "\"time\"\\s*:\\s*\"(.*?)\"";
            string statusPattern = "\"status\"\\s*:\\s*\"(.*?)\"";
            string urlPattern = "\"url\"\\s*:\\s*\"(.*?)\"";

            Match titleMatch = Regex.Match(jsonString, titlePattern);
            Match timeMatch = Regex.Match(jsonString, timePattern);
            Match statusMatch = Regex.Match(jsonString, statusPattern);
            Match urlMatch = Regex.Match(jsonString, urlPattern);

            string title = titleMatch.Groups[1].Value;
            string time = timeMatch.Groups[1].Value;
            string status = statusMatch.Groups[1].Value;
            string url = urlMatch.Groups[1].Value;

            return "title=" + title + "\ntime=" + time + "\nstatus=" + status + "\nurl=" + url;
        }
    }
}
