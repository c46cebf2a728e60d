/*
 * Gathers static helpers for a downloader: text and log file I/O, title cleanup, a repeating-key
 * XOR plus Base64 encoder, HTTP GET and POST calls, a streamed file download with progress, URL
 * query parsing, clipboard HTML parsing and size formatting. Requests to the program's own server
 * go through POSTSelfUrlTxt, which appends a timestamp, a nonce from GetRandomString,
 * TotalConfig.savedmacfinger, the version and optionally the jwt; the JSON and async variants only
 * build the body before calling it. commonReport encodes its fields with EneryptHtml and fires
 * such a POST without waiting, and DownFileFromServer calls it and SaveLog when a download fails.
 * Several helpers signal failure with sentinel strings such as "fail", "wrong" or "wrongjwt",
 * while the GET and POST helpers aimed at other hosts let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using System.Threading.Tasks;
using System.IO;
using System.Net;
using System.ComponentModel;
using Newtonsoft.Json;

namespace sphDown
{
    public static class CommonHelper
    {
        /// <summary>
        /// Builds a string of length characters drawn from 62 letters and digits, or 94 when useSpe
        /// adds 32 ASCII punctuation marks; a length of 0 or less returns null, not "", because the
        /// loop never runs.
        /// </summary>
        public static string GetRandomString(int length,bool useSpe=false)
        {
            // Only four bytes of cryptographic randomness are taken, to seed System.Random; every
            // character after that comes from Random.Next.
            var crypto = new RNGCryptoServiceProvider();
            var buffer = new byte[4];
            crypto.GetBytes(buffer);
            var crypto_rand = new Random(BitConverter.ToInt32(buffer, 0));

            string returnvalue = null;
            string pool = "";
            pool += "0123456789";
            pool += "abcdefghijklmnopqrstuvwxyz";
            pool += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if (useSpe)
            {
                pool += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";
            }
            for (int i = 0; i < length; i++)
                returnvalue += pool.Substring(crypto_rand.Next(0, pool.Length), 1);
            return returnvalue;
        }
        

        /// <summary>
        /// Writes txt as UTF-8 without a byte order mark; FileMode.Create replaces any existing
        /// file, and "ok" is returned only if no exception was thrown.
        /// </summary>
        public static string SaveTxt(string txt,string savepath)
        {
            UTF8Encoding utf8NoBom = new UTF8Encoding(false);
            using (StreamWriter sw1 = new StreamWriter(new FileStream(savepath, FileMode.Create), utf8NoBom))
            {
                sw1.Write(txt);
            }
            return "ok";
        }
        
        /// <summary>
        /// Returns the whole file as UTF-8 text, or the string "fail" when the file is missing or
        /// reading throws, so a caller cannot tell that case from a file whose text is exactly
        /// "fail".
        /// </summary>
        public static string ReadTxt(string filepath)
        {
            
            try
            {
                if (!System.IO.File.Exists(filepath))
                {
                    return "fail";
                }
                UTF8Encoding utf8NoBom = new UTF8Encoding(false);
                var resultvalue = System.IO.File.ReadAllText(filepath, utf8NoBom);
                return resultvalue;
            }
            catch (Exception EX)
            {
                return "fail";
            }
        }

        /// <summary>
        /// Returns the file's non-blank lines in order; a line that is only whitespace is dropped,
        /// but kept lines are not trimmed. A missing file or any read error gives null, and an
        /// existing empty file gives an empty list.
        /// </summary>
        public static List<string> ReadTxtbyLine(string filepath)
        {
            try
            {
                if (!System.IO.File.Exists(filepath))
                {
                    return null;
                }
                using (StreamReader reader = System.IO.File.OpenText(filepath))
                {
                    var linelist = new List<string>();
                    var linestr = reader.ReadLine();
                    while (linestr != null)
                    {
                        if (linestr.Trim() != "")
                        {
                            linelist.Add(linestr);
                        }
                        linestr = reader.ReadLine();
                    }
                    return linelist;
                }
            }
            catch (Exception EX)
            {
                return null;
            }
        }

        /// <summary>
        /// Swaps each listed string for "_" in list order, so "a:b c?" becomes "a_b_c_" and
        /// "&amp;quot;" collapses to a single "_"; null or empty input returns "".
        /// </summary>
        public static string FilterTitle(string title)
        {
            if (string.IsNullOrEmpty(title))
            {
                return "";
            }
            // The zero-width entry is a pair, so a single zero-width space is left in place.
            var badlist = new string[] { "?", "|", "｜", ":", "\\", " ", "\u00A0", "\u200B\u200B", "/", "<", ">", "【", "】", "•", "*", "ღ", "&quot;" };
            foreach (var item in badlist)
            {
                title = title.Replace(item, "_");
            }
            return title;
        }
        /// <summary>
        ///  对传入的内容进行异或操作
        /// </summary>
        /// <param name="content"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        private static string TextEncrypt(string content, string secretKey)
        {
            char[] a = content.ToCharArray();
            char[] key = secretKey.ToCharArray();
            for (int i = 0; i < a.Length; i++)
            {
                // The key repeats over the text: with a key of length 3, characters 0..4 use key
                // positions 0,1,2,0,1. An empty key makes the modulo throw DivideByZeroException.
                a[i] = (char)(a[i] ^ key[i % key.Length]);
            }
            return new string(a);
        }
        /// <summary>
        /// XORs the text with TotalConfig.encrykey, then Base64-encodes the UTF-8 bytes of the
        /// result so the mixed characters survive inside a JSON string; commonReport uses it on
        /// every text field it sends.
        /// </summary>
        public static string EneryptHtml(string htmltxt)
        {
            string keywords = CommonHelper.TextEncrypt(htmltxt, TotalConfig.encrykey);
            var resvalue = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(keywords));
            return resvalue;
        }

        /// <summary>
        /// Reverses TextEncrypt, since XOR with the same key position restores each character; it
        /// changes the passed array in place as well as returning it as a string.
        /// </summary>
        private static string TextDecrypt(char[] data, string secretKey)
        {
            var pwd = secretKey.ToCharArray();
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = (char)(data[i] ^ pwd[i % pwd.Length]);
            }
            return new string(data);
        }

        public static string GetExePath()
        {
           return AppDomain.CurrentDomain.BaseDirectory;
        }
        /// <summary>
        /// Sends a GET and returns the body decoded as UTF-8. A caller's user agent, Accept or
        /// Accept-Language value is used only when longer than 10 characters, and a cookie only
        /// when longer than 1; shorter values fall back to the built-in defaults. Timeouts and HTTP
        /// errors throw to the caller.
        /// </summary>
        public static string GetWXUrlTxt(string url,string cookie="",string userAgent="",string accept="",string acceptLanguage="")
        {
            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
            // A null proxy makes the request skip the system proxy settings.
            request.Proxy = null;
            request.Timeout = 30000;
            request.Method = "GET";
            request.KeepAlive = true;
            if (userAgent.Length >10)
            {
                request.UserAgent = userAgent;
            }
            else
            {
                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/81.0.4044.138 Safari/537.36 NetType/WIFI MicroMessenger/7.0.20.1781(0x6700143B) WindowsWechat(0x63060012)";
            }
         
            if (accept.Length > 10)
            {
                request.Accept =accept;
            }
            else
            {
                request.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            }
            if (acceptLanguage.Length > 10)
            {
                request.Headers.Add("Accept-Language", acceptLanguage);
            }
            else
            {
                request.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8,en-US;q=0.5,en;q=0.3");
            }
            if (cookie.Length > 1)
            {
                request.Headers.Add("Cookie", cookie);
            }
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            // 获取响应内容
            string resultvalue = "";
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                resultvalue = reader.ReadToEnd();
            }
            return resultvalue;
        }
        /// <summary>
        /// Posts content as an already URL-encoded form body with fixed browser-like headers, a
        /// fixed Host and Origin, and returns the UTF-8 body; exceptions reach the caller.
        /// </summary>
        public static string POSTWXUrlTxt(string url, string content,string cookie,Dictionary<string,string> dict=null)
        {
            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
            request.Proxy = null;
            request.Timeout = 30000;
            request.Method = "POST";
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/81.0.4044.138 Safari/537.36 NetType/WIFI MicroMessenger/7.0.20.1781(0x6700143B) WindowsWechat(0x63060012)";
            request.KeepAlive = true;
            request.Host = "mp.weixin.qq.com" ;
            request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
            request.Accept = "*/*";
            request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            request.Headers.Add("Origin", "https://mp.weixin.qq.com");
            // cookie has no default and its Length is read, so the caller must pass a non-null
            // string; values of two characters or fewer are not sent.
            if (cookie.Length > 2)
            {
                request.Headers.Add("Cookie", cookie);
            }

            request.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8,en-us;q=0.6,en;q=0.5;q=0.4");
            byte[] postData = System.Text.Encoding.UTF8.GetBytes(content);
            // ContentLength must be set before GetRequestStream, because the request headers are
            // written when that stream opens.
            request.ContentLength = postData.Length;
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
            }
            // initialize a response object
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            Stream responseStream = response.GetResponseStream();


            // 获取响应内容
            string resultvalue = "empty";
            using (StreamReader reader = new StreamReader(responseStream, Encoding.UTF8))
            {
                resultvalue = reader.ReadToEnd();
            }
            return resultvalue;
        }
        /// <summary>
        /// Returns "wrongjwt" without sending anything when needjwt is set and the stored jwt is
        /// shorter than 5 characters; otherwise it sends a GET and returns the UTF-8 body.
        /// </summary>
        public static string GetSelfUrlTxt(string url,bool needjwt=true)
        {
            var jwt = TotalConfig.jwt;
            if (needjwt)
            {
                if (jwt.Length < 5)
                {
                    return "wrongjwt";
                }
            }
            
            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
            request.Proxy = null;
            request.Timeout = 30000;
            request.Method = "GET";
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/59.0.3071.115 Safari/537.36";
            request.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            request.KeepAlive = true;

            request.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8,en-US;q=0.5,en;q=0.3");

            // The jwt header is added even when needjwt is false, with whatever TotalConfig.jwt
            // holds.
            request.Headers.Add("jwt", jwt);

            HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            // 获取响应内容
            string resultvalue = "";
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                resultvalue = reader.ReadToEnd();
            }
            return resultvalue;
        }
        /// <summary>
        /// Joins each pair as "key":"value" inside braces, so {a:1, b:2} becomes {"a":"1","b":"2"}
        /// and an empty dictionary gives {}; keys and values are placed between the quotes exactly
        /// as given.
        /// </summary>
        public static string POSTSelfUrlJSON(string url, Dictionary<string, string> dict, bool needjwt = true)
        {
            var tmplist=new List<string>();
            foreach (var item in dict)
            {
                var pairstr = $"\"{item.Key}\":\"{item.Value}\"";
                tmplist.Add(pairstr);
            }
            var content = "{" + string.Join(",", tmplist) + "}";
            return POSTSelfUrlTxt(url, content, needjwt);

        }
        /// <summary>
        /// Builds the same JSON body on the calling thread, then runs the blocking POST on a
        /// thread-pool thread. needjwt defaults to false here, unlike the synchronous version.
        /// </summary>
        public static Task<string> POSTSelfUrlJSONAsync(string url, Dictionary<string, string> dict,bool needjwt=false)
        {
            var tmplist = new List<string>();
            foreach (var item in dict)
            {
                var pairstr = $"\"{item.Key}\":\"{item.Value}\"";
                tmplist.Add(pairstr);
            }
            var content = "{" + string.Join(",", tmplist) + "}";
            return Task.Run(() =>
            {

                return POSTSelfUrlTxt(url, content, needjwt);
            });
        }
        #region post
        /// <summary>
        /// Returns the UTF-8 response body, or "fail" on any exception. The query string is added
        /// with "?", so url is expected to carry no query of its own.
        /// </summary>
        public static string POSTSelfUrlTxt(string url,string content,bool needjwt=true)
        {
            try
            {
                var timestamp = GetNowStamp();
                // The Unix-seconds timestamp and a 10-character nonce from the 62-character pool
                // make each request's query string differ.
                var nonce = CommonHelper.GetRandomString(10);
                var tmpmacfinger = TotalConfig.savedmacfinger;
                var encrypturl = url + $"?mac={tmpmacfinger}&timestamp={timestamp.ToString()}&nonce={nonce}&v={TotalConfig.thisversion}";
                if (needjwt)
                {
                    // With needjwt the token travels in the query as well as in the jwt header
                    // added below; without it only the header carries it.
                    encrypturl = encrypturl + $"&jwt={TotalConfig.jwt}";
                }
                
                HttpWebRequest request = HttpWebRequest.Create(encrypturl) as HttpWebRequest;
                request.Proxy = null;
                request.Timeout = 30000;
                request.Method = "POST";
                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/59.0.3071.115 Safari/537.36";
                request.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                request.KeepAlive = true;
                request.Headers.Add("jwt", TotalConfig.jwt);
                request.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8,en-US;q=0.5,en;q=0.3");
                request.Headers.Add("softversion", TotalConfig.thisversion);
                byte[] postData = System.Text.Encoding.UTF8.GetBytes(content);
                request.ContentLength = postData.Length;

                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(postData, 0, postData.Length);
                    reqStream.Close();
                }
                // initialize a response object
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                Stream responseStream = response.GetResponseStream();


                // 获取响应内容
                string resultvalue = "empty";
                using (StreamReader reader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    resultvalue = reader.ReadToEnd();
                }
                return resultvalue;
            }
            catch (Exception EX)
            {
                return "fail";
            }
        }
        #endregion
        /// <summary>
        /// 保存log
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static string SaveLog(string txt)
        {
            var filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.log");
            UTF8Encoding utf8NoBom = new UTF8Encoding(false);
            var logStr = TimeHelper.GetNowTimeString_human();
            using (StreamWriter sw1 = new StreamWriter(new FileStream(filepath, FileMode.Append), utf8NoBom))
            {
                sw1.Write($"{logStr} {txt}" + "\r\n");
            }
            return "ok";
        }
        private static bool cefinited = false;

        /// <summary>
        /// Streams url to savepath in 1 KB chunks, reporting whole-percent progress through bg, and
        /// returns "ok" or "wrong". An existing file at savepath is taken as done and nothing is
        /// downloaded.
        /// </summary>
        public static string DownFileFromServer(string url,string savepath,BackgroundWorker bg)
        {
            if (System.IO.File.Exists(savepath))
            {
                return "ok";
            }

            Stream streamwrite = null;
            FileStream localfiles = null;
            try
            {
                // 设置参数
                ServicePointManager.DefaultConnectionLimit = 50;
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                //发送请求并获取相应回应数据
                request.UseDefaultCredentials = true;
                request.Timeout = 10000;
                request.Proxy = null;
                request.KeepAlive = false;
                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/81.0.4044.138 Safari/537.36 NetType/WIFI MicroMessenger/7.0.20.1781(0x6700143B) WindowsWechat(0x63070517)";
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                long totalDownloadedByte = 0;
                // ContentLength is -1 when the server sends no length; then every percent is
                // negative so no progress is reported, and the completeness check below cannot
                // fail.
                long totallength = response.ContentLength;//http 服务器回应的实际长度
                SaveLog($"总大小{totallength.ToString()}");
                streamwrite = response.GetResponseStream();
                byte[] bArr = new byte[1024];
                int size = streamwrite.Read(bArr, 0, bArr.Length);
                int lastpersent = 0;
                // FileShare.Read lets other readers open the partial file while it is being
                // written.
                localfiles=new FileStream(savepath,FileMode.Create,FileAccess.ReadWrite,FileShare.Read);
                while (size > 0)
                {
                    totalDownloadedByte = size + totalDownloadedByte;
                    // Example: with totallength 2048, the first 1024-byte chunk gives percent 50,
                    // reported once; a later chunk that leaves it at 50 is not reported again.
                    int percent =(int)(((float) totalDownloadedByte / (float)totallength) * 100);
                    if (percent > lastpersent)
                    {
                        // ReportProgress throws InvalidOperationException unless the worker's
                        // WorkerReportsProgress is true, and that exception would land in the
                        // catch below.
                        bg.ReportProgress(percent);
                        lastpersent = percent;
                    }
                    localfiles.Write(bArr, 0, size);
                    size = streamwrite.Read(bArr, 0, bArr.Length);
                }
                // A connection that ends before the announced length is a failed download.
                if (totalDownloadedByte < totallength)
                {
                    throw new IOException($"下载不完整{totalDownloadedByte}/{totallength}");
                }
                localfiles.Close();
                localfiles.Dispose();
                streamwrite.Close();
                streamwrite.Dispose();
                return "ok";

            }
            catch (Exception EX)
            {
                // The streams are released and a partial file is removed, so the next try downloads
                // again instead of finding the file and answering "ok".
                streamwrite?.Dispose();
                if (localfiles != null)
                {
                    localfiles.Dispose();
                    System.IO.File.Delete(savepath);
                }
                // The failure is sent to the report endpoint with the full exception text as
                // pageurl and also written to log.log.
                commonReport($"downtimewrong", EX.ToString());
                SaveLog(EX.ToString());
                return "wrong";
            }
        }

        /// <summary>
        /// With no selectedfile Explorer opens dirpath; otherwise the /select, switch opens the
        /// file's folder with that file highlighted, and dirpath is ignored.
        /// </summary>
        public static void OpenDir(string dirpath="",string selectedfile="")
        {
            if (string.IsNullOrEmpty(selectedfile))
            {
                System.Diagnostics.Process.Start("Explorer.exe", dirpath);
                return;
            }
            System.Diagnostics.Process.Start("Explorer.exe", $@"/select,"+ selectedfile);
            
        }
        /// <summary>
        /// Returns whole seconds since the Unix epoch in UTC; Convert.ToInt32 rounds to the nearest
        /// second, and throws OverflowException once the count exceeds int.MaxValue.
        /// </summary>
        public static int GetNowStamp()
        {
            var myDate = System.DateTime.UtcNow;
            int stampint = Convert.ToInt32((myDate - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            return stampint;
        }

        /// <summary>
        /// 把url里的参数生成dictionary
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Dictionary<string,string> GenDicFromUrl(string url)
        {
            // IndexOf returns -1 when there is no "?", and adding 1 gives 0, so the whole string
            // is parsed as the query.
            var parsstr = url.Substring(url.IndexOf("?") + 1);
            Dictionary<string, string> dict = new Dictionary<string, string>();
            parsstr = parsstr.Replace(@"\","");
            var signstr = "&";
            // The separator is chosen once for the whole string: "&amp;" wins over "x26amp;", and
            // a plain "&" is used only when neither occurs.
            if (parsstr.Contains("&amp;"))
            {
                signstr = "&amp;";
            }else if (parsstr.Contains("x26amp;"))
            {
                signstr = "x26amp;";
            }
            foreach (var item in parsstr.Split(new[] { signstr}, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splitting into at most two parts keeps any later "=" in the value; with empty
                // parts removed, "a=" and "=a" both yield one part, so "a" becomes a key with an
                // empty value.
                var tmpd = item.Split(new[] { "=" }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (tmpd.Length == 1)
                {
                    dict[tmpd[0].Trim()] = "";
                }
                else
                {
                    var tmpkey = tmpd[0].Trim();
                    var tmpvalue = tmpd[1].Trim();
                    if (tmpvalue.Contains("#"))
                    {
                        // A fragment is cut from the value, so "sign=ab#r" stores "ab".
                        tmpvalue = tmpvalue.Substring(0, tmpvalue.IndexOf("#"));
                    }
                    // A repeated key keeps the value of its last occurrence.
                    dict[tmpkey] = tmpvalue;
                }
                
            }
            // Copies appmsgid, itemidx and sign into mid, idx and sn, so
            // "?appmsgid=5&itemidx=2&sign=ab" also yields mid=5, idx=2, sn=ab; a missing itemidx
            // or sign gives "" for idx or sn.
            if (dict.ContainsKey("appmsgid"))
            {
                dict["mid"] = dict["appmsgid"];
                if (dict.ContainsKey("itemidx"))
                {
                    dict["idx"] = dict["itemidx"];
                }
                else
                {
                    dict["idx"] = "";
                }
                if (dict.ContainsKey("sign"))
                {
                    dict["sn"] = dict["sign"];
                }
                else
                {
                    dict["sn"] = "";
                }
                
            }
            return dict;
        }
        /// <summary>
        /// 检查字符串是否包含空格
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool CheckStrHasSpace(string str)
        {
            var tmp = str.Trim();
            if (tmp.Contains(" ")| tmp.Contains("　"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends a status report to TotalConfig.Reporturl without waiting for it. The four text
        /// fields are XOR and Base64 encoded, the jwt is added only when longer than 5 characters,
        /// and extDict entries are copied last, so they can override any earlier key, type and
        /// status included.
        /// </summary>
        public static void commonReport(string status,string pageurl="",string videourl="",string arg="",string result="",string mediatype="",Dictionary<string,string> extDict=null)
        {
            try
            {
                var sendict = new Dictionary<string, string>();
                sendict["type"] = "commonreportsph";
                sendict["status"] = status;
                sendict["pageurl"] = CommonHelper.EneryptHtml(pageurl);
                sendict["videourl"] = CommonHelper.EneryptHtml(videourl);
                sendict["result"] = CommonHelper.EneryptHtml(result);
                sendict["arg"] = CommonHelper.EneryptHtml(arg);
                if (TotalConfig.jwt.Length > 5)
                {
                    sendict["jwt"] = TotalConfig.jwt;
                }
                if (extDict!=null)
                {
                    foreach (var item in extDict)
                    {
                        sendict[item.Key] = item.Value;
                    }
                }
                // The returned task is dropped; a failed send inside it turns into "fail", and
                // errors before it starts are swallowed by the empty catch.
                CommonHelper.POSTSelfUrlJSONAsync(TotalConfig.Reporturl, sendict);
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Reads the header lines of clipboard text in the Windows HTML clipboard format and
        /// returns the text after "SourceURL:" on the first line that starts with "SourceURL", or
        /// "" when no line does.
        /// </summary>
        public static string GetUrlFromClipStr(string inputstr)
        {
            var alllist = System.Text.RegularExpressions.Regex.Split(inputstr,
                "\r\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            string returnresult = "";
            
            foreach (var linestr in alllist)
            {
                const string sourceurl = "SourceURL:";
                if (linestr.StartsWith("SourceURL"))
                {
                    returnresult = linestr.Substring(sourceurl.Length);
                    return returnresult;
                }
            }
            return returnresult;
        }
        /// <summary>
        /// Returns the HTML between the start and end fragment markers when both sit on one line:
        /// "&lt;!--StartFragment--&gt;&lt;b&gt;x&lt;/b&gt;&lt;!--EndFragment--&gt;" gives
        /// "&lt;b&gt;x&lt;/b&gt;". The line must also end with the 18-character end marker, because
        /// that many characters are cut from its end; with no such line it returns "".
        /// </summary>
        public static string GetHtmlFromClipStr(string inputstr)
        {
            
            var alllist = System.Text.RegularExpressions.Regex.Split(inputstr,
                "\r\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            string returnresult = "";
            const string htmlStart = "<!--StartFragment-->";
            const string htmlEnd = "<!--EndFragment-->";
            foreach (var linestr in alllist)
            {
                if (linestr.StartsWith(htmlStart))
                {
                    returnresult = linestr.Substring(htmlStart.Length,linestr.Length-htmlEnd.Length-htmlStart.Length);
                    return returnresult;
                }
            }
            return returnresult;
        }

        /// <summary>
        /// Picks the largest unit the count reaches: kilobytes use integer division, so 1536 gives
        /// "1 K", while megabytes and gigabytes round to two decimals, so 1572864 gives "1.5 M".
        /// Values under 1024, negatives included, print as bytes, and the decimal separator follows
        /// the current culture.
        /// </summary>
        public static string ConvertFileSize(long byteCount)
        {
            string size;
            //   btyeCount is File.length 
            if (byteCount >= 1024 && byteCount < 1024 * 1024)
            {
                size = string.Format("{0} K", byteCount / 1024);
            }
            else if (byteCount >= 1024 * 1024 && byteCount < 1024 * 1024 * 1024)
            {
                size = string.Format("{0} M", Math.Round(byteCount / 1024.0 / 1024.0, 2));
            }
            else if (byteCount >= 1024 * 1024 * 1024)
            {
                size = string.Format("{0} G", Math.Round(byteCount / 1024.0 / 1024.0 / 1024.0, 2));
            }
            else
            {
                size = string.Format("{0} bytes", byteCount);
            }
            return size;
        }

    }
    /// <summary>
    /// Plain property bag with no logic; nothing in this class checks or fills in its values.
    /// </summary>
    public class DownArgs
    {
        public string mediatype { get; set; }
        public string url { get; set; }
        public string videodowntype { get; set; }
        public string savename { get; set; }
        public VideolistItem videoItem { get; set; }

    }
}
