/*
 * Drives HomeController the way the platform does: a fake HTTP context carries the XML body into
 * Post, and the text of the returned ContentResult is parsed and checked. The tests cover
 * signature checks on Get and Post, which reply each message type gets, and how MessageAnalysis
 * and CheckSignature handle edge cases. One test swaps the static ResponseMessageWrapper.func and
 * restores it, since every test reads that shared field.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Xml;
using System.Xml.Linq;
using Corn.Common;
using Corn.Controllers;
using Xunit;

namespace Corn.Tests
{
    /// <summary>
    /// The site's jobs through HomeController, as the platform calls them.
    /// </summary>
    public class HomeControllerTests
    {
        // sha1 over the sorted "1700000000", "abc" and "corn-tests" (the Token setting in
        // App.config), worked out with sha1sum.
        private const string Timestamp = "1700000000";
        private const string Nonce = "abc";
        /// <summary>
        /// Valid only for this exact Timestamp, Nonce and configured token, so changing any one of
        /// them makes every good-signature test fail.
        /// </summary>
        private const string Signature = "a20d1553fd10d00d19ddaefa6084cf02b552338a";

        #region 辅助
        /// <summary>
        /// Overrides only InputStream, so any other HttpRequestBase member the controller touches
        /// throws NotImplementedException from the base class.
        /// </summary>
        private class BodyRequest : HttpRequestBase
        {
            private readonly Stream _body;
            /// <summary>
            /// The new MemoryStream starts at position 0, so the reader sees the whole body, and
            /// UTF-8 keeps Chinese content such as 意想不到 intact.
            /// </summary>
            public BodyRequest(string body) { _body = new MemoryStream(Encoding.UTF8.GetBytes(body)); }
            public override Stream InputStream { get { return _body; } }
        }

        private class BodyContext : HttpContextBase
        {
            private readonly HttpRequestBase _request;
            public BodyContext(string body) { _request = new BodyRequest(body); }
            public override HttpRequestBase Request { get { return _request; } }
        }

        /// <summary>
        /// Returns the same text for any request, so a "replaced" reply proves that Post took its
        /// manager from ResponseMessageWrapper.func.
        /// </summary>
        private class FixedManage : IMessageManage
        {
            public IResponseMessage GetResponseMessage(IRequestMessage msg)
            {
                return new Common.Response.ResTextMessage { Content = "replaced" };
            }
        }

        /// <summary>
        /// The sender is "user" and the receiver is "gh_account", so reply tests can check that the
        /// two are swapped. CreateTime 0 and MsgId 42 are the values the AnalysisRequest test
        /// expects.
        /// </summary>
        private static string Message(string msgType, string fields)
        {
            return "<xml><ToUserName><![CDATA[gh_account]]></ToUserName><FromUserName><![CDATA[user]]></FromUserName>"
                + "<CreateTime>0</CreateTime><MsgType><![CDATA[" + msgType + "]]></MsgType>" + fields
                + "<MsgId>42</MsgId></xml>";
        }

        /// <summary>
        /// A fresh controller per call keeps state from leaking between tests, and the cast throws
        /// InvalidCastException if Post returns anything other than a ContentResult.
        /// </summary>
        private static string Post(string body, string signature = Signature)
        {
            var controller = new HomeController();
            controller.ControllerContext = new ControllerContext(new BodyContext(body), new RouteData(), controller);
            return ((ContentResult)controller.Post(signature, Timestamp, Nonce, null)).Content;
        }
        #endregion

        [Fact]
        public void Get_EchoesEchostrOnlyForAGoodSignature()
        {
            var controller = new HomeController();
            Assert.Equal("hello", ((ContentResult)controller.Get(Signature, Timestamp, Nonce, "hello")).Content);
            // A bad signature yields text starting with "failed:" followed by the signature that
            // was sent.
            Assert.StartsWith("failed:bad", ((ContentResult)controller.Get("bad", Timestamp, Nonce, "hello")).Content);
        }

        [Fact]
        public void Post_BadSignature_ReturnsError()
        {
            Assert.Equal("参数错误！", Post(Message("text", "<Content>?</Content>"), "bad"));
        }

        [Theory]
        [InlineData("?")]
        [InlineData("？")]
        public void Post_QuestionMark_ReturnsHelpMenuToSender(string content)
        {
            var reply = XDocument.Parse(Post(Message("text", "<Content><![CDATA[" + content + "]]></Content>"))).Root;
            Assert.Equal("text", reply.Element("MsgType").Value);
            Assert.Equal("user", reply.Element("ToUserName").Value);
            Assert.Equal("gh_account", reply.Element("FromUserName").Value);
            Assert.StartsWith("您好，我是小q", reply.Element("Content").Value);
        }

        [Fact]
        public void Post_MusicKeyword_ReturnsMusic()
        {
            var reply = XDocument.Parse(Post(Message("text", "<Content>意想不到</Content>"))).Root;
            Assert.Equal("music", reply.Element("MsgType").Value);
            Assert.NotEmpty(reply.Element("Music").Element("MusicUrl").Value);
        }

        [Theory]
        [InlineData("text", "<Content>hello</Content>")]
        [InlineData("image", "<PicUrl>http://pic.example/1.jpg</PicUrl>")]
        [InlineData("link", "<Title>t</Title><Url>http://link.example/</Url>")]
        public void Post_OtherMessages_ReturnNews(string msgType, string fields)
        {
            var reply = XDocument.Parse(Post(Message(msgType, fields))).Root;
            Assert.Equal("news", reply.Element("MsgType").Value);
            // Plain text with no keyword, images and links all fall through to the same
            // four-article news reply.
            Assert.Equal("4", reply.Element("ArticleCount").Value);
        }

        [Theory]
        [InlineData("voice", "<MediaId>1</MediaId>")]
        [InlineData("location", "<Location_X>23.1</Location_X>")]
        [InlineData("event", "<Event>subscribe</Event>")]
        public void Post_VoiceLocationAndEvent_ReturnEmptyBody(string msgType, string fields)
        {
            // These types get an empty body rather than an XML reply.
            Assert.Equal("", Post(Message(msgType, fields)));
        }

        [Fact]
        public void Post_BodyNotXml_Throws()
        {
            Assert.Throws<XmlException>(() => Post("not xml"));
        }

        [Fact]
        public void AnalysisRequest_UnknownTypeThrows_AndInitFillsCreateTimeAndMsgId()
        {
            // "video" is not a known type, so parsing throws instead of returning a message.
            Assert.Throws<ArgumentException>(() => MessageAnalysis.AnalysisRequest(Message("video", "")));

            var msg = MessageAnalysis.AnalysisRequest(Message("text", "<Content>hi</Content>"));
            // CreateTime 0 becomes 1970-01-01 08:00, the epoch plus eight hours, not midnight.
            Assert.Equal(new DateTime(1970, 1, 1, 8, 0, 0), msg.CreateTime);
            Assert.Equal(42, msg.MsgId);
        }

        [Fact]
        public void CheckSignature_IgnoresOrder_AndNullTokenFallsBack()
        {
            // Nonce is passed before Timestamp and the check still passes, because the parts are
            // sorted before hashing.
            Assert.True(CheckSignature.Check(Signature, Nonce, Timestamp, HomeController.Token));
            Assert.Equal(CheckSignature.GetSignature(Timestamp, Nonce, CheckSignature.Token),
                CheckSignature.GetSignature(Timestamp, Nonce));
            // The two-argument overload uses CheckSignature.Token, which evidently differs from
            // the test token, so its result is not Signature.
            Assert.NotEqual(Signature, CheckSignature.GetSignature(Timestamp, Nonce));
        }

        [Fact]
        public void Post_ReplacedManage_Answers()
        {
            // Restored in finally so that the other tests, which run one after another within this
            // class, see the original manager even if the assert fails.
            var original = ResponseMessageWrapper.func;
            ResponseMessageWrapper.func = () => new FixedManage();
            try
            {
                Assert.Equal("replaced", XDocument.Parse(Post(Message("text", "<Content>?</Content>"))).Root.Element("Content").Value);
            }
            finally
            {
                ResponseMessageWrapper.func = original;
            }
        }
    }
}
