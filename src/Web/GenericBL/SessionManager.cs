using System.Web;

namespace FT.GenericBL
{
    public static class SessionManager
    {
        // The sign-in service puts the signed-in user into the session under this key.
        public static User GetLoggedinUser
        {
            // Null when nobody has signed in or when the stored object is not a User.
            get { return HttpContext.Current.Session["LoggedinUser"] as User; }
        }
    }

    public class User
    {
        public UserInfo UserInfo = new UserInfo();
    }

    public class UserInfo
    {
        public string OMConString;
        public string OCTransactionDBConString;
    }
}
