/*
 * Serves the callback URL. A GET answers the platform's address check by echoing echostr when the
 * signature matches. A POST checks the signature, parses the body into a request message, builds
 * the reply through ResponseMessageWrapper and writes it as XML. Failures while building or
 * serializing the reply give empty content. Parse errors happen before the try block and go to MVC
 * error handling.
 */
using System;
using System.Configuration;
using System.Web.Mvc;
using Corn.Common;

namespace Corn.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// This value must equal the token configured on the platform, or every signature check
        /// fails. It is read from the "Token" setting in Web.config.
        /// </summary>
        public static readonly string Token = ConfigurationManager.AppSettings["Token"];

        public ActionResult Index()
        {
            return View();
        }

        [HttpGet]
        [ActionName("Index")]
        public ActionResult Get(string signature, string timestamp, string nonce, string echostr)
        {
            // A missing Token setting leaves Token null, so the check uses CheckSignature's
            // default constant.
            if (CheckSignature.Check(signature, timestamp, nonce, Token))
            {
                return Content(echostr, "text/plain");//返回随机字符串则表示验证通过
            }
            else
            {
                return Content("failed:" + signature + "。" +
                    "如果你在浏览器中看到这句话，说明此地址可以被作为微信公众账号后台的Url，请注意保持Token一致。", "text/plain");
            }
        }

        [HttpPost]
        [ActionName("Index")]
        public ActionResult Post(string signature, string timestamp, string nonce, string echostr)
        {
            if (!CheckSignature.Check(signature, timestamp, nonce, Token))
            {
                return Content("参数错误！");
            }

            var result = MessageAnalysis.AnalysisRequest(Request.InputStream);

            try
            {
                //获取消息处理
                ResponseMessageWrapper _messageMg = new ResponseMessageWrapper(result);

                //返回实体
                IResponseMessage response = _messageMg.ExecuteResponse();

                // A null reply, as for location requests, gives an empty body.
                if (response != null)
                {
                    var document = response.MessageToXml();
                    return Content(document.ToString());
                }
                else
                {
                    return Content("");
                }
            }
            catch (Exception)
            {
                // Voice and event requests end here, through NotSupportedException and
                // NullReferenceException respectively.
                return Content("");
            }
        }
    }
}
