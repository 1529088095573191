using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;

/// <summary>
/// Drives the running site as a user's browser does: one cookie, each page posted back with the
/// fields it holds, __EVENTTARGET naming the control that was pressed.
/// </summary>
public class Browser
{
    public static readonly string Site = Environment.GetEnvironmentVariable("FAXWEB_URL") ?? "http://127.0.0.1:8080/";
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

    private readonly CookieContainer cookies = new CookieContainer();
    private Uri url;

    public string Html { get; private set; }

    /// <summary>The page as a user reads it: markup and scripts dropped, spaces folded.</summary>
    public string Text
    {
        get
        {
            string text = Regex.Replace(Html, "<script.*?</script>", "", RegexOptions.Singleline);
            return Regex.Replace(HttpUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", " ")), @"\s+", " ");
        }
    }

    public Browser Get(string path)
    {
        url = new Uri(new Uri(Site), path);
        return Send(null);
    }

    /// <summary>Posts the form back with target as the pressed control; fields are name, value pairs.</summary>
    public Browser Post(string target, params string[] fields)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
        {
            string name = Attribute(input.Value, "name");
            string type = Attribute(input.Value, "type");
            bool box = type == "checkbox" || type == "radio";
            if (name != null && (!box || input.Value.Contains("checked")))
                form[name] = HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? (box ? "on" : ""));
        }
        foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            form[select.Groups[1].Value] = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        form["__EVENTTARGET"] = target;
        for (int i = 0; i < fields.Length; i += 2)
            form[fields[i]] = fields[i + 1];
        url = new Uri(url, HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value));
        return Send(string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
    }

    public string Value(string id)
    {
        return Attribute(Regex.Match(Html, "<input[^>]*id=\"" + id + "\"[^>]*>").Value, "value");
    }

    /// <summary>The name of the tick box in the grid row that shows text.</summary>
    public string TickBoxOfRow(string text)
    {
        Match row = Regex.Matches(Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(r => r.Value.Contains(text));
        return Regex.Match(row.Value, "name=\"([^\"]*chkSel)\"").Groups[1].Value;
    }

    /// <summary>Continue, the device's scan of a small PDF under the name the scan page shows, Send.</summary>
    public string ContinueScanAndSend(bool scan, params string[] fields)
    {
        Post("btnContinue", fields);
        string docname = Regex.Match(Html, "id=\"lblDocName\">(\\w+)<").Groups[1].Value;
        if (scan)
        {
            string pdf = Path.GetTempFileName();
            File.WriteAllText(pdf, "%PDF-1.4\n1 0 obj<<>>endobj\ntrailer<<>>\n%%EOF\n");
            Process.Start(new ProcessStartInfo("python3", "stubs/scan.py " + pdf + " " + docname) { WorkingDirectory = Root, UseShellExecute = false }).WaitForExit();
        }
        Post("btnSend");
        return Regex.Match(Text, "Message ID: (\\d+)").Groups[1].Value;
    }

    /// <summary>The message the dispatcher stand-in recorded under its ID.</summary>
    public static Dictionary<string, object> Outbox(string messageId)
    {
        string json = File.ReadAllText(Path.Combine(Root, "run/outbox", messageId + ".json"));
        return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
    }

    private static string Attribute(string tag, string name)
    {
        Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }

    private Browser Send(string body)
    {
        var request = (HttpWebRequest)WebRequest.Create(url);
        request.CookieContainer = cookies;
        request.Timeout = 60000;
        if (body != null)
        {
            byte[] data = Encoding.UTF8.GetBytes(body);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
        }
        using (var response = request.GetResponse())
        using (var reader = new StreamReader(response.GetResponseStream()))
            Html = reader.ReadToEnd();
        return this;
    }
}
