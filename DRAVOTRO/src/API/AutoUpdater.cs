using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace DRAVOTRO.API
{
    /// <summary>
    /// 自动升级. The update site is the Sys.XML setting UpdateUrl; a channel's list is
    /// {UpdateUrl}/{channel}/update.xml, &lt;update version="x.y.z"&gt;&lt;file&gt;name&lt;/file&gt;...&lt;/update&gt;,
    /// and its files lie beside it. The installed version is the setting Version.
    /// </summary>
    public class AutoUpdater
    {
        static string ListUrl(string channel)
        {
            return DataBaseConn.Settings().SelectSingleNode("UpdateUrl").InnerText.Trim().TrimEnd('/') + "/" + channel + "/update.xml";
        }

        static string Download(string url)
        {
            WebRequest req = WebRequest.Create(url);
            req.Timeout = 10000;
            using (WebResponse res = req.GetResponse())
            using (StreamReader r = new StreamReader(res.GetResponseStream()))
            {
                return r.ReadToEnd();
            }
        }

        /// <summary>True when the update site answers.</summary>
        public bool IsConnected()
        {
            try
            {
                Download(ListUrl("2"));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Fetches the files of a newer version beside the exe and records that version.</summary>
        public void Update(string channel)
        {
            string url = ListUrl(channel);
            XmlDocument list = new XmlDocument();
            list.LoadXml(Download(url));
            Version latest = new Version(list.DocumentElement.GetAttribute("version"));
            XmlNode installed = DataBaseConn.Settings().SelectSingleNode("Version");
            if (latest <= new Version(installed.InnerText.Trim()))
            {
                MessageBox.Show("当前已经是最新版本!", "自动升级");
                return;
            }
            string dir = url.Substring(0, url.LastIndexOf('/') + 1);
            foreach (XmlNode file in list.DocumentElement.SelectNodes("file"))
            {
                string name = Path.GetFileName(file.InnerText.Trim());
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(dir + Uri.EscapeDataString(name), Path.Combine(Application.StartupPath, name));
                }
            }
            installed.InnerText = latest.ToString();
            installed.OwnerDocument.Save(Path.Combine(Application.StartupPath, "Sys.XML"));
            MessageBox.Show("已升级到版本 " + latest + "，重新启动后生效!", "自动升级");
        }
    }
}
