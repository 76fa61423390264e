using System.Web.UI.HtmlControls;

namespace FT
{
    // The mobile menu bar of a page.
    public partial class PageMenuUC : System.Web.UI.UserControl
    {
        protected HtmlGenericControl divPageMenu;

        public void CreatePageMenu(string strPageName)
        {
            // InnerText HTML-encodes the name before it is shown.
            divPageMenu.InnerText = strPageName;
            divPageMenu.Visible = true;
        }
    }
}
