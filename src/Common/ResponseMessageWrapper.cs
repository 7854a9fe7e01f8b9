/*
 * Binds one request to a reply builder taken from the static factory, which defaults to
 * MessageRepository. Assigning a new factory changes the builder for wrappers created afterwards.
 */
using System;

namespace Corn.Common
{
    /// <summary>
    /// 响应消息类
    /// </summary>
    public class ResponseMessageWrapper
    {
        /// <summary>
        /// 底层底层扩展
        /// </summary>
        private IMessageManage repManage;

        private IRequestMessage msg;
        
        public ResponseMessageWrapper(IRequestMessage message)
        {
            repManage = func();
            msg = message;
        }

        public IResponseMessage ExecuteResponse()
        {
             // A null request, as MessageAnalysis returns for events, fails inside the builder.
             return repManage.GetResponseMessage(msg);
        }

        /// <summary>
        /// 底层底层匿名方法
        /// </summary>
        public static Func<IMessageManage> func = new Func<IMessageManage>(() => new MessageRepository());
        
    }
}
