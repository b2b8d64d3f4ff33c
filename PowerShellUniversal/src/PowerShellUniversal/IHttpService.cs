/*
 * Small HTTP helper offering string and byte downloads, a POST with an explicit content type
 * returning a string, and access to the underlying HttpClient.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace PowerShellUniversal
{
    public interface IHttpService
    {
        Task<string> GetStringAsync(string url);
        Task<byte[]> GetDataAsync(string url);
        Task<string> PostAsync(string url, string content, string contentType);
        HttpClient GetClient();
    }
}
