/*
 * Manages panoramic groups: Page_Load checks login, deletes the group named by the id query value
 * when "menu=delete" is passed, then loads every group from B_DPanoramic.Select_All and pages it
 * into Repeater1. Page_list takes the page number from view state, the posted dropdown or the
 * query string, in that order. It binds the current page of the table's default view and rebuilds
 * the navigation links and the page dropdown. Changing the page size resets to page 1, while
 * choosing a dropdown entry rebinds at the posted page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
public partial class manage_Panoramic_PanoramicManage : CustomerPageAction
{
    protected B_Admin admin = new B_Admin();
    protected B_DPanoramic panoramic = new B_DPanoramic();
    protected void Page_Load(object sender, EventArgs e)
    {

        admin.CheckIsLogin();

        if (Request.QueryString["menu"] != null)
        {
            if (Request.QueryString["menu"] == "delete")
            {
                int groupid = DataConverter.CLng(Request.QueryString["id"]);
                // The delete runs before the reload, so the removed group no longer appears in the
                // list.
                panoramic.DeleteByGroupID(groupid);
            }
        }

        DataTable Cll = panoramic.Select_All();
        // Passed even when null; Page_list then skips binding and leaves the paging controls as
        // they were.
        Page_list(Cll, "");
    }
    public void Page_list(DataTable Cll, string order)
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
        // A ViewState entry set by txtPage_TextChanged overrides the other sources once and is
        // then removed, so later requests fall back to the dropdown or query string.
        if (this.ViewState["page"] != null)
        {
            CurrentPage = Convert.ToInt32(this.ViewState["page"]);
            this.ViewState.Remove("page");
        }
        if (CurrentPage <= 0) { CurrentPage = 1; }


        if (Cll != null)
        {
            PagedDataSource objds = new PagedDataSource();
            Cll.DefaultView.Sort = order;
            objds.DataSource = Cll.DefaultView;
            objds.AllowPaging = true;
            int size;
            // Without a numeric txtPage value the PagedDataSource default page size applies; a
            // posted value takes priority over the query value.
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
            Allnum.Text = Cll.DefaultView.Count.ToString();

            // With 25 rows and size 10 there are 3 pages; on page 3 "next" points to 3 and is
            // disabled, and on page 1 "previous" points to 0, which is read as page 1.
            int pagecount = objds.PageCount;
            int posr = CurrentPage - 1;
            int posd = CurrentPage + 1;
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
            Toppage.Text = "<a href=?Currentpage=0&txtPage=" + objds.PageSize + ">首页</a>";

            Uppage.Text = "<a href=?Currentpage=" + posr.ToString() + "&txtPage=" + objds.PageSize + ">上一页</a>";
            Downpage.Text = "<a href=?Currentpage=" + posd.ToString() + "&txtPage=" + objds.PageSize + ">下一页</a>";
            Endpage.Text = "<a href=?Currentpage=" + pagecount.ToString() + "&txtPage=" + objds.PageSize + ">尾页</a>";
            Nowpage.Text = CurrentPage.ToString();
            Allpage.Text = pagecount.ToString();
            txtPage.Text = objds.PageSize.ToString();
            // Cleared and refilled with 1 to pagecount on every request, then the current page is
            // selected so the dropdown matches the bound page.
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
        // Forces page 1 for the new page size; this bind replaces the one from Page_Load in the
        // same request.
        this.ViewState["page"] = "1";
        DataTable Cll = panoramic.Select_All();
        Page_list(Cll, "");
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The chosen page arrives as the posted DropDownList1 value, which Page_list reads as the
        // page number.
        DataTable Cll = panoramic.Select_All();
        Page_list(Cll, "");
    }
}
