/*
 * Tests the admin back office end to end over HTTP, checking rendered pages, the URL reached after
 * redirects, and the rows of gf_Class, gf_F and gf_R. They cover the admin cookie gate and login
 * page, the admin frame menus, and adding, editing and deleting boards with an uploaded image.
 * They also cover saving site settings, paging the topic search, and showing, editing and deleting
 * topics. The settings test rewrites the real SiteBase.config and puts the original bytes back in
 * finally.
 */
using System.Text.RegularExpressions;

namespace goodHelper.Tests;

public class BackOfficeTests
{
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");

    [Fact]
    public async Task Admin_pages_send_a_visitor_without_a_signed_admin_cookie_to_the_admin_log_in()
    {
        int board = Db.NewBoard(Db.Unique("board"));
        var b = new Browser();
        var unsigned = new Browser();
        // A cookie with plain values and no sign= prefix must be refused like a missing one, since
        // CheckCookie needs the prefix and a matching HMAC.
        unsigned.Cookies.Add(new Uri(Browser.Site), new System.Net.Cookie("adminUser", "adminID=1&loginID=admin"));
        // Both visitors, one with no cookie and one with the unsigned cookie, must land on the
        // login page from every admin page.
        foreach (var visitor in new[] { b, unsigned })
        foreach (string page in new[] { "AdminIndex.aspx", "AdminIndexTop.aspx", "AdminIndexLeft.aspx?action=main", "AdminIndexMain.aspx",
            "ClassManage.aspx", "ClassAdd.aspx", $"ClassDel.aspx?classID={board}", "Config.aspx", "F_Manage.aspx", "F_Update.aspx?fid=1", "show.aspx?id=1" })
        {
            await visitor.Get("SysAdmin/" + page);
            Assert.Equal("/SysAdmin/Login.aspx", visitor.LastUri.AbsolutePath);
        }
        // Both visitors requested ClassDel for this board, so one row still there shows neither
        // request deleted it.
        Assert.Equal(1L, (long)Db.Scalar($"select count(*) from gf_Class where classId={board}"));
    }

    [Fact]
    public async Task Admin_log_in_refuses_a_missing_or_wrong_captcha_and_log_out_clears_the_cookie()
    {
        var b = new Browser();
        var fields = new Dictionary<string, string> { ["txtLoginID"] = "admin", ["txtPwd"] = "admin", ["txtVali"] = "zzzz", ["but_Submit.x"] = "3", ["but_Submit.y"] = "3" };
        await b.Get("SysAdmin/Login.aspx");
        // Posting before the captcha page has been fetched must give the expired message; after
        // fetching it, the guessed code must give the mismatch message.
        Assert.Contains("验证码过期，请刷新验证码后，重新登录！", await b.Postback(fields));
        await b.Get("validatePage.aspx");
        await b.Get("SysAdmin/Login.aspx");
        Assert.Contains("验证码输入不正确！", await b.Postback(fields));
        // A failed login must not leave an adminUser cookie.
        Assert.Null(b.Cookies.GetCookies(new Uri(Browser.Site))["adminUser"]);

        b.AsAdmin();
        // Logging out with act=out must leave no adminUser cookie.
        await b.Get("SysAdmin/Login.aspx?act=out");
        Assert.Null(b.Cookies.GetCookies(new Uri(Browser.Site))["adminUser"]);
    }

    [Fact]
    public async Task Admin_frame_and_its_menus()
    {
        var b = new Browser().AsAdmin();

        string frame = await b.Get("SysAdmin/adminIndex.aspx");
        Assert.Contains("src=\"AdminIndexLeft.aspx?action=main\"", frame);
        Assert.Contains("src=\"AdminIndexMain.aspx\"", frame);
        string top = await b.Get("SysAdmin/AdminIndexTop.aspx");
        Assert.Contains("AdminIndexLeft.aspx?action=f", top);
        Assert.Contains("Login.aspx?act=out", top);
        string main = await b.Get("SysAdmin/AdminIndexLeft.aspx?action=main");
        Assert.Contains("<a href='ClassManage.aspx' target='main'>", main);
        Assert.Contains("<a href='ClassAdd.aspx' target='main'>", main);
        // The main menu must not link topic management; that link appears only with action=f.
        Assert.DoesNotContain("F_Manage.aspx", main);
        Assert.Contains("<a href='F_Manage.aspx' target='main'>", await b.Get("SysAdmin/AdminIndexLeft.aspx?action=f"));
    }

    static int BoardId(string name) => (int)Db.Scalar($"select classId from gf_Class where className='{name}'");

    static async Task<string> SaveBoard(Browser b, string url, string name, string description)
    {
        await b.Get("SysAdmin/" + url);
        return await b.Postback(new() { ["txtClassName"] = name, ["txtDescription"] = description, ["btn_Save"] = "x" });
    }

    [Fact]
    public async Task Boards_are_added_with_an_image_edited_and_deleted_only_without_sub_boards()
    {
        string top = Db.Unique("top"), sub = Db.Unique("sub"), renamed = Db.Unique("new");
        var b = new Browser().AsAdmin();

        await b.Get("SysAdmin/ClassAdd.aspx");
        string page = await b.Upload(new() { ["btn_UpLoad"] = "x" }, "upfile", "board.png", Png);
        // The saved image path is read from the hiddenImgUrl field and must later appear as the
        // board's ImgUrl.
        string image = Regex.Match(page, "name=\"hiddenImgUrl\" value=\"([^\"]+)\"").Groups[1].Value;
        Assert.StartsWith("/upload/", image);
        Assert.Contains("alert('添加成功')", await b.Postback(new() { ["txtClassName"] = top, ["txtDescription"] = "a <top> board", ["btn_Save"] = "x" }));
        int topId = BoardId(top);
        Assert.Contains("添加成功", await SaveBoard(b, $"ClassAdd.aspx?parentID={topId}", sub, "sub board"));
        int subId = BoardId(sub);

        Assert.Equal(image, (string)Db.Scalar($"select ImgUrl from gf_Class where classId={topId}"));
        // The sub board's parentStr is "0," plus its parent's id: with topId 5 it reads "0,5".
        Assert.Equal($"0,{topId}", (string)Db.Scalar($"select parentStr from gf_Class where classId={subId}"));
        // Adding the sub board must raise the top board's child count to 1; deleting it later must
        // bring the count back to 0.
        Assert.Equal(1, (int)Db.Scalar($"select child from gf_Class where classId={topId}"));
        string tree = await b.Get("SysAdmin/ClassManage.aspx");
        // The description was stored HTML-encoded, so the tree shows &lt;top&gt;.
        Assert.Matches($@"<img src='images/plusfollow.gif'>{top}</td>\s*<td>a &lt;top&gt; board</td>", tree);
        // Newlines become spaces so the pattern can span rows. The tempered (?!<tr class) part
        // keeps the match inside the top board's row, and the next row must hold the sub board
        // indented by four &nbsp;. {{4}} is an escaped {4} in the interpolated string.
        Assert.Matches($@"{top}</td>(?:(?!<tr class).)*\s*</tr>\s*<tr class=""hover"">\s*<td>(&nbsp;){{4}}<img src='images/nofollow.gif'>{sub}</td>", tree.Replace("\n", " "));

        // lastThemeID is set to 7 so the edit can be shown to leave a field it does not post
        // unchanged.
        Db.Scalar($"update gf_Class set lastThemeID=7 where classId={subId}");
        Assert.Contains("修改成功", await SaveBoard(b, $"ClassAdd.aspx?action=edit&classID={subId}", renamed, "edited <b>"));
        Assert.Equal(renamed, (string)Db.Scalar($"select className from gf_Class where classId={subId}"));
        Assert.Equal(7L, (long)Db.Scalar($"select lastThemeID from gf_Class where classId={subId}"));
        Assert.Equal("edited &lt;b&gt;", (string)Db.Scalar($"select description from gf_Class where classId={subId}"));

        // A board that still has a sub board must refuse deletion and keep its row.
        Assert.Contains("alert('分类下还有子分类，不可删除！')", await b.Get($"SysAdmin/ClassDel.aspx?classID={topId}"));
        Assert.Equal(1L, (long)Db.Scalar($"select count(*) from gf_Class where classId={topId}"));
        Assert.Contains("删除成功", await b.Get($"SysAdmin/ClassDel.aspx?classID={subId}"));
        Assert.Equal(0, (int)Db.Scalar($"select child from gf_Class where classId={topId}"));
        Assert.Contains("删除成功", await b.Get($"SysAdmin/ClassDel.aspx?classID={topId}"));
        Assert.Equal(0L, (long)Db.Scalar($"select count(*) from gf_Class where classId in ({topId},{subId})"));
    }

    [Fact]
    public async Task Site_settings_are_saved_and_read_back()
    {
        string file = Path.Combine(Browser.Root(), "src/goodHelper.Web/SiteBase.config");
        byte[] original = File.ReadAllBytes(file);
        string name = Db.Unique("site");
        try
        {
            var b = new Browser().AsAdmin();
            await b.Get("SysAdmin/Config.aspx");
            await b.Postback(new() { ["txt_webName"] = name, ["txt_R_gold"] = "9", ["WaterSet"] = "1", ["btn_Save"] = "x" });

            string page = await b.Get("SysAdmin/Config.aspx");
            Assert.Contains($"value=\"{name}\"", page);
            Assert.Contains("value=\"9\" name=\"txt_R_gold\"", page);
            Assert.Contains("value=\"1\" checked=\"checked\"", page);
            Assert.Contains("好帮手,论坛", page);
            // A fresh Browser loads the home page, whose title must now carry the saved site name.
            Assert.Matches($@"<title>\s*{name}\s*</title>", await new Browser().Get(""));
        }
        finally
        {
            File.WriteAllBytes(file, original);
        }
    }

    [Fact]
    public async Task Topic_search_pages_twenty_at_a_time()
    {
        int board = Db.NewBoard(Db.Unique("board"));
        long user = Db.NewUser(Db.Unique("u"));
        string word = Db.Unique("w");
        // 21 topics at twenty a page give two pages, the second holding one row.
        Db.NewTopic(board, user, word, count: 21);
        var b = new Browser().AsAdmin();
        // Each listed topic has one 查看 link, so counting those links counts rows.
        static int Rows(string page) => Regex.Matches(page, ">查看</a>").Count;

        await b.Get("SysAdmin/F_Manage.aspx");
        string page = await b.Postback(new() { ["txt_Search"] = word, ["btn_Search"] = "x" });
        Assert.Contains("lab_DataCount\">21</span>", page);
        Assert.Contains("lab_PageCount\">2</span>", page);
        Assert.Contains("lab_PageIndex\">1</span>", page);
        Assert.Equal(20, Rows(page));

        page = await b.Postback(new(), "btn_LowerPage");
        Assert.Contains("lab_PageIndex\">2</span>", page);
        Assert.Equal(1, Rows(page));
        page = await b.Postback(new(), "btn_UpperPage");
        Assert.Contains("lab_PageIndex\">1</span>", page);
        Assert.Equal(20, Rows(page));
        // Jumping to page 9 of 2 must land on the last page.
        page = await b.Postback(new() { ["txt_JumpPage"] = "9", ["btn_JumpPage"] = "GO" });
        Assert.Contains("lab_PageIndex\">2</span>", page);
        Assert.Equal(1, Rows(page));
    }

    [Fact]
    public async Task Topic_show_and_delete_taking_its_replies_and_board_counts()
    {
        int board = Db.NewBoard(Db.Unique("board"));
        long user = Db.NewUser(Db.Unique("u"));
        string title = Db.Unique("t");
        long fid = Db.NewTopic(board, user, title);
        // Two replies and matching counters are set up so the delete below must remove the replies
        // and bring replyCount and themeCount to 0.
        Db.Scalar($@"insert into gf_R(fid,title,contents,userid,userName,lastEdit) select {fid},'re','r',{user},'u',localtimestamp from generate_series(1,2);
            update gf_F set replays=2 where fid={fid}; update gf_Class set replyCount=2,lastThemeID={fid} where classId={board}");
        var b = new Browser().AsAdmin();

        await b.Get("SysAdmin/F_Manage.aspx");
        string page = await b.Postback(new() { ["txt_Search"] = title, ["btn_Search"] = "x" });
        // The 查看 link for this title must lead to show.aspx with the topic's id.
        string shown = await b.Postback(new(), Browser.LinkTarget(page, title, "查看"));
        Assert.Equal($"/SysAdmin/show.aspx?id={fid}", b.LastUri.PathAndQuery);
        Assert.Contains($"<h3><span id=\"lab_title\">{title}</span></h3>", shown);
        // The contents appear as real <b> markup because show.aspx HTML-decodes the stored text.
        Assert.Contains($"contents of <b>{title}</b>", shown);

        await b.Get("SysAdmin/F_Manage.aspx");
        page = await b.Postback(new() { ["txt_Search"] = title, ["btn_Search"] = "x" });
        await b.Postback(new(), Browser.LinkTarget(page, title, "删除"));
        Assert.Equal(0L, (long)Db.Scalar($"select count(*) from gf_F where fid={fid}"));
        Assert.Equal(0L, (long)Db.Scalar($"select count(*) from gf_R where fid={fid}"));
        Assert.Equal(0, (int)Db.Scalar($"select themeCount from gf_Class where classId={board}"));
        Assert.Equal(0, (int)Db.Scalar($"select replyCount from gf_Class where classId={board}"));
    }

    [Fact]
    public async Task Topic_edit_changes_title_content_and_flags_as_the_lists_show_them()
    {
        int board = Db.NewBoard(Db.Unique("board"));
        long user = Db.NewUser(Db.Unique("u"));
        long fid = Db.NewTopic(board, user, Db.Unique("old"), "true,false,false");
        string title = Db.Unique("new");
        var b = new Browser().AsAdmin();

        string page = await b.Get($"SysAdmin/F_Manage.aspx");
        // Any 修改 link is followed only to check that it opens f_update.aspx; this topic's page is
        // then loaded by id.
        page = await b.Postback(new(), Browser.LinkTarget(page, "", "修改"));
        Assert.StartsWith("/SysAdmin/f_update.aspx?fid=", b.LastUri.PathAndQuery);
        page = await b.Get($"SysAdmin/f_update.aspx?fid={fid}");
        Assert.Contains("id=\"chk_IsAllTop\" type=\"checkbox\" name=\"chk_IsAllTop\" checked=\"checked\"", page);
        Assert.Contains("contents of &lt;b&gt;", page);
        page = await b.Postback(new()
        {
            ["txtTitle"] = title, ["editorContent"] = "new <b>content</b>",
            ["chk_IsAllTop"] = null, ["chk_IsTop"] = "on", ["chk_IsWonderful"] = "on", ["btn_Save"] = "x",
        });
        Assert.Contains("alert('修改成功！');location.href='F_Manage.aspx'", page);

        await b.Get($"SysAdmin/f_update.aspx?fid={fid}");
        // A 500-character title ("Q&A " plus 496 x) must not save, and the title from the first
        // edit must stay.
        page = await b.Postback(new() { ["txtTitle"] = "Q&A " + new string('x', 496), ["btn_Save"] = "x" });
        Assert.DoesNotContain("修改成功", page);
        Assert.Equal(title, (string)Db.Scalar($"select title from gf_F where fid={fid}"));

        // Edited content is stored HTML-encoded.
        Assert.Equal("new &lt;b&gt;content&lt;/b&gt;", (string)Db.Scalar($"select contents from gf_F where fid={fid}"));
        // initcap turns true and false into True and False, so the expected text means all-top
        // cleared and top and wonderful set.
        Assert.Equal("False,True,True", (string)Db.Scalar($"select initcap(isAllTop::text)||','||initcap(isTop::text)||','||initcap(isWonderful::text) from gf_F where fid={fid}"));
        await b.Get("SysAdmin/F_Manage.aspx");
        page = await b.Postback(new() { ["txt_Search"] = title, ["btn_Search"] = "x" });
        Assert.Matches($@"{title}\s*<span class=""state"">\[置顶\]\[精华\]</span>", page);
        // The front-end list must show the same badges and link the topic as thread.aspx, with the
        // board as fid and the topic as pid.
        Assert.Matches($@"\[置顶\]\[精华\]</span>\s*<a href=""thread.aspx\?fid={board}&amp;pid={fid}"">{title}</a>", await b.Get($"List.aspx?fid={board}"));
    }
}
