namespace CommonVB
{
    public static class clsCommonVB
    {
        /// <summary>
        /// The code inside the brackets of a list item, e.g. "USAR1" for "[USAR1] 유비케어";
        /// an empty string when the text holds no bracketed code.
        /// </summary>
        public static string Get_Code(string text)
        {
            int start = text.IndexOf('[');
            int end = text.IndexOf(']', start + 1);
            if (start < 0 || end < 0)
            {
                return "";
            }
            return text.Substring(start + 1, end - start - 1);
        }
    }
}
