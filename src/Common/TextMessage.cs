/*
 * Text request: Init fills Content from the Content element, and that text is the keyword the
 * repository matches against "?" and against its song keyword.
 */
using System;

namespace Corn.Common
{
    [Serializable]
    public class TextMessage : MessageBase
    {
        #region 属性
        /// <summary>
        /// 消息内容
        /// </summary>
        private string _content;

        /// <summary>
        /// 回复的消息内容（换行：在content中能够换行，微信客户端就支持换行显示）
        /// </summary>
        public string Content
        {
            get { return _content; }
            protected set { _content = value; }
        }
        #endregion
        public override string GetKeyWord()
        {
            return this.Content;
        }
    }
}
