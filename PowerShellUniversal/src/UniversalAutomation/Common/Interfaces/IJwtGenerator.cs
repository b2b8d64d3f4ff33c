/*
 * Creates app tokens for an identity; overloads take params roles, a role array with an expiry, or
 * a single role with an expiry.
 */
using System;
using System.Security.Claims;
using PowerShellUniversal;

namespace UniversalAutomation.Common.Interfaces
{
    public interface IJwtGenerator
    {
        AppToken Generate(Identity identity, params string[] roles);
        AppToken Generate(Identity identity, string[] roles, DateTime expiration);
        AppToken Generate(Identity identity, string role, DateTime expiration);
    }
}
