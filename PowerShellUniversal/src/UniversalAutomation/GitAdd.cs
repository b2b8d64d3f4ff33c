/*
 * Declares two Git contracts. The first reads history, diffs, file contents and status, and writes
 * or deletes files and directories, committing each change. The second syncs on demand and reports
 * its behavior and whether it is enabled. The commit-making write and delete helpers each return a
 * string, as does the explicit Commit that follows Stage or StageAll.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PowerShellUniversal;

namespace UniversalAutomation
{
    public interface IGitService
    {
        string RepositoryBasePath { get; }
        string GitBundlePath { get; }
        string HeadSha { get; }

        bool HasRemote();
        void AddRemote(string name, string url);
        void ResetHard();
        void Push();
        void Pull();
        bool IsConflicted();

        string GetStatus();
        IEnumerable<ScriptHistory> GetFileHistory(string path);
        string GetFileContentAtCommit(string path, string sha);
        /// <summary>
        /// Pages commits by skip and take, ten from the start by default; skip 10 with take 10 asks
        /// for the second block of ten.
        /// </summary>
        DataPage<GitCommit> GetCommits(int skip = 0, int take = 10);
        IEnumerable<GitChange> GetChangesSinceCommit(string sha);
        IEnumerable<GitChange> GetChanges(string sha);
        IEnumerable<GitChange> GetUncommittedChanges();
        IEnumerable<GitChange> GetAllFiles();
        string WriteFileAndCommit(string path, string content, string message, string committer);
        string GetFileContent(string path);
        bool FileExists(string path);
        string DeleteFileAndCommit(string path, string message, string committer);

        bool DirectoryExists(string path);
        string CreateDirectoryAndCommit(string path, string message, string committer);
        string DeleteDirectoryAndCommit(string path, string message, string committer);
        /// <summary>
        /// Returns a pair of strings for a file at the given sha; the next overload takes only the
        /// path.
        /// </summary>
        Tuple<string, string> GetDiff(string path, string sha);
        Tuple<string, string> GetDiff(string path);
        void StageAndCommit(Identity identity);
        bool Exists();
        void Initialize();
        void Add(string path);
        void StageAll();
        void Stage(string path);
        string Commit(string message, string author);
        void UpdateRemote();
    }

    /// <summary>
    /// Sync takes an optional force flag, which defaults to false.
    /// </summary>
    public interface IGitSyncService
    {
        Task Sync(bool force = false);
        GitSyncBehavior Behavior { get; }
        bool IsEnabled { get; }
    }

}
