/*
 * Looks a message code up in App_Data/Messages.txt, rereading the file on every call; an unknown
 * code yields an empty string.
 */
using System.IO;
using System.Web.Hosting;

namespace FT.GenericBL
{
    public static class MsgManager
    {
        // App_Data/Messages.txt holds one "code=text" line a message.
        public static string GetMsgCodeValue(string strMsgCode)
        {
            return CommonMethods.FindValue(File.ReadAllLines(HostingEnvironment.MapPath("~/App_Data/Messages.txt")), strMsgCode);
        }
    }
}
