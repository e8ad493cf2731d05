/*
 * Lists the license records kept as files in the License folder two levels above the page and lets
 * an administrator delete them, toggle their approval or restart a trial. Each file holds one text
 * record of pipe-separated fields: domain, a time, and a state of "true", "false" or "none".
 * Page_Load first checks login and the request host. It then runs any action named by the query
 * string on a file path that IsLicenseFile has confirmed lies inside that folder. Afterwards it
 * reads every file into M_PanoramicCer items, keeps those matching the keyword, and passes them to
 * Page_list, which binds one page to Repeater1 and builds the paging links. getsatrt and
 * getbottonname turn a record's state into display markup.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using System.IO;
using EvreTix.BLL;
using EvreTix.Model;
using System.Collections.Generic;
public partial class manage_Panoramic_Managecer : CustomerPageAction
{
    B_Admin admin = new B_Admin();
    /// <summary>
    /// Domain filter text, where empty means no filter; it is appended to every paging link so the
    /// filter survives page changes.
    /// </summary>
    protected string keyworldtxt ="";
    /// <summary>
    /// Built by Page_Load, which in Web Forms runs before control change events, so
    /// txtPage_TextChanged can page this same list without reading the folder again.
    /// </summary>
    protected IList<M_PanoramicCer> pano;
    protected void Page_Load(object sender, EventArgs e)
    {
        admin.CheckIsLogin();
        // Any other host gets a message and the response ends, so none of the file actions below
        // run.
        if (System.Web.HttpContext.Current.Request.Url.Host != "www.vendor.example")
        {

            this.Response.Write("您没有权限访问此文件!");
            this.Response.End();
        }

        if ((Request.QueryString["menu"] != null) && Request.QueryString["menu"] == "delete")
        {
            string filename = Request.QueryString["file"];
            // Only paths that resolve inside the License folder are deleted; any other path is
            // silently ignored.
            if (IsLicenseFile(filename))
            {
                System.IO.File.Delete(filename);

                // The script returns to the page without the query string, so a refresh does not
                // repeat the delete; the rest of Page_Load still runs and renders the list in this
                // response.
                Response.Write("<script>alert('删除成功！');location.href='Managecer.aspx';</script>");
            }
            
        }
        if (Request.QueryString["keyworld"] != null && Request.QueryString["keyworld"] != "")
        {
            keyworldtxt = Request.QueryString["keyworld"];
            
        }
        // Only a null check here, so a posted empty keyword replaces the query-string keyword and
        // clears the filter.
        if (Request.Form["keyworld"] != null )
        {
            keyworldtxt = Request.Form["keyworld"];
           
        }
        // Stays empty when the folder is missing, and Page_list then binds an empty list.
        pano = new List<M_PanoramicCer>();
        if (System.IO.Directory.Exists(Server.MapPath("../../License")))
        {
            if (Request.QueryString["menu"] != null)
            {
                // Toggles the third field and keeps the first two: "x|y|true" becomes "x|y|false",
                // and any other state, including "none", becomes "true".
                if (Request.QueryString["menu"] == "inline")
                {
                    string filename = Request.QueryString["file"];
                    if (IsLicenseFile(filename))
                    {
                        string str = FileSystemObject.ReadFile(filename);
                        string[] arystr = str.Split('|');
                        if (arystr[2] == "true")
                        {
                            string strtmp = arystr[0] + "|" + arystr[1] + "|" + "false";
                            FileSystemObject.WriteFile(filename, strtmp);
                        }
                        else
                        {
                            string strtmp = arystr[0] + "|" + arystr[1] + "|" + "true";
                            FileSystemObject.WriteFile(filename, strtmp);
                        }
                    }
                    // Redirecting to the bare page means a refresh cannot toggle the file a second
                    // time.
                    Response.Redirect("Managecer.aspx");
                }
                if (Request.QueryString["menu"] == "try")
                {
                    string filename = Request.QueryString["file"];
                    if (IsLicenseFile(filename))
                    {
                        string str = FileSystemObject.ReadFile(filename);
                        string[] arystr = str.Split('|');
                        // Restarts a trial by keeping the domain, storing the current time and
                        // setting the state to "none", which getsatrt reads as a trial. No
                        // redirect follows, so the list renders in this same request.
                        string strtmp = arystr[0] + "|" + DateTime.Now.ToString() + "|none";
                        FileSystemObject.WriteFile(filename, strtmp);
                    }
                }
            }
            string[] files = System.IO.Directory.GetFiles(Server.MapPath("../../License"));
            int i = 0;
            foreach (string file in files)
            {
                // ids are 1-based positions among all files and are counted before the keyword
                // filter, so filtered results can skip numbers.
                i++;
                string str = FileSystemObject.ReadFile(file);
                string[] arystrtmp = str.Split('|');
                M_PanoramicCer pc = new M_PanoramicCer();
                pc.id = i;
                pc.domain = arystrtmp[0].ToString();
                pc.exp = DataConverter.CDate(arystrtmp[1]);
                pc.start = arystrtmp[2].ToString();
                pc.filename = file;
                if (keyworldtxt != "")
                {
                    // A case-sensitive substring match against the domain field only.
                    if (arystrtmp[0].ToString().IndexOf(keyworldtxt) > -1)
                        pano.Add(pc);
                }
                else
                    pano.Add(pc);
            }

        }
        Page_list(pano, "");
    }
    /// <summary>
    /// Returns true only when the fully resolved path starts with the resolved folder path plus a
    /// trailing separator. The separator keeps a sibling folder such as "License2" from matching,
    /// and GetFullPath resolves ".." segments before the comparison. Null or empty input returns
    /// false. Paths taken from GetFiles are absolute, so listed files pass.
    /// </summary>
    private bool IsLicenseFile(string filename)
    {
        if (string.IsNullOrEmpty(filename))
            return false;
        string baseDir = Path.GetFullPath(Server.MapPath("../../License")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(filename);
        return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// For "none", the trial counts as expired once the stored time plus one minute is earlier than
    /// now: a time stored at T shows as in trial until T plus one minute. "true" shows as approved,
    /// and any other state shows as not approved.
    /// </summary>
    public string getsatrt(string start,string exp)
    {
        DateTime dt = DataConverter.CDate(exp);
        if (start == "none")
            if (DateTime.Compare(dt.AddMinutes(1),DateTime.Now) < 0)
                return "<font color=red>已过期</a>";
            else
                return "<font color=blue>试用中</a>";
        if (start == "true")
            return "<font color=green>已通过</font>";
        return "<font color=red>未通过</font>";
    }
    public string getbottonname(string start)
    {
        if (start == "true")
            return "<font>取消审核</font>";
        return "<font>通过审核</a>";
    }

    /// <summary>
    /// The page number comes from the ViewState "page" entry if present, which is also removed,
    /// else from the posted DropDownList1, else from the CurrentPage query value.
    /// Convert.ToInt32(null) gives 0, and anything at or below 0 becomes page 1. The order argument
    /// is not read here.
    /// </summary>
    public void Page_list(IList<M_PanoramicCer> Cll, string order)
    {
        int CurrentPage;
        if (Request.Form["DropDownList1"] != null)
        {
            CurrentPage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            CurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (this.ViewState["page"] != null)
        {
            CurrentPage = Convert.ToInt32(this.ViewState["page"]);
            this.ViewState.Remove("page");
        }
        if (CurrentPage <= 0) { CurrentPage = 1; }



        if (Cll != null)
        {
            PagedDataSource objds = new PagedDataSource();
            objds.DataSource = Cll;
            // Defaults to 20 rows; a numeric txtPage from the query overrides it, and a posted
            // txtPage overrides both.
            objds.PageSize = 20;
            objds.AllowPaging = true;
            int size;
            if (int.TryParse(Request.QueryString["txtPage"], out size))
            {
                objds.PageSize = size;
            }
            if (int.TryParse(Request.Form["txtPage"], out size))
            {
                objds.PageSize = size;
            }


            objds.CurrentPageIndex = CurrentPage - 1;
            Repeater1.DataSource = objds;
            Repeater1.DataBind();
            Allnum.Text = Cll.Count.ToString();

            int pagecount = objds.PageCount;
            int posr = CurrentPage - 1;
            int posd = CurrentPage + 1;
            // Links are clamped rather than hidden. With 45 items and 20 per page there are 3
            // pages; on page 3 "next" still points to 3 and is disabled, and on page 1 "previous"
            // points to 0, which the <=0 rule maps to page 1.
            if (pagecount <= CurrentPage)
            {
                posd = pagecount;
                Downpage.Enabled = false;
            }
            else
            {
                Downpage.Enabled = true;
            }
            if (posr <= 0)
            {
                posr = 0;
                Uppage.Enabled = false;
            }
            else
            {
                Uppage.Enabled = true;
            }
            // The "first" link passes 0, which Page_list turns into page 1.
            Toppage.Text = "<a href=?Currentpage=0&txtPage=" + objds.PageSize +"&keyworld="+keyworldtxt + ">首页</a>";

            Uppage.Text = "<a href=?Currentpage=" + posr.ToString() + "&txtPage=" + objds.PageSize + "&keyworld=" + keyworldtxt + ">上一页</a>";
            Downpage.Text = "<a href=?Currentpage=" + posd.ToString() + "&txtPage=" + objds.PageSize + "&keyworld=" + keyworldtxt + ">下一页</a>";
            Endpage.Text = "<a href=?Currentpage=" + pagecount.ToString() + "&txtPage=" + objds.PageSize + "&keyworld=" + keyworldtxt + ">尾页</a>";
            Nowpage.Text = CurrentPage.ToString();
            Allpage.Text = pagecount.ToString();
            txtPage.Text = objds.PageSize.ToString();
            pagesize.Text = objds.PageSize.ToString();
            // The dropdown is rebuilt on every request so it matches the current page count, and
            // then the current page is selected.
            DropDownList1.Items.Clear();
            for (int i = 1; i <= pagecount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
            for (int j = 0; j < DropDownList1.Items.Count; j++)
            {
                if (DropDownList1.Items[j].Value == Nowpage.Text)
                {
                    DropDownList1.SelectedValue = Nowpage.Text;
                    break;
                }
            }

        }
    }





    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        // Forces page 1 through the ViewState entry that Page_list consumes. This is the second
        // bind in the request and replaces the one done in Page_Load.
        this.ViewState["page"] = "1";
        Page_list(pano, "");
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

    }
}
