using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Wraps a single result, which may be null, so an operation always returns a message.
    /// </summary>
    [DataContract]
    public class Response<T>
    {
        [DataMember(Order = 1)]
        public T Value { get; set; }
    }
}
