/*
 * News reply: it reports News as its type and writes the article count, followed by one item
 * element per article in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Corn.Common.Response
{
    /// <summary>
    /// 回复图文消息
    /// </summary>
    public class ResNewsMessage : ResMessageBase
    {
        public override ResponseMsgType MsgType
        {
            get { return ResponseMsgType.News; }
        }

        private IList<Article> _articles;
        public IList<Article> Articles
        {
            get { return _articles; }
            set { _articles = value; }
        }

        protected override void ToXml(System.Xml.Linq.XElement root)
        {
            // The count is the list size, four for the repository's news reply, so it matches the
            // items written. Articles must be non-null.
            root.Add(new XElement("ArticleCount", Articles.Count));
            var items = new XElement("Articles");
            foreach (var article in Articles)
            {
                var item = new XElement("item");
                // A null field throws, because XCData rejects null; empty strings are written as
                // empty CDATA.
                item.Add(new XElement("Title", new XCData(article.Title)));
                item.Add(new XElement("Description", new XCData(article.Description)));
                item.Add(new XElement("PicUrl", new XCData(article.PicUrl)));
                item.Add(new XElement("Url", new XCData(article.Url)));
                items.Add(item);
            }
            root.Add(items);
        }
    }
}
