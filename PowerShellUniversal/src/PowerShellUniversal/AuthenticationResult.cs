using System.Collections.Generic;
using Security;

namespace PowerShellUniversal
{
    /// <summary>
    /// What an authentication script returns; the script makes one from this type's full name.
    /// </summary>
    public class AuthenticationResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string InternalErrorMessage { get; set; }
        public string UserName { get; set; }
        public List<Claim> Claims { get; set; }
    }
}
