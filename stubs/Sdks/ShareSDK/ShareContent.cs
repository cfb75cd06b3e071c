// Stand-in for cn.sharesdk.unity3d.ShareContent and ContentType (Mob ShareSDK for Unity): the fields of one share, kept in a table; ToString gives them as JSON.
using System.Collections;

namespace cn.sharesdk.unity3d
{
    public class ContentType
    {
        public const int Auto = 0;
        public const int Text = 1;
        public const int Image = 2;
        public const int Webpage = 4;
    }

    public class ShareContent
    {
        private readonly Hashtable m_Content = new Hashtable();

        internal int ShareType
        {
            get { return m_Content.ContainsKey("shareType") ? (int)m_Content["shareType"] : ContentType.Auto; }
        }

        public void SetContentType(int type) { m_Content["contentType"] = type; }
        public void SetShareType(int type) { m_Content["shareType"] = type; }
        public void SetTitle(string title) { m_Content["title"] = title; }
        public void SetText(string text) { m_Content["text"] = text; }
        public void SetUrl(string url) { m_Content["url"] = url; }
        public void SetSite(string site) { m_Content["site"] = site; }
        public void SetSiteUrl(string siteUrl) { m_Content["siteUrl"] = siteUrl; }
        public void SetTitleUrl(string titleUrl) { m_Content["titleUrl"] = titleUrl; }
        public void SetImagePath(string imagePath) { m_Content["imagePath"] = imagePath; }
        public void SetImageUrl(string imageUrl) { m_Content["imageUrl"] = imageUrl; }

        public override string ToString()
        {
            return MiniJSON.jsonEncode(m_Content);
        }
    }
}
