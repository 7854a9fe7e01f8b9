/*
 * Request message for images. Init fills PicUrl from the PicUrl element, and that link is the
 * keyword that goes through the same repository checks as text.
 */
using System;

namespace Corn.Common
{
    [Serializable]
    public class ImageMessage : MessageBase
    {
        /// <summary>
        /// 图片链接
        /// </summary>
        private string _picurl;
        public override RequestMsgType MsgType
        {
            get { return RequestMsgType.Image; }
        }
        /// <summary>
        /// 图片链接（由系统生成）
        /// </summary>
        public string PicUrl
        {
            get { return _picurl; }
            set { _picurl = value; }
        }
        public override string GetKeyWord()
        {
            return this.PicUrl;
        }
    }
}
