/*
 * Holds one news item's title, description, picture link and target link. ResNewsMessage writes
 * each field as a child of an item element, and MessageRepository builds items with the
 * four-argument constructor.
 */
using System;

namespace Corn.Common
{
    /// <summary>
    /// 图文消息条目
    /// </summary>
    [Serializable]
    public class Article
    {
        public Article() 
        { }
        /// <summary>
        /// Arguments are taken in the order title, description, picture link, target link.
        /// </summary>
        public Article(string title, string des, string pic, string url)
        {
            Title = title;
            Description = des;
            PicUrl = pic;
            Url = url;
        }
        /// <summary>
        /// 图文消息标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 图文消息描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 图片链接，支持JPG、PNG格式，较好的效果为大图640*320，小图80*80
        /// </summary>
        public string PicUrl { get; set; }
        /// <summary>
        /// 点击图文消息跳转链接
        /// </summary>
        public string Url { get; set; }
    }
}
