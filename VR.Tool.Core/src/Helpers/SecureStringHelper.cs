/*
 * Moves secret text into and out of SecureString: bytes become a read-only SecureString with one
 * character per byte, and a SecureString is copied back out to an ordinary managed string.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace VR.Tool.Core.Helpers
{
    public static class SecureStringHelper
    {
        public static SecureString CreateSecureString(byte[] bytes)
        {
            var secureString = new SecureString();
            foreach (var byteItem in bytes)
            {
                // Each byte is decoded on its own, so the byte 65 appends "A" and the string's
                // length always equals the byte count.
                var theChar = Convert.ToChar(Encoding.UTF8.GetString(new[] { byteItem }));
                secureString.AppendChar(theChar);
            }

            secureString.MakeReadOnly();
            return secureString;
        }

        public static string GetSecureStringValue(SecureString secureString)
        {
            var secureStringBstr = IntPtr.Zero;

            try
            {
                secureStringBstr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                var value = Marshal.PtrToStringUni(secureStringBstr);
                Guard.IsNotNull(value);
                return value;
            }
            finally
            {
                // Runs even when the read fails, zeroing the unmanaged copy before freeing it; the
                // managed string that is returned stays in memory until it is collected.
                Marshal.ZeroFreeGlobalAllocUnicode(secureStringBstr);
            }
        }
    }
}
