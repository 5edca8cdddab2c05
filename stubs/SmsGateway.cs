// Stand-in for the SMS gateway, an outside service that sends text messages to mobile phones and
// can't be had here. It listens on this machine (the Sys.XML setting SmsUrl points the program at
// it) and answers each send as a gateway does: "OK <id>" for an 11-digit mobile number starting
// with 1, "ERR 号码错误" for any other, "ERR 内容为空" for an empty text. Nothing is sent anywhere.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Linq;

public class SmsGateway
{
    readonly HttpListener http = new HttpListener();
    int sent;

    /// <param name="prefix">What it listens on, e.g. http://127.0.0.1:8643/sms/ .</param>
    public SmsGateway(string prefix)
    {
        http.Prefixes.Add(prefix);
    }

    public void Start()
    {
        http.Start();
        new Thread(() =>
        {
            try { for (;;) Answer(http.GetContext()); }
            catch (Exception) { }
        }) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        http.Stop();
    }

    /// <summary>A send is a form post of mobile and content.</summary>
    void Answer(HttpListenerContext c)
    {
        string body;
        using (StreamReader r = new StreamReader(c.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
        string[][] form = body.Split('&').Select(p => p.Split('=').Select(WebUtility.UrlDecode).ToArray()).ToArray();
        Func<string, string> field = n => form.Where(p => p.Length == 2 && p[0] == n).Select(p => p[1]).FirstOrDefault() ?? "";
        string answer = field("content") == "" ? "ERR 内容为空" : !Regex.IsMatch(field("mobile"), @"^1\d{10}$") ? "ERR 号码错误" : "OK " + Interlocked.Increment(ref sent);
        byte[] bytes = Encoding.UTF8.GetBytes(answer);
        c.Response.ContentType = "text/plain; charset=utf-8";
        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
        c.Response.Close();
    }
}
