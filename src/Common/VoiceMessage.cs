/*
 * Voice request that changes only MsgType; with no GetKeyWord override, asking for its keyword
 * throws.
 */
using System;

namespace Corn.Common
{
    /// <summary>
    /// 语音消息
    /// </summary>
    [Serializable]
    public class VoiceMessage : MessageBase
    {
        public override RequestMsgType MsgType
        {
            get
            {
                return RequestMsgType.Voice;
            }
        }
    }
}
