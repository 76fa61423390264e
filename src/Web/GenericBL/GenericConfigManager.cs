/*
 * Reads the EXCEPTION_STACKTRACE_STATUS app setting as a bool; a missing setting reads false, and
 * other non-boolean text throws.
 */
using System;
using System.Configuration;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public static bool EXCEPTION_STACKTRACE_STATUS
        {
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]); }
        }
    }
}
