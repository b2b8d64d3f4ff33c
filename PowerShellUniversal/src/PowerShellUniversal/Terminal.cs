using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Id is the only data member.
    /// </summary>
    [DataContract]
    public class Terminal : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }
    }
}
