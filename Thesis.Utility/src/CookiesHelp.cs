/*
 * Writes, reads and expires cookies on the current HTTP context. Every name is upper-cased on both
 * write and read, so names that differ only in case map to the same cookie. Values are URL-encoded
 * on write and decoded on read so they round-trip, and written cookies take their path from
 * WebUtility.SiteVirtualRoot.
 */
using System;
using System.Web;

namespace Thesis.Utility
{
    public class CookiesHelp
    {

        public static void WriteCookie(string name, string value, DateTime expires, string domain)
        {
           HttpContext context= System.Web.HttpContext.Current;
            // Requires an active HttpContext, and name must not be null because ToUpper is called
            // on it.
            HttpCookie cookie = new HttpCookie(name.ToUpper());
            cookie.Value = System.Web.HttpContext.Current.Server.UrlEncode(value);

            if (!string.IsNullOrEmpty(domain))
            {
                // A null or empty domain leaves Domain unset, which scopes the cookie to the host
                // that served the response.
                cookie.Domain = domain;
            }

            cookie.Path = WebUtility.SiteVirtualRoot;
            cookie.Expires = expires;
            context.Response.AppendCookie(cookie);
        }


        public static void WriteCookie(string name, string value, DateTime expires)
        {
            WriteCookie(name, value, expires, null);
        }


        /// <summary>
        /// No Expires is set, so this overload and the two-argument one write session cookies that
        /// the browser drops when it closes.
        /// </summary>
        public static void WriteCookie(string name, string value, string domain)
        {
            HttpContext context = System.Web.HttpContext.Current;
            HttpCookie cookie = new HttpCookie(name.ToUpper());
            cookie.Value = System.Web.HttpContext.Current.Server.UrlEncode(value);
            cookie.Path = WebUtility.SiteVirtualRoot;
            if (!string.IsNullOrEmpty(domain))
            {
                cookie.Domain = domain;
            }
            context.Response.AppendCookie(cookie);
        }


        public static void WriteCookie(string name, string value)
        {
            HttpContext context = System.Web.HttpContext.Current;
            HttpCookie cookie = new HttpCookie(name.ToUpper());
            cookie.Value = System.Web.HttpContext.Current.Server.UrlEncode(value);
            cookie.Path = WebUtility.SiteVirtualRoot;
            context.Response.AppendCookie(cookie);
        }


        public static string GetCookie(string name)
        {
            HttpContext context = System.Web.HttpContext.Current;
            HttpCookie cookie = context.Request.Cookies[name.ToUpper()];
            if (cookie != null)
            {
                // Decodes the value written by WriteCookie. When the request has no such cookie
                // the result is null, not an empty string.
                return HttpContext.Current.Server.UrlDecode(cookie.Value);
            }
            else
            {
                return null;
            }

        }


        public static void RemoveCookie(string name)
        {
            // An expiry in the past makes the browser drop the cookie. No domain is given, so it
            // only replaces a cookie written without one.
            CookiesHelp.WriteCookie(name, string.Empty, DateTime.Now.AddDays(-1));
        }
    }
}
