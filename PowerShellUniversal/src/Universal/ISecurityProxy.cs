/*
 * Authenticates credentials and authorizes a principal against roles, behind a lifecycle where
 * Start is synchronous and stopping and restarting are asynchronous.
 */
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Threading.Tasks;
using Nito.AsyncEx;
using PowerShellUniversal;
using UniversalAutomation.Common;
using Security;

using ClaimsPrincipal = Security.ClaimsPrincipal;


namespace Universal
{
    public interface ISecurityProxy
    {
        Task RestartAsync();
        void Start();
        Task StopAsync();
        /// <summary>
        /// Besides the credentials, receives request variables, headers and cookies as string
        /// dictionaries.
        /// </summary>
        Task<AuthenticationResult> AuthenticateAsync(string userName, string password, Dictionary<string, string> variables, Dictionary<string, string> headers, Dictionary<string, string> cookies);
        Task<AuthorizationResult> AuthorizeAsync(ClaimsPrincipal claimsPrincipal, IEnumerable<Role> roles, string userInfo);

    }
}
