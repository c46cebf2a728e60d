/*
 * Shapes for the download-info reply: a user summary with its display text, and a list of videos
 * whose id, title, add time, status and download address are all strings.
 */
using System.Collections.Generic;

namespace sphDown
{
    /// <summary>
    /// sphgetdowninfo 返回的用户信息和视频列表
    /// </summary>
    public class UserAllInfo
    {
        public Userinfo userinfo { get; set; }
        public List<VideolistItem> videolist { get; set; }
    }

    public class Userinfo
    {
        public string showinfo { get; set; }
    }

    public class VideolistItem
    {
        public string id { get; set; }
        public string title { get; set; }
        public string addtime { get; set; }
        public string status { get; set; }
        public string DownloadAddress { get; set; }
    }
}
