/*
 * Checks the login form against the credentials that FormsAuthentication holds, then signs the
 * user in with a session-only cookie and redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class manage_Login : System.Web.UI.Page
{
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (FormsAuthentication.Authenticate(username.Text, password.Text))
        {
            if (Request.QueryString["ReturnUrl"] != null)
            {
                // Sets the cookie and goes back to the ReturnUrl page.
                FormsAuthentication.RedirectFromLoginPage(username.Text, false);
            }
            else
            {
                // 没有 ReturnUrl 时 Mono 转到 index.aspx 而不是 defaultUrl
                FormsAuthentication.SetAuthCookie(username.Text, false);
                Response.Redirect(FormsAuthentication.DefaultUrl);
            }
        }
        else
        {
            // Failed credentials leave the user on this page.
            msg.Text = "用户名或密码错误！";
        }
    }
}
