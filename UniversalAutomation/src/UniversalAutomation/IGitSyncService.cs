/*
 * Declares a git sync action plus whether syncing is enabled and its behavior.
 */
using PowerShellUniversal;
namespace UniversalAutomation
{
    public interface IGitSyncService
    {
        void Sync();
        GitSyncBehavior Behavior { get; }
        bool IsEnabled { get; }
    }
}
