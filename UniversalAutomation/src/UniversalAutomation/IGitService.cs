/*
 * Declares git repository operations: creating and checking a repository, staging and committing,
 * remotes with push and pull, per-file history and content at a commit, and change listings. It
 * also declares file and directory edits that are each paired with a commit.
 */
using Microsoft.Extensions.Logging;
using PowerShellUniversal;
using System.Collections.Generic;

namespace UniversalAutomation
{
    public interface IGitService
    {
        void StageAndCommit(Identity identity);
        bool Exists();
        void Initialize();
        void Add(string path);
        void StageAll();
        /// <summary>
        /// Commit returns a string, as do the WriteFile, DeleteFile, CreateDirectory and
        /// DeleteDirectory variants below that commit their change immediately.
        /// </summary>
        string Commit(string message, string author);
        string RepositoryBasePath { get; }

        string HeadSha { get; }
        bool HasRemote();
        void AddRemote(string name, string url);
        void Push();
        void Pull();

        IEnumerable<ScriptHistory> GetFileHistory(string path);
        string GetFileContentAtCommit(string path, string sha);

        /// <summary>
        /// GetChangesSinceCommit and GetChanges both take a commit sha, while GetAllFiles takes
        /// none. All three return GitChange entries.
        /// </summary>
        IEnumerable<GitChange> GetChangesSinceCommit(string sha);
        IEnumerable<GitChange> GetChanges(string sha);
        IEnumerable<GitChange> GetAllFiles();
        string WriteFileAndCommit(string path, string content, string message, string committer);
        string GetFileContent(string path);
        bool FileExists(string path);
        string DeleteFileAndCommit(string path, string message, string committer);
        bool DirectoryExists(string path);
        string CreateDirectoryAndCommit(string path, string message, string committer);
        string DeleteDirectoryAndCommit(string path, string message, string committer);
    }
}
