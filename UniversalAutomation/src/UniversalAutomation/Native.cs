using System;
using System.Runtime.InteropServices;

namespace UniversalAutomation
{
    /// <summary>
    /// The Win32 calls that running as a stored credential needs.
    /// </summary>
    internal static class Native
    {
        /// <summary>
        /// These are the Win32 LOGON32 values that LogonUser takes as logon type and provider.
        /// </summary>
        public const int LOGON32_LOGON_INTERACTIVE = 2;
        public const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// Field order and Unicode strings must match the Win32 PROFILEINFO layout. Set dwSize to
        /// the struct's size before calling LoadUserProfile.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PROFILEINFO
        {
            public int dwSize;
            public int dwFlags;
            public string lpUserName;
            public string lpProfilePath;
            public string lpDefaultPath;
            public string lpServerName;
            public string lpPolicyPath;
            public IntPtr hProfile;
        }

        /// <summary>
        /// SetLastError lets callers read the Win32 error with Marshal.GetLastWin32Error after a
        /// false return.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("userenv.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool LoadUserProfile(IntPtr hToken, ref PROFILEINFO lpProfileInfo);

        [DllImport("userenv.dll", SetLastError = true)]
        public static extern bool UnloadUserProfile(IntPtr hToken, IntPtr hProfile);

        /// <summary>
        /// This returns a Win32 error code, zero on success, not a bool.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int RegDisablePredefinedCache();

        /// <summary>
        /// Close tokens from LogonUser with this, after UnloadUserProfile for any profile loaded
        /// with them.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);
    }
}
