/*
 * Adds or edits license files, each holding one line of the form domain|added time|start value and
 * saved as the domain name plus .cer in a License folder two levels up. On first load with
 * menu=edit, the page reads such a file into the form and carries its time in a hidden field. The
 * save click then rewrites the file, keeping that time or stamping the current one. Both the read
 * and the write check that the path stays inside the License folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
public partial class manage_Panoramic_Addcer : CustomerPageAction
{
    B_Admin admin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
        // When the request host is not the one fixed host name, the page writes a refusal message
        // and ends the response here, before any form setup.
        if (System.Web.HttpContext.Current.Request.Url.Host != "www.vendor.example")
        {

            this.Response.Write("您没有权限访问此文件!");
            this.Response.End();
        }
       

        if (!this.IsPostBack)
        {

            if (Request.QueryString["menu"] != null)
            {
                // Edit mode needs the file path to resolve inside the License folder; otherwise
                // the page falls through to add mode.
                if (Request.QueryString["menu"] == "edit" && IsLicenseFile(Request.QueryString["file"]))
                {
                    string filename = Request.QueryString["file"];
                    string str = EvreTix.Common.FileSystemObject.ReadFile(filename);
                    // The parts follow the save format: index 0 is the domain, 1 the added time
                    // and 2 the start value, so a file with fewer than three parts throws here.
                    string[] arystr = str.Split('|');
                    domain.Text = arystr[0];
                    carstart.SelectedValue = arystr[2].ToString();
                    // The hidden field posts the original time back as addtime, which sends the
                    // save click into the edit branch.
                    HiddenField hd = new HiddenField();
                    hd.ID = "addtime";
                    hd.Value = arystr[1].ToString();
                    form1.Controls.Add(hd);
                    
                    TitleLabel.Text = "修改授权";

                    Button1.Text = "修改";
                    return;
                }
                TitleLabel.Text = "添加授权";

                Button1.Text = "添加";
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string domain1 = domain.Text;
        string start = carstart.SelectedValue;

        if (!System.IO.Directory.Exists(Server.MapPath("../../License/")))
        {
            System.IO.Directory.CreateDirectory(Server.MapPath("../../License/"));
        }
        // A domain that holds segments such as ..\ can resolve outside the folder, and the check
        // below then returns without writing.
        string cerPath = Server.MapPath("../../License/" + domain1 + ".cer");
        if (!IsLicenseFile(cerPath))
        {
            return;
        }
        if (Request.Form["addtime"] != null)
        {

            string str = domain1 + "|" + Request.Form["addtime"] + "|" + start;
            System.IO.File.WriteAllText(cerPath, str);
            Response.Write("<script>alert('修改成功!');location.href='Managecer.aspx';</script>");
        }
        else
        {
            // New entries are stamped in the server's default DateTime text form; for example,
            // domain a.com with start 1 gives a.com|<now>|1.
            string str = domain1 + "|" + System.DateTime.Now + "|" + start;
            System.IO.File.WriteAllText(cerPath, str);
            Response.Write("<script>alert('添加成功!');location.href='Managecer.aspx';</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Managecer.aspx");
    }
    private bool IsLicenseFile(string filename)
    {
        if (string.IsNullOrEmpty(filename))
            return false;
        // Appending one separator stops a sibling folder such as License2 from passing the prefix
        // test, and the comparison ignores case.
        string baseDir = System.IO.Path.GetFullPath(Server.MapPath("../../License")).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
        string full = System.IO.Path.GetFullPath(filename);
        return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
    }
}
