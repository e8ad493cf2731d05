/*
 * Sends unauthenticated visitors of admin pages to the forms login page, with no state of its own.
 */
using System;
using System.Web;
using System.Web.Security;

namespace EvreTix.BLL
{
    /// <summary>
    /// 管理员
    /// </summary>
    public class B_Admin
    {
        /// <summary>
        /// 未登录时转到登录页（带 ReturnUrl），并结束本页
        /// </summary>
        public void CheckIsLogin()
        {
            HttpContext context = HttpContext.Current;
            if (!context.Request.IsAuthenticated)
            {
                // RawUrl keeps the path and query string, so after login the user returns to the
                // same address.
                context.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(context.Request.RawUrl), true);
            }
        }
    }
}
