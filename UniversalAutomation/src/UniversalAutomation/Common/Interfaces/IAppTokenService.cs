/*
 * Declares app token operations: validating a token string, loading, and adding, revoking or
 * deleting an AppToken.
 */
using PowerShellUniversal;

namespace UniversalAutomation.Common.Interfaces {
    public interface IAppTokenService {
        bool IsValid(string token);
        void Load();
        void Add(AppToken token);
        void Revoke(AppToken token);
        void Delete(AppToken token);
    }
}
