/*
 * Chooses the reply for a parsed request. GetResponseMessage dispatches on MsgType, and text, link
 * and any other type go to GetContent. GetContent answers "?" with a help menu and otherwise hands
 * off to GetMusic. GetMusic answers one fixed keyword with a song and otherwise falls through to
 * GetNews. So every keyword ends in a text, music or news reply, while location requests get null.
 * Each reply swaps the sender and receiver names of the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Corn.Common
{
    /// <summary>
    /// 消息仓库
    /// </summary>
    public class MessageRepository : IMessageManage
    {
        public IResponseMessage GetContent(IRequestMessage msg)
        {
            // GetKeyWord throws NotSupportedException for types without an override, such as voice
            // messages, so those never reach a reply here.
            string content = msg.GetKeyWord();

            // ?帮助菜单
            if (content == "?" || content == "？")
            {
                // Both the ASCII and the full-width question mark open the menu. There is no
                // trimming, so "? " with a trailing space does not.
                var responseMessage = new Response.ResTextMessage();
                // The reply goes back to the sender: the request's From becomes To and its To
                // becomes From.
                responseMessage.ToUserName = msg.FromUserName;
                responseMessage.FromUserName = msg.ToUserName;
                // Local time; MessageToXml subtracts eight hours when it writes this value.
                responseMessage.CreateTime = DateTime.Now;

                StringBuilder sb = new StringBuilder();
                sb.Append("您好，我是小q，请回复数字选择服务：").Append("\n\n");
                sb.Append("1  天气预报").Append("\n");
                sb.Append("2  公交查询").Append("\n");
                sb.Append("3  周边搜索").Append("\n");
                sb.Append("4  歌曲点播").Append("\n");
                sb.Append("5  经典游戏").Append("\n");
                sb.Append("6  美女电台").Append("\n");
                sb.Append("7  人脸识别").Append("\n");
                sb.Append("8  聊天唠嗑").Append("\n\n");
                sb.Append("回复“?”显示此帮助菜单");

                responseMessage.Content = sb.ToString();

                return responseMessage;
            }

            return GetMusic(msg);
        }

        /// <summary>
        /// 获取音乐消息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public IResponseMessage GetMusic(IRequestMessage msg)
        {
            // Exact match only; any other keyword leads to the news reply.
            if (msg.GetKeyWord() == "意想不到")
            {
                var responseMessage = new Response.ResMusicMessage();
                responseMessage.ToUserName = msg.FromUserName;
                responseMessage.FromUserName = msg.ToUserName;
                responseMessage.CreateTime = DateTime.Now;
                // ResMusicMessage.ToXml needs this object and all four of its fields to be
                // non-null.
                responseMessage.Music = new Music();
                responseMessage.Music.Title = "刘德华";
                responseMessage.Music.Description = "刘德华";
                responseMessage.Music.MusicUrl = "http://media.example/music/1.mp3";
                responseMessage.Music.HQMusicUrl = "http://media.example/music/1.mp3";

                return responseMessage;
            }
            return GetNews(msg);
        }
        /// <summary>
        /// 获取图文消息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public IResponseMessage GetNews(IRequestMessage msg)
        {
            var responseMessage = new Response.ResNewsMessage();
            responseMessage.ToUserName = msg.FromUserName;
            responseMessage.FromUserName = msg.ToUserName;
            responseMessage.CreateTime = DateTime.Now;

            // List order is the item order in the reply. The second article has an empty picture
            // link, which still serializes.
            responseMessage.Articles = new List<Article>();
            responseMessage.Articles.Add(new Article("国资委主任蒋洁敏涉违纪被调查 上任不足半年", "【国资委主任蒋洁敏涉嫌严重违纪 正接受调查】记者从中央纪委获悉，国务院国资委主任、党委副书记蒋洁敏涉嫌严重违纪，目前正接受组织调查。", "http://img1.gtimg.com/news/pics/hv1/126/223/1407/91547166.jpg", "http://news.qq.com/a/20130901/003325.htm"));
            responseMessage.Articles.Add(new Article("武汉独生女遭父母逼分手 只因男友不是独生子", "楚天都市报讯 男友求婚在即，恋情却遭到父母强烈反对，原因是男友不是独生子女，这让许小姐苦闷不已。要不要找非独生子女做另一半？有人说", "", "http://news.qq.com/a/20130901/003172.htm"));
            responseMessage.Articles.Add(new Article("女子不愿接受丈夫有私生子 跪求医师改亲子鉴定", "58岁，大多数这个年纪的女性或许已经抛开工作的烦恼，退休在家带孙子享福，或者到处旅游逍遥自在。可是，在重庆市人口和计划生育科", "http://img1.gtimg.com/news/pics/hv1/194/171/1407/91533974.jpg", "http://news.qq.com/a/20130901/000623.htm"));
            responseMessage.Articles.Add(new Article("《江湖OL》疯狂周末,让圣物进化", "八月的天空，弥漫着思念的气息，你如那紫色的精灵，把我褶皱的情怀舒展。千年的等待，千年的回眸，千年的期盼，在桂花的浓香里，一一飘散开来。原来你就在这里，我拥住了今生的情缘，把八月的天...", "http://img.baina.com/Images/Info/201308/201308301447558901.jpg", "http://www.baina.com/content/index.html"));
            return responseMessage;
        }

        /// <summary>
        /// 获取位置
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public IResponseMessage GetLocation(IRequestMessage msg)
        {
            // A null here makes HomeController.Post return empty content.
            return null;
        }
        /// <summary>
        /// 获取底层
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public IResponseMessage GetResponseMessage(IRequestMessage msg)
        {
            IResponseMessage iReponseMsg = null;
            // msg must be non-null; a null request, as returned for events, throws
            // NullReferenceException here.
            switch (msg.MsgType)
            {
                case RequestMsgType.Text:
                    {
                        iReponseMsg = GetContent(msg);
                        break;
                    }
                case RequestMsgType.Location:
                    {
                        iReponseMsg = GetLocation(msg);
                        break;
                    }
                case RequestMsgType.Link:
                    {
                        iReponseMsg = GetContent(msg);
                        break;
                    }
                // Image and voice requests land here. An image's keyword is its picture link,
                // which leads to the news reply.
                default:
                    {
                        //默认返回小Q
                        iReponseMsg = GetContent(msg);
                        break;
                    }
            }
            return iReponseMsg;
        }

    }
}
