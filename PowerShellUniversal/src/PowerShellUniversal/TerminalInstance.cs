using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Id at Order 1 is the whole contract.
    /// </summary>
    [DataContract]
    public class TerminalInstance : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }
    }
}
