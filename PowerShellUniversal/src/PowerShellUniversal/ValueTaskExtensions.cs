using System.Threading.Tasks;

namespace PowerShellUniversal
{
    public static class ValueTaskExtensions
    {
        /// <summary>
        /// Waits for the call to finish, rethrowing its failure.
        /// </summary>
        public static void ToResult(this ValueTask task)
        {
            task.AsTask().GetAwaiter().GetResult();
        }
    }
}
