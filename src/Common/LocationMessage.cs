using System;

namespace Corn.Common
{
    /// <summary>
    /// 地理位置消息
    /// </summary>
    [Serializable]
    public class LocationMessage : MessageBase
    {
        /// <summary>
        /// Location messages go to MessageRepository.GetLocation, which gives no reply.
        /// </summary>
        public override RequestMsgType MsgType
        {
            get
            {
                return RequestMsgType.Location;
            }
        }
    }
}
