/*
 * Answers role-based access questions. Overloads test an access type alone, for an object type, or
 * for one resource id. Filter narrows any IModel sequence for the given roles. Other members
 * report admin console access, the allowed access for an object type, and default-role membership.
 */
using System.Collections.Generic;
using PowerShellUniversal;

namespace UniversalAutomation.Common
{
    public interface IAccessControlService
    {
        bool IsAccessible(IEnumerable<string> roles, AccessControlType accessControlType);
        bool IsAccessible(IEnumerable<string> roles, string resourceId, AccessControlType accessControlType, AccessControlObjectType objectType);
        bool IsAccessible(IEnumerable<string> roles, AccessControlType accessControlType, AccessControlObjectType objectType);
        IEnumerable<T> Filter<T>(IEnumerable<string> roles, IEnumerable<T> items) where T : IModel;
        bool IsAdminConsoleAccessible(IEnumerable<string> roles);
        AccessControlType AllowedAccess(IEnumerable<string> roles, AccessControlObjectType accessControlObjectType);
        bool IsDefaultRole(IEnumerable<string> roles);
    }
}
