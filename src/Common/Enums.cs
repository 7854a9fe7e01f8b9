using System;
using System.Xml.Linq;

namespace Corn.Common
{
    /// <summary>
    /// These names are lowercase, which suggests their ToString() output is used verbatim.
    /// </summary>
    public enum ButtonType
    {
        click,
        view
    }
    
    /// <summary>
    /// 消息接口
    /// </summary>
    public interface IMessage
    {
        string ToUserName { get; }
        string FromUserName { get; }
        DateTime CreateTime { get; }
    }

    /// <summary>
    /// 请求消息接口
    /// </summary>
    public interface IRequestMessage : IMessage
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        RequestMsgType MsgType { get; }
        /// <summary>
        /// 消息Id，64位整型
        /// </summary>
        long MsgId { get; }
        /// <summary>
        /// Returns the text used for keyword matching. The base implementation throws for types
        /// that do not override it.
        /// </summary>
        string GetKeyWord();
    }
    /// <summary>
    /// The member names must match the platform's MsgType values, ignoring case, because Enum.Parse
    /// uses them directly.
    /// </summary>
    public enum RequestMsgType
    {
        Text,       //文本类型
        Location,   //地理位置
        Image,      //图片
        Voice,      //语音
        Link,       //链接
        Event,      //事件推送
    }

    /// <summary>
    /// 响应消息接口
    /// </summary>
    public interface IResponseMessage : IMessage
    {
        /// <summary>
        /// 响应消息类型
        /// </summary>
        ResponseMsgType MsgType { get; }

        bool FuncFlag { get; set; }
        XDocument MessageToXml();
    }

    /// <summary>
    /// Serialized as the lowercase member name, so renaming a member changes the wire format.
    /// </summary>
    public enum ResponseMsgType
    {
        Text,       //文本类型
        News,       //图文消息类型
        Music,      //歌曲类型
    }

    public interface IMessageManage
    {
        IResponseMessage GetResponseMessage(IRequestMessage msg);
    }
}
