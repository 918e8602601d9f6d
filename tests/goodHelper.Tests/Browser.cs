/*
 * Drives the running site over HTTP for the tests and seeds or reads its PostgreSQL database
 * directly. Browser keeps one cookie container across all its requests, so a login cookie planted
 * by AsUser or AsAdmin, or one the site sets, goes with every later call. Get, Postback and Upload
 * remember the page they read, and Send remembers the final URL after redirects. Postback and
 * Upload rebuild the form from that page and post it back to that URL, so they need a page read
 * before them. Db runs each SQL string on a fresh connection and creates users, boards and topics
 * whose ids the tests then look up.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

// the tests change the site's shared settings: they run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace goodHelper.Tests;

/// <summary>A browser of the started site: cookies, a session, postbacks of ASP.NET forms.</summary>
public class Browser
{
    public const string Site = "http://127.0.0.1:8080/";
    /// <summary>
    /// Public so tests can check which cookies the site set or removed.
    /// </summary>
    public readonly CookieContainer Cookies = new();
    readonly HttpClient http;
    /// <summary>
    /// The URL the last response actually came from, after any redirects; tests compare its path to
    /// spot redirects to login.aspx or Error.htm, and postbacks go back to it.
    /// </summary>
    public Uri LastUri;
    /// <summary>
    /// Last page read; Postback and Upload build their form fields from it.
    /// </summary>
    string lastPage;

    public Browser()
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(Site) };
    }

    /// <summary>Logged in as this user; editedTo: the signed cookie's user id then changed by the client.</summary>
    public Browser AsUser(long userId, string userName, long? editedTo = null)
    {
        string values = Signed($"userID={userId}&userName={userName}");
        // With editedTo, only the userID inside the values is swapped after signing, so the sign
        // part no longer matches the values; tests use this to check that the site refuses a
        // tampered cookie.
        Cookies.Add(new Uri(Site), new Cookie("userInfo", editedTo == null ? values : values.Replace($"userID={userId}", $"userID={editedTo}")));
        return this;
    }

    public Browser AsAdmin()
    {
        // Signed with the same key as the user cookie; admin id 1 and login "admin" are fixed.
        Cookies.Add(new Uri(Site), new Cookie("adminUser", Signed("adminID=1&loginID=admin")));
        return this;
    }

    public static string Root()
    {
        // Climbs from the test output folder until a folder holds goodHelper.sln; if none does,
        // GetDirectoryName ends at null and Path.Combine throws.
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "goodHelper.sln"))) root = Path.GetDirectoryName(root);
        return root;
    }

    /// <summary>A login cookie's values signed as the site signs them, with the key in its Web.config.</summary>
    static string Signed(string values)
    {
        // Read on every call, so the cookies always carry the key the site's current Web.config
        // holds.
        string config = File.ReadAllText(Path.Combine(Root(), "src/goodHelper.Web/Web.config"));
        // The key is the value of the entry whose key attribute is cookieKey, found by regex in
        // the raw XML.
        using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(Regex.Match(config, "key=\"cookieKey\" value=\"([^\"]+)\"").Groups[1].Value));
        // Result has the form sign=HEX&values, where HEX is the HMAC-SHA256 of the values as 64
        // uppercase hex digits (32 bytes).
        return "sign=" + Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(values))) + "&" + values;
    }

    public async Task<HttpResponseMessage> Send(HttpRequestMessage request)
    {
        var response = await http.SendAsync(request);
        // HttpClient follows redirects, so this is the last URL of the chain, not the one asked
        // for.
        LastUri = response.RequestMessage.RequestUri;
        return response;
    }

    public async Task<string> Get(string url)
    {
        var response = await Send(new HttpRequestMessage(HttpMethod.Get, url));
        return lastPage = await response.Content.ReadAsStringAsync();
    }

    /// <summary>Posts the page last read back to its own URL, as a browser would, with these fields (null: left out).</summary>
    public async Task<string> Postback(Dictionary<string, string> fields, string eventTarget = "")
    {
        var form = Fields(lastPage);
        // Set on every postback so a button postback sends an empty target; pass a value from
        // LinkTarget to act as a clicked link instead.
        form["__EVENTTARGET"] = eventTarget;
        foreach (var f in fields)
            if (f.Value == null) form.Remove(f.Key); else form[f.Key] = f.Value;
        var response = await Send(new HttpRequestMessage(HttpMethod.Post, LastUri) { Content = new FormUrlEncodedContent(form) });
        return lastPage = await response.Content.ReadAsStringAsync();
    }

    public async Task<string> Upload(Dictionary<string, string> fields, string fileField, string fileName, byte[] file)
    {
        var content = new MultipartFormDataContent();
        var form = Fields(lastPage);
        // Unlike Postback, this keeps the page's own event target and cannot remove fields.
        foreach (var f in fields) form[f.Key] = f.Value;
        foreach (var f in form) content.Add(new StringContent(f.Value), f.Key);
        // The file part carries the given file name, so a test can send the same bytes under
        // different extensions.
        content.Add(new ByteArrayContent(file), fileField, fileName);
        var response = await Send(new HttpRequestMessage(HttpMethod.Post, LastUri) { Content = content });
        return lastPage = await response.Content.ReadAsStringAsync();
    }

    /// <summary>The postback target of the link with this text, after the given text.</summary>
    public static string LinkTarget(string page, string after, string linkText)
    {
        // Searches only from the first place where after occurs, so a page with the same link text
        // earlier is skipped; the apostrophes are matched as &#39; because the site writes them
        // HTML-encoded, and linkText goes into the pattern unescaped.
        var m = Regex.Match(page[page.IndexOf(after)..], @"__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)""[^>]*>" + linkText + "<");
        return m.Groups[1].Value;
    }

    /// <summary>What a browser posts of a form: its inputs (checked boxes only) and text areas, no buttons.</summary>
    static Dictionary<string, string> Fields(string page)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(page, @"<input ([^>]*)>"))
        {
            // Reads one quoted attribute of this input tag and HTML-decodes it; null when the
            // attribute is missing.
            string Attr(string name) => Regex.Match(m.Groups[1].Value, $@"\b{name}=""([^""]*)""") is { Success: true } a ? WebUtility.HtmlDecode(a.Groups[1].Value) : null;
            string type = Attr("type"), name = Attr("name");
            // Buttons and file inputs are only posted when the caller adds them, as a browser
            // sends only the button it clicked.
            if (name == null || type is "submit" or "image" or "file" or "button") continue;
            // Unchecked boxes and radios are not posted at all.
            if (type is "checkbox" or "radio" && Attr("checked") == null) continue;
            // A checked box without a value posts "on", as browsers do; a later input with the
            // same name overwrites an earlier one.
            form[name] = Attr("value") ?? (type == "checkbox" ? "on" : "");
        }
        // Only text areas whose first attribute is name and whose text holds no '<' are found.
        foreach (Match m in Regex.Matches(page, @"<textarea name=""([^""]+)""[^>]*>([^<]*)</textarea>"))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        return form;
    }
}

/// <summary>The forum's PostgreSQL database, to set up data and check what the pages did.</summary>
public static class Db
{
    const string ConnStr = "Host=127.0.0.1;Username=goodhelper;Password=goodhelper;Database=goodhelper";

    /// <summary>
    /// Returns the first column of the first row; several statements can be sent in one string, as
    /// NewTopic does.
    /// </summary>
    public static object Scalar(string sql)
    {
        using var conn = new NpgsqlConnection(ConnStr);
        conn.Open();
        using var cmd = new NpgsqlCommand(sql, conn);
        return cmd.ExecuteScalar();
    }

    /// <summary>
    /// Adds the first 8 hex digits of a new GUID, e.g. "top" + "3f2a9c1b", so names from earlier
    /// runs or other tests never clash with what a test searches for.
    /// </summary>
    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    public static long NewUser(string name)
    {
        // The returned id links the login row to the profile row inserted next.
        long id = (long)Scalar($"insert into gf_UserLogin(loginID,password) values('{name}','x') returning id");
        Scalar($"insert into gf_UserInfo(userid,userName,userImg,regDate,lastDate,userPower) values({id},'{name}','',localtimestamp,localtimestamp,'')");
        return id;
    }

    public static int NewBoard(string name, int parentId = 0)
    {
        // Next id is max + 1, computed before the insert, which relies on the tests running one at
        // a time.
        int id = (int)Scalar("select coalesce(max(classId),0)+1 from gf_Class");
        // A top board gets "0"; a child gets its parent's string plus its parent id, e.g. parent 7
        // with "0" gives "0,7".
        string parentStr = parentId == 0 ? "0" : (string)Scalar($"select parentStr||',{parentId}' from gf_Class where classId={parentId}");
        // Depth is only ever 1 or 2, and the description is the name plus " desc", which the home
        // test looks for.
        Scalar($"insert into gf_Class(classId,parentID,parentStr,rootID,depth,className,description,ImgUrl,managerUserID) values({id},{parentId},'{parentStr}',{id},{(parentId == 0 ? 1 : 2)},'{name}','{name} desc','','')");
        return id;
    }

    /// <summary>
    /// flags fills isAllTop, isTop and isWonderful in that order; returns the first of count new
    /// ids.
    /// </summary>
    public static long NewTopic(int boardId, long userId, string title, string flags = "false,false,false", int count = 1)
    {
        long fid = (long)Scalar("select coalesce(max(fid),0)+1 from gf_F");
        // generate_series makes count rows with ids fid..fid+count-1, each last reply one second
        // older than the one before, so the returned fid is the newest; the contents hold HTML
        // entities that the thread page shows decoded.
        Scalar($@"insert into gf_F(fid,classid,title,contents,userid,username,hits,replays,lastReTime,lastReUser,isAllTop,isTop,isWonderful)
            select {fid}+i,{boardId},'{title}','contents of &lt;b&gt;{title}&lt;/b&gt;',{userId},'u{userId}',0,0,localtimestamp-i*interval '1 second','',{flags} from generate_series(0,{count - 1}) i;
            update gf_Class set themeCount=themeCount+{count} where classId={boardId}");
        return fid;
    }
}
