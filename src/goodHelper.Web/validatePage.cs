/*
 * Serves the captcha image: on first load it gets a code from the shared CreateValidate instance,
 * stores it lowercased as validateCode in session, and draws it into the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using goodHelper.Common;


public class validatePage : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
            CreateWord();
    }
    public void CreateWord()
    {
       
        CreateValidate createVali = CreateValidate.createVali;
        string code = createVali.CreateWord();
        // Post and admin Login compare input to this lowercased value with an exact Equals.
        Session["validateCode"] = code.ToLower();

        createVali.DrawString(code, Response);
    }

}
