/*
 * Song reply: it reports Music as its type and writes one Music element with four CDATA children
 * after the shared header fields.
 */
using System.Xml.Linq;

namespace Corn.Common.Response
{
    /// <summary>
    /// 回复音乐消息
    /// </summary>
    public class ResMusicMessage : ResMessageBase
    {
        public override ResponseMsgType MsgType
        {
            get { return ResponseMsgType.Music; }
        }

        private Music _music;
        public Music Music
        {
            get { return _music; }
            set { _music = value; }
        }

        /// <summary>
        /// Music must be set and its fields must be non-null: a null object throws
        /// NullReferenceException, and XCData rejects null text.
        /// </summary>
        protected override void ToXml(System.Xml.Linq.XElement root)
        {
            XElement musicNode = new XElement("Music");
            musicNode.Add(new XElement("Title", new XCData(Music.Title)));
            musicNode.Add(new XElement("Description", new XCData(Music.Description)));
            musicNode.Add(new XElement("MusicUrl", new XCData(Music.MusicUrl)));
            musicNode.Add(new XElement("HQMusicUrl", new XCData(Music.HQMusicUrl)));
            root.Add(musicNode);
        }
    }
}
