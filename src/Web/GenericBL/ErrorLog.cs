/*
 * Appends one tab-separated line for each exception to the file that the ErrorLogFile app setting
 * names, mapped from its virtual path. The stack trace is added only when the caller asks for it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace FT.GenericBL
{
    public static class ErrorLog
    {
        public static void WriteLog(string strPage, string strMethod, bool bIncludeStackTrace, Exception exp)
        {
            // The "s" format gives a sortable local timestamp with no time zone.
            string strLine = DateTime.Now.ToString("s") + "\t" + strPage + "\t" + strMethod + "\t" + exp.Message;
            if (bIncludeStackTrace)
            {
                strLine = strLine + "\t" + exp.StackTrace;
            }
            File.AppendAllText(HostingEnvironment.MapPath(ConfigurationManager.AppSettings["ErrorLogFile"]), strLine + Environment.NewLine);
        }
    }
}
