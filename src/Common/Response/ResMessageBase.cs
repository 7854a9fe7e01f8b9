/*
 * Base for replies. MessageToXml builds an xml root holding the shared header fields, lets the
 * subclass add its own elements through ToXml, and then appends FuncFlag. Subclasses change the
 * output only by overriding MsgType and ToXml.
 */
using System;
using System.Xml.Linq;

namespace Corn.Common.Response
{
    public abstract class ResMessageBase : IResponseMessage
    {
        #region 属性
        /// <summary>
        /// 位0x0001被标志时，星标刚收到的消息。
        /// </summary>
        private bool _funcflag;

        public virtual bool FuncFlag
        {
            get { return _funcflag; }
            set { _funcflag = value; }
        }
        /// <summary>
        /// 接收方帐号
        /// </summary>
        private string _tousername;
        public string ToUserName
        {
            get { return _tousername; }
            set { _tousername = value; }
        }
        /// <summary>
        /// 开发者微信号
        /// </summary>
        private string _fromusername;
        public string FromUserName
        {
            get { return _fromusername; }
            set { _fromusername = value; }
        }
        /// <summary>
        /// If it is never set, this default serializes as -2209017600: the seconds from 1970 back
        /// to 1900, minus the eight-hour shift.
        /// </summary>
        private DateTime _createtime = new DateTime(1900, 1, 1);
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 消息类型
        /// </summary>
        public virtual ResponseMsgType MsgType
        {
            get
            {
                return ResponseMsgType.Text;
            }
        }

        #endregion
        /// <summary>
        /// 返回XML
        /// </summary>
        /// <returns></returns>
        public virtual XDocument MessageToXml()
        {
            var xmlDoc = new XDocument();
            xmlDoc.Add(new XElement("xml"));
            XElement root = xmlDoc.Root;

            // Null names become empty CDATA instead of failing.
            root.Add(new XElement("ToUserName", new XCData(ToUserName ?? "")));
            root.Add(new XElement("FromUserName", new XCData(FromUserName ?? "")));
            // Written back as seconds, with the eight-hour shift removed.
            root.Add(new XElement("CreateTime", DateTimeHelper.GetWeixinDateTime(CreateTime)));
            // The enum name is lowercased, so News is written as "news".
            root.Add(new XElement("MsgType", new XCData(MsgType.ToString().ToLower())));
            // Subclass elements go between MsgType and FuncFlag.
            this.ToXml(root);

            root.Add(new XElement("FuncFlag", FuncFlag ? "1" : "0"));

            return xmlDoc;
        }

        /// <summary>
        /// Empty by default, so a reply without an override writes only the header and FuncFlag.
        /// </summary>
        protected virtual void ToXml(XElement root)
        {
        }
    }
}
