/*
 * Checks the public forum pages end to end: each test seeds its own rows through Db under Unique
 * names, drives the site through a fresh Browser and asserts on the returned HTML, the final URL
 * after redirects, the cookies and the database rows. Unique names let assertions find a test's
 * own data in pages that also show rows from other tests and earlier runs. The captcha tests only
 * ever send a wrong code, so they check the refusal messages and that nothing was written.
 */
using System.Text.RegularExpressions;

namespace goodHelper.Tests;

public class FrontSiteTests
{
    [Fact]
    public async Task Home_lists_top_level_boards_with_site_title_and_guest_greeting()
    {
        string top = Db.Unique("top"), sub = Db.Unique("sub");
        int topId = Db.NewBoard(top);
        // A child board of the new top board; the home page must not list it.
        Db.NewBoard(sub, topId);

        string page = await new Browser().Get("");

        Assert.Contains($"<a href=\"list.aspx?fid={topId}\">{top}</a>", page);
        Assert.Contains($"{top} desc", page);
        Assert.DoesNotContain(sub, page);
        Assert.Matches(@"<title>\s*好帮手论坛\s*</title>", page);
        Assert.Contains("欢迎您：<strong>游客</strong>", page);
    }

    [Fact]
    public async Task Captcha_page_answers_with_an_image()
    {
        var b = new Browser();
        var response = await b.Send(new HttpRequestMessage(HttpMethod.Get, "validatePage.aspx"));
        byte[] image = await response.Content.ReadAsByteArrayAsync();

        Assert.Equal("image/png", response.Content.Headers.ContentType.MediaType);
        // The first four bytes of every PNG file are 0x89 followed by "PNG".
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, image[..4]);
    }

    [Fact]
    public async Task Board_lists_fifty_topics_a_page_with_state_marks_and_new_topic_button()
    {
        int board = Db.NewBoard(Db.Unique("board"));
        long user = Db.NewUser(Db.Unique("u"));
        string plain = Db.Unique("plain"), marked = Db.Unique("marked");
        // Fifty topics plus the marked one make 51, one more than a page holds, so a second page
        // must exist.
        Db.NewTopic(board, user, plain, count: 50);
        // Flags "false,true,true" make this topic top and wonderful but not top across all boards;
        // being newest and on top it shows on page one with both marks.
        long fid = Db.NewTopic(board, user, marked, "false,true,true");
        Db.Scalar($"update gf_F set replays=1 where fid={fid}");
        var b = new Browser();

        string first = await b.Get($"List.aspx?fid={board}");
        // Exactly 50 topic links on the first page, so the 51st lands on page two.
        Assert.Equal(50, Regex.Matches(first, "<a href=\"thread.aspx").Count);
        Assert.Contains("总贴数：<font class=\"forange\">51</font>", first);
        Assert.Contains($"window.location='Post.aspx?fid={board}'", first);
        Assert.Contains($"List.aspx?fid={board}&p=2", first);
        Assert.Matches($@"\[置顶\]\[精华\]</span>\s*<a href=""thread.aspx\?fid={board}&amp;pid={fid}"">{marked}</a>", first);
        Assert.Contains("images/i_new.gif", first);

        string second = await b.Get($"list.aspx?fid={board}&p=2");
        // The page size leaves one topic for page two.
        Assert.Single(Regex.Matches(second, "<a href=\"thread.aspx"));
        Assert.Contains("images/i_nor.gif", second);
    }

    [Fact]
    public async Task Topic_view_counts_a_hit_and_lists_its_replies_under_the_breadcrumb()
    {
        string name = Db.Unique("board");
        int board = Db.NewBoard(name);
        long user = Db.NewUser(Db.Unique("u"));
        long fid = Db.NewTopic(board, user, Db.Unique("topic"));
        // The reply body is stored with HTML entities, and the page must show it decoded, as it
        // does for the topic body.
        Db.Scalar($@"insert into gf_R(fid,title,contents,userid,userName,ranking,lastEdit) values({fid},'re','a &lt;i&gt;reply&lt;/i&gt;',{user},'u',1,localtimestamp);
            update gf_F set replays=1 where fid={fid}");

        string page = await new Browser().Get($"thread.aspx?fid={board}&pid={fid}");

        // One view of the topic adds one hit.
        Assert.Equal(1, (int)Db.Scalar($"select hits from gf_F where fid={fid}"));
        Assert.Contains("contents of <b>", page);
        Assert.Contains("a <i>reply</i>", page);
        Assert.Contains("[1楼]", page);
        Assert.Contains($"<a class=\"ghome\">{name}</a>", page);
        Assert.Contains($"userCenter.aspx?uid={user}", page);

        // Twenty browsers open the topic at once; the hit count must reach 1 + 20 = 21, so no
        // concurrent view may be lost.
        string[] pages = await Task.WhenAll(Enumerable.Range(0, 20).Select(_ => new Browser().Get($"thread.aspx?fid={board}&pid={fid}")));
        Assert.All(pages, p => Assert.Contains("a <i>reply</i>", p));
        Assert.Equal(21, (int)Db.Scalar($"select hits from gf_F where fid={fid}"));
    }

    [Fact]
    public async Task Topic_and_reply_with_bad_ids_go_to_the_error_page()
    {
        // Logged in so reply.aspx does not send the browser to login before it looks at the id.
        var b = new Browser().AsUser(1, "x");
        await b.Get("thread.aspx?fid=1&pid=abc");
        Assert.EndsWith("/Error.htm", b.LastUri.AbsolutePath);
        await b.Get("reply.aspx?pid=abc");
        Assert.EndsWith("/Error.htm", b.LastUri.AbsolutePath);
    }

    [Theory]
    [InlineData("Post.aspx?fid={0}", "ctl00$main$txt_title", "<b>a title of ten</b>")]
    [InlineData("reply.aspx?pid={1}", "ctl00$main$txt_title", "Re: reply")]
    public async Task New_topic_and_reply_send_a_guest_to_log_in_and_refuse_a_wrong_captcha(string url, string titleField, string title)
    {
        int board = Db.NewBoard(Db.Unique("board"));
        long user = Db.NewUser(Db.Unique("u"));
        long fid = Db.NewTopic(board, user, Db.Unique("topic"));
        // {0} takes the board id and {1} the topic id, so the Post.aspx case gets ?fid=board and
        // the reply case ?pid=topic.
        url = string.Format(url, board, fid);

        // Both a guest without a cookie and a user whose signed id was changed after signing must
        // be sent to log in.
        foreach (var guest in new[] { new Browser(), new Browser().AsUser(user, "u", editedTo: user + 1) })
        {
            await guest.Get(url);
            Assert.EndsWith("/login.aspx", guest.LastUri.AbsolutePath);
        }

        var b = new Browser().AsUser(user, "u");
        await b.Get(url);
        var fields = new Dictionary<string, string>
        {
            [titleField] = title,
            ["ctl00$main$editorContent"] = "<p>content with <b>tags</b> in it</p>",
            ["ctl00$main$txt_vali"] = "zzzz",
            ["ctl00$main$btn_Save"] = "x",
        };
        // No captcha page was fetched yet, so the first postback gets the first alert rather than
        // the wrong-code one.
        Assert.Contains("alert('验证码过期", await b.Postback(fields));
        // Fetching the captcha image before the page gives the session a code, so the same wrong
        // code now gets the wrong-code alert.
        await b.Get("validatePage.aspx");
        await b.Get(url);
        Assert.Contains("alert('不正确的验证码！')", await b.Postback(fields));

        // Only the seeded topic exists, no reply was saved and the user gained no points, so both
        // refusals wrote nothing.
        Assert.Equal(1L, (long)Db.Scalar($"select count(*) from gf_F where classid={board}"));
        Assert.Equal(0L, (long)Db.Scalar($"select count(*) from gf_R where fid={fid}"));
        Assert.Equal(0, (int)Db.Scalar($"select exp from gf_UserInfo where userid={user}"));
    }

    [Fact]
    public async Task Register_and_log_in_show_their_wrong_captcha_message()
    {
        string login = Db.Unique("mail");
        var b = new Browser();
        // A captcha is fetched first so both forms fail on the code itself, not on a missing one.
        await b.Get("validatePage.aspx");

        await b.Get("reg.aspx");
        string page = await b.Postback(new()
        {
            ["ctl00$main$txt_loginID"] = login, ["ctl00$main$txt_userName"] = login,
            ["ctl00$main$txt_password"] = "123456", ["ctl00$main$txt_rePassword"] = "123456",
            ["ctl00$main$txt_vali"] = "zzzz", ["ctl00$main$btn_Login"] = "注册",
        });
        Assert.Contains("style=\"color:Red;\">不正确的验证码！</span>", page);
        // The refused registration must not create a login row.
        Assert.Equal(0L, (long)Db.Scalar($"select count(*) from gf_UserLogin where loginID='{login}'"));

        await b.Get("login.aspx");
        page = await b.Postback(new()
        {
            ["ctl00$main$txt_loginID"] = login, ["ctl00$main$txt_password"] = "123456",
            ["ctl00$main$txt_vali"] = "zzzz", ["ctl00$main$btn_Login"] = "登录",
        });
        Assert.Contains("style=\"color:Red;\">不正确的验证码！</span>", page);
        // The refused login must not set the signed user cookie.
        Assert.Null(b.Cookies.GetCookies(new Uri(Browser.Site))["userInfo"]);
    }

    [Fact]
    public async Task Log_out_clears_the_user_cookie()
    {
        var b = new Browser().AsUser(1, "someone");
        Assert.Contains("欢迎回来：<strong>someone</strong>", await b.Get("default.aspx"));

        // Logging out redirects to default.aspx, and the returned page is read after the cookie is
        // gone, so it greets a guest again.
        string page = await b.Get("login.aspx?act=out");

        Assert.EndsWith("/default.aspx", b.LastUri.AbsolutePath);
        Assert.Null(b.Cookies.GetCookies(new Uri(Browser.Site))["userInfo"]);
        Assert.Contains("欢迎您：<strong>游客</strong>", page);
    }

    [Fact]
    public async Task Search_finds_titles_holding_the_word_and_refuses_an_empty_word()
    {
        int board = Db.NewBoard(Db.Unique("board"));
        long user = Db.NewUser(Db.Unique("u"));
        string word = Db.Unique("w");
        Db.NewTopic(board, user, "about " + word + " here");
        // A second topic whose title lacks the word must not show in the results.
        Db.NewTopic(board, user, Db.Unique("other"));
        var b = new Browser();

        string page = await b.Get("Search.aspx?k=" + word);
        Assert.Contains("about " + word + " here", page);
        Assert.Contains("lab_DataCount\">1</span>", page);
        // One match means one count and one topic link.
        Assert.Single(Regex.Matches(page, "<a href=\"thread.aspx"));

        // An empty word is answered by a script alert that sends the browser home, not by a result
        // list.
        Assert.Contains("alert('关键字不能为空');location.href='default.aspx'", await b.Get("Search.aspx?k="));
    }

    [Fact]
    public async Task User_centre_shows_points_and_sends_a_guest_to_log_in()
    {
        string name = Db.Unique("u");
        long user = Db.NewUser(name);
        // Distinct numbers so each label below can only match its own field.
        Db.Scalar($"update gf_UserInfo set exp=17,integral=23,gold=31 where userid={user}");
        var b = new Browser();

        string page = await b.Get($"userCenter.aspx?uid={user}");
        Assert.Contains($"lab_userName\">{name}</span>", page);
        Assert.Contains("lab_exp\">17</span>", page);
        Assert.Contains("lab_integral\">23</span>", page);
        Assert.Contains("lab_gold\">31</span>", page);

        // Without uid and without a login cookie the page sends the browser to log in.
        await b.Get("userCenter.aspx");
        Assert.EndsWith("/login.aspx", b.LastUri.AbsolutePath);
    }

    [Fact]
    public async Task Avatar_upload_sets_the_users_picture_and_refuses_a_non_image()
    {
        long user = Db.NewUser(Db.Unique("u"));
        var b = new Browser().AsUser(user, "u");
        byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");
        // Signed as user+1 but edited to claim user, so the upload page must refuse it.
        var edited = new Browser().AsUser(user + 1, "v", editedTo: user);
        await edited.Get("userImg.aspx");
        Assert.EndsWith("/login.aspx", edited.LastUri.AbsolutePath);

        await b.Get("userImg.aspx");
        // The same image bytes named .txt are refused, so the check goes by the file name.
        string page = await b.Upload(new() { ["ctl00$main$btn_upload"] = "上传" }, "ctl00$main$upload_Img", "me.txt", png);
        Assert.Contains("只能上传", page);

        await b.Get("userImg.aspx");
        page = await b.Upload(new() { ["ctl00$main$btn_upload"] = "上传" }, "ctl00$main$upload_Img", "me.png", png);
        Assert.Contains("alert('修改成功');location.href='userCenter.aspx'", page);
        string url = (string)Db.Scalar($"select userImg from gf_UserInfo where userid={user}");
        // The picture's URL is stored as a site path under /upload/.
        Assert.StartsWith("/upload/", url);
        // The file served from that URL must be byte for byte the upload.
        Assert.Equal(png, await (await b.Send(new HttpRequestMessage(HttpMethod.Get, url))).Content.ReadAsByteArrayAsync());
        Assert.Contains($"src=\"{url}\"", await b.Get("userCenter.aspx"));
    }

    [Fact]
    public async Task My_topics_lists_only_the_users_topics()
    {
        int board = Db.NewBoard(Db.Unique("board"));
        long me = Db.NewUser(Db.Unique("u")), other = Db.NewUser(Db.Unique("u"));
        string mine = Db.Unique("mine"), theirs = Db.Unique("theirs");
        Db.NewTopic(board, me, mine);
        Db.NewTopic(board, other, theirs);

        var b = new Browser().AsUser(me, "me");
        // Without uid the page lists the logged-in user's topics.
        string page = await b.Get("userforum.aspx");

        Assert.Contains(mine, page);
        Assert.DoesNotContain(theirs, page);
        Assert.Contains("lab_DataCount\">1</span>", page);
        // With uid it lists that user's topics and none of the logged-in user's.
        page = await b.Get($"userforum.aspx?uid={other}");
        Assert.Contains(theirs, page);
        Assert.DoesNotContain(mine, page);
    }
}
