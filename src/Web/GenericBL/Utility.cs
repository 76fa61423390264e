/*
 * Classifies the requesting browser from its User-Agent header and builds a stylesheet link tag
 * for a page. A missing header reads as empty text, so every check is then false.
 */
using System.Web;

namespace FT.GenericBL
{
    public static class Utility
    {
        private static string UserAgent
        {
            get { return HttpContext.Current.Request.UserAgent ?? string.Empty; }
        }

        public static bool IsTabletDevice()
        {
            return UserAgent.Contains("iPad") || (UserAgent.Contains("Android") && UserAgent.Contains("Mobile") == false);
        }

        public static bool IsMobileDevice()
        {
            // The tablet test runs first, so an iPad whose agent contains "Mobile" still counts as
            // a tablet, not a phone.
            return IsTabletDevice() == false && (UserAgent.Contains("Mobile") || UserAgent.Contains("iPhone"));
        }

        public static string IncludeCSS(string strPageName)
        {
            return "<link rel=\"stylesheet\" type=\"text/css\" href=\"css/" + strPageName + ".css\" />";
        }
    }
}
