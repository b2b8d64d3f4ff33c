using System.Collections.Concurrent;
using System.IO;

namespace UniversalDashboard.Services
{
    /// <summary>
    /// The files that dashboards serve as assets, known by file name once registered.
    /// </summary>
    public class AssetService
    {
        public static AssetService Instance { get; } = new AssetService();

        private readonly ConcurrentDictionary<string, string> _assets = new ConcurrentDictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Makes the file known under its file name, which it returns.
        /// </summary>
        public string RegisterAsset(string path)
        {
            var name = Path.GetFileName(path);
            _assets[name] = Path.GetFullPath(path);
            return name;
        }

        public string FindAsset(string name)
        {
            return name != null && _assets.TryGetValue(name, out var path) ? path : string.Empty;
        }
    }
}
