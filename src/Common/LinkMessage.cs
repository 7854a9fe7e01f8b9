using System;

namespace Corn.Common
{
    /// <summary>
    /// 链接消息
    /// </summary>
    [Serializable]
    public class LinkMessage : MessageBase
    {
        /// <summary>
        /// 消息链接
        /// </summary>
        private string _url;
        /// <summary>
        /// Link messages go through GetContent, so GetKeyWord must not throw.
        /// </summary>
        public override RequestMsgType MsgType
        {
            get { return RequestMsgType.Link; }
        }
        /// <summary>
        /// 消息链接
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        /// <summary>
        /// The keyword for a link message is its URL, so it never matches the text keywords.
        /// </summary>
        public override string GetKeyWord()
        {
            return this.Url;
        }
    }
}
