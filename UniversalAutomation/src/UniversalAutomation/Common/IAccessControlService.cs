/*
 * Declares role-based access checks: each member takes the caller's role names and answers for a
 * resource, an object type, or the admin console.
 */
using System.Collections.Generic;
using PowerShellUniversal;

namespace UniversalAutomation.Common
{
    public interface IAccessControlService
    {
        bool IsAccessible(IEnumerable<string> roles, string resourceId, AccessControlType accessControlType, AccessControlObjectType objectType);
        bool IsAccessible(IEnumerable<string> roles, AccessControlType accessControlType, AccessControlObjectType objectType);
        /// <summary>
        /// Filters items against the given roles; the constraint limits T to IModel types.
        /// </summary>
        IEnumerable<T> Filter<T>(IEnumerable<string> roles, IEnumerable<T> items) where T : IModel;
        bool IsAdminConsoleAccessible(IEnumerable<string> roles);
        AccessControlType AllowedAccess(IEnumerable<string> roles, AccessControlObjectType accessControlObjectType);
    }
}
