/*
 * Copies a string one character at a time into a new SecureString and returns it still writable. A
 * null input throws.
 */
using System.Security;

namespace UniversalAutomation.Common
{
    public static class StringExtensionMethods
    {
        public static SecureString ToSecureString(this string str)
        {
            var secure = new SecureString();
            foreach (char c in str)
            {
                secure.AppendChar(c);
            }

            return secure;
        }
    }
}
