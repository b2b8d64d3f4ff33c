/*
 * Resolves identities. It fetches one asynchronously without arguments, gets or creates one by
 * name and source, creates and updates identities, validates a password into an identity, updates
 * a password, and returns an app token.
 */
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PowerShellUniversal;
using UniversalAutomation.Common;

namespace UniversalAutomation
{
    public interface IIdentityService
    {
        Task<Identity> GetIdentityAsync();
        Identity GetOrCreateIdentity(string name, IdentitySource source);
        AppToken GetAppToken();
        Identity CreateIdentity(Identity identity);
        void UpdateIdentity(Identity identity);
        Identity ValidatePassword(string userName, string password);
        void UpdatePassword(Identity identity);
    }
}
