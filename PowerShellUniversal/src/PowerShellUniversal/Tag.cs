using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Carries Id alone, at Order 1.
    /// </summary>
    [DataContract]
    public class Tag : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }
    }
}
