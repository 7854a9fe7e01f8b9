/*
 * Turns an incoming XML request into a request message object. Each AnalysisRequest overload loads
 * the XML into an XDocument and reads the MsgType element. It then creates the matching
 * MessageBase subclass and lets that object's Init copy the remaining elements into its
 * properties. The stream and string overloads differ only in how the XDocument is built. Event and
 * unmatched types give null, so callers must handle a null result.
 */
using System;
using System.Xml.Linq;
using System.IO;
using System.Xml;

namespace Corn.Common
{
    /// <summary>
    /// 消息
    /// </summary>
    public static class MessageAnalysis
    {
        /// <summary>
        /// 解析Request请求（兼容老版的方法）
        /// </summary>
        public static IRequestMessage AnalysisRequest(Stream stream)
        {
            // Stays null for types that have no subclass here, and that null is what the method
            // returns.
            MessageBase mb = null;
            // The catch only rethrows, so XML and MsgType errors reach the caller unchanged.
            try
            {
                var doc = GetXDocument(stream);
                if (doc != null)
                {
                    // Throws when MsgType is missing or names no enum member, before any object is
                    // created.
                    var msgType = GetRequestMsgType(doc);
                    switch (msgType)
                    {
                        case RequestMsgType.Text:
                            {
                                mb = new TextMessage();
                                break;
                            }
                        case RequestMsgType.Voice:
                            {
                                mb = new VoiceMessage();
                                break;
                            }
                        case RequestMsgType.Location:
                            {
                                mb = new LocationMessage();
                                break;
                            }
                        case RequestMsgType.Link:
                            {
                                mb = new LinkMessage();
                                break;
                            }
                        case RequestMsgType.Image:
                            {
                                mb = new ImageMessage();
                                break;
                            }
                        // Event has no request class here, so the null that is returned makes
                        // HomeController.Post end in its catch block with an empty reply.
                        case RequestMsgType.Event:
                            {
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    // Init gets the same document that chose the type, so the subclass reads the
                    // elements for the properties it declares.
                    if (mb != null)
                        mb.Init(doc);
                }
            }
            catch
            {
                throw;
            }
            return mb;
        }

        /// <summary>
        /// Same steps as the stream overload, for XML that is already held as text.
        /// </summary>
        public static IRequestMessage AnalysisRequest(string xml)
        {
            MessageBase mb = null;

            try
            {
                var doc = GetXDocument(xml);
                if (doc != null)
                {
                    var msgType = GetRequestMsgType(doc);
                    switch (msgType)
                    {
                        case RequestMsgType.Text:
                            {
                                mb = new TextMessage();
                                break;
                            }
                        case RequestMsgType.Voice:
                            {
                                mb = new VoiceMessage();
                                break;
                            }
                        case RequestMsgType.Location:
                            {
                                mb = new LocationMessage();
                                break;
                            }
                        case RequestMsgType.Link:
                            {
                                mb = new LinkMessage();
                                break;
                            }
                        case RequestMsgType.Image:
                            {
                                mb = new ImageMessage();
                                break;
                            }
                        case RequestMsgType.Event:
                            {
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    if (mb != null)
                        mb.Init(doc);
                }
            }
            catch
            {
                throw;
            }
            return mb;
        }

        /// <summary>
        /// 获取XDocument对象
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static XDocument GetXDocument(Stream stream)
        {
            XDocument requestDocument = null;
            // With default settings the reader does not close the stream, so disposing it leaves
            // the request stream open. Malformed XML makes Load throw XmlException.
            using (var xmlReader = XmlReader.Create(stream))
            {
                requestDocument = XDocument.Load(xmlReader);
            }
            return requestDocument;
        }

        /// <summary>
        /// 获取XDocument对象
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static XDocument GetXDocument(string xml)
        {
            XDocument requestDocument = null;
            using (var xmlReader = XmlReader.Create(new StringReader(xml)))
            {
                requestDocument = XDocument.Load(xmlReader);
            }
            return requestDocument;
        }

        public static RequestMsgType  GetRequestMsgType(XDocument doc)
        {
            // A document without a MsgType element throws NullReferenceException here, because
            // Value is read on a null element.
            var msgType = doc.Root.Element("MsgType").Value;
            return GetRequestMsgType(msgType);
        }

        public static RequestMsgType GetRequestMsgType(string str)
        {
            // Matching ignores case, so "text" gives Text and "event" gives Event. An unknown name
            // throws ArgumentException, and a numeric string such as "3" is accepted as the member
            // with that value.
            return (RequestMsgType)Enum.Parse(typeof(RequestMsgType), str, true);
        }
    }
}
