/*
 * Holds the four text fields of a song reply. ResMusicMessage writes each one into a CDATA
 * element, so none may be null when the reply is serialized.
 */
using System;

namespace Corn.Common
{
    [Serializable]
    public class Music
    {
        public Music()
        { }
        /// <summary>
        /// Arguments map in order to title, description, link and high-quality link.
        /// </summary>
        public Music(string title, string des, string url, string hqurl)
        {
            this.Title = title;
            this.Description = des;
            this.MusicUrl = url;
            this.HQMusicUrl = hqurl;
        }
        /// <summary>
        /// 音乐标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 音乐描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 音乐链接
        /// </summary>
        public string MusicUrl { get; set; }
        /// <summary>
        /// 高品质音乐链接，wifi环境优先使用该链接播放音乐
        /// </summary>
        public string HQMusicUrl { get; set; }
    }
}
