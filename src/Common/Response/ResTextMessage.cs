/*
 * Plain text reply. It keeps the base type Text and adds one Content element, which must not be
 * null because XCData rejects null.
 */
using System.Xml.Linq;

namespace Corn.Common.Response
{
    public class ResTextMessage : ResMessageBase
    {
        #region 属性
        /// <summary>
        /// 回复的消息内容（换行：在content中能够换行，微信客户端就支持换行显示）
        /// </summary>
        private string _content;
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        #endregion
        protected override void ToXml(System.Xml.Linq.XElement root)
        {
            root.Add(new XElement("Content", new XCData(this.Content)));
        }
    }
}
