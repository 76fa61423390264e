/*
 * Empty page class deriving from the ASP.NET Page type; it adds no members.
 */
namespace FT.GenericBL
{
    public class BasePage : System.Web.UI.Page
    {
    }
}
