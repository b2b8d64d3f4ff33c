/*
 * Declares AppToken creation for an identity, either from any number of roles or from one role
 * with an expiration.
 */
using System;
using PowerShellUniversal;

namespace UniversalAutomation.Common.Interfaces
{
    public interface IJwtGenerator
    {
        AppToken Generate(Identity identity, params string[] roles);
        AppToken Generate(Identity identity, string role, DateTime expiration);
    }
}
