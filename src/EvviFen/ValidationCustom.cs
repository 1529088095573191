using System;
using System.Text.RegularExpressions;

namespace EvviFen
{
    /// <summary>
    /// Format checks for what users type into the pages.
    /// </summary>
    public static class ValidationCustom
    {
        /// <summary>
        /// True when the text is one well-formed address: a local part, one "@" and a dotted
        /// domain, with no spaces.
        /// </summary>
        public static bool Email(string email)
        {
            return Regex.IsMatch(email, @"^[A-Za-z0-9._%+'-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}$");
        }
    }
}
