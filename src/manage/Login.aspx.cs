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
            FormsAuthentication.RedirectFromLoginPage(username.Text, false);
        }
        else
        {
            msg.Text = "用户名或密码错误！";
        }
    }
}
