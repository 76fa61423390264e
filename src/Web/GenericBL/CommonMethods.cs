namespace FT.GenericBL
{
    public static class CommonMethods
    {
        // arrItems holds "tag=value" items; the value of the tag, empty when the tag is absent.
        public static string FindValue(string[] arrItems, string strTag)
        {
            foreach (string strItem in arrItems)
            {
                // The "=" is part of the prefix, so tag 10 never matches "100=1". The first
                // matching item wins.
                if (strItem.StartsWith(strTag + "="))
                {
                    return strItem.Substring(strTag.Length + 1);
                }
            }
            return string.Empty;
        }

        public static string FormatNumber(double dValue, int iDecimals)
        {
            return dValue.ToString("N" + iDecimals);
        }
    }
}
