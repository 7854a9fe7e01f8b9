/*
 * Base for parsed request messages. MessageAnalysis picks the subclass and then calls Init. Init
 * keeps the XDocument and copies each root element whose name matches a public property of the
 * runtime type, converting the text according to the property's type name. Subclasses add their
 * own properties and override MsgType and GetKeyWord. The repository reads only the interface
 * members.
 */
using System;
using System.Reflection;
using System.Xml.Linq;

namespace Corn.Common
{
    [Serializable]
    public abstract class MessageBase : IRequestMessage
    {
        #region 属性
        /// <summary>
        /// 开发者微信号
        /// </summary>
        private string _tousername;
        /// <summary>
        /// 发送方帐号（一个OpenID）
        /// </summary>
        private string _fromusername;
        /// <summary>
        /// 消息创建时间 （整型）
        /// </summary>
        private DateTime _createtime = new DateTime(1900, 1, 1);
        /// <summary>
        /// 消息id，64位整型
        /// </summary>
        private long _msgid = 0;
        /// <summary>
        /// 原始Xml文档
        /// </summary>
        private XDocument _document;

        public MessageBase()
        { }

        /// <summary>
        /// 开发者微信号
        /// </summary>
        public string ToUserName
        {
            get { return _tousername; }
            protected set { _tousername = value; }
        }
        /// <summary>
        /// 发送方帐号（一个OpenID）
        /// </summary>
        public string FromUserName
        {
            get { return _fromusername; }
            protected set { _fromusername = value; }
        }
        /// <summary>
        /// 消息创建时间 （整型）
        /// </summary>
        public DateTime CreateTime
        {
            // Returns 1900-01-01 when the XML has no CreateTime element.
            get { return _createtime; }
            protected set { _createtime = value; }
        }
        /// <summary>
        /// text
        /// </summary>
        public virtual RequestMsgType MsgType
        {
            // Subclasses that do not override this report Text, as TextMessage does.
            get { return RequestMsgType.Text; }
        }
        /// <summary>
        /// 消息Id，64位整型
        /// </summary>
        public long MsgId
        {
            get { return _msgid; }
            protected set { _msgid = value; }
        }
        
        /// <summary>
        /// Set only by Init, so it is null on an object that was never initialized.
        /// </summary>
        public XDocument Document{
            get{return _document;}
        }
        #endregion

        
        /// <summary>
        /// Elements without a matching property are ignored, and properties without an element keep
        /// their defaults.
        /// </summary>
        internal virtual void Init(XDocument document)
        {
            _document = document;
            //反射为所有属性赋值
            PropertyInfo[] propertyInfos = this.GetType().GetProperties();
            var root = document.Root;
            // GetType reflects on the subclass, so properties declared there, such as Content or
            // PicUrl, are filled too.
            foreach (PropertyInfo pInfo in propertyInfos)
            {
                string pName = pInfo.Name;
                if (root.Element(pName) != null)
                {
                    switch (pInfo.PropertyType.Name)
                    {
                        case "DateTime":
                            {
                                // CreateTime text goes through DateTimeHelper, so the stored value
                                // carries the eight-hour shift.
                                pInfo.SetValue(this, DateTimeHelper.GetDateTimeFromXml(root.Element(pName).Value), null);
                                break;
                            }
                        case "Boolean":
                            {
                                // Only FuncFlag is converted here: "1" gives true and any other
                                // text gives false.
                                if (pName == "FuncFlag")
                                    pInfo.SetValue(this, root.Element(pName).Value == "1" ? true : false, null);
                                else
                                    goto default;
                                break;
                            }
                        case "Int32":
                            {
                                pInfo.SetValue(this, int.Parse(root.Element(pName).Value), null);
                                break;
                            }
                        case "Int64":
                            {
                                // MsgId is parsed here; text that is not a whole number throws
                                // FormatException and stops Init.
                                pInfo.SetValue(this, long.Parse(root.Element(pName).Value), null);
                                break;
                            }
                        case "Double":
                            {
                                pInfo.SetValue(this, double.Parse(root.Element(pName).Value), null);
                                break;
                            }
                        // MsgType is read-only and its element holds lowercase text, so it is
                        // skipped and the value comes from the overriding getter.
                        case "RequestMsgType":
                            //string RequestMsgType为RequestEnums.MsgType类型，跳过
                            break;
                        default:
                            {
                                // Strings such as ToUserName, FromUserName and Content take the
                                // element text unchanged.
                                pInfo.SetValue(this, root.Element(pName).Value, null);
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// 获取消息关键字
        /// </summary>
        /// <returns></returns>
        public virtual string GetKeyWord()
        {
            // Subclasses without an override, such as VoiceMessage, throw here when the repository
            // asks for a keyword.
            throw new NotSupportedException();
        }
    }
}
