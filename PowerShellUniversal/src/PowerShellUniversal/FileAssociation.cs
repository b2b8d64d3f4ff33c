using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Only Id is serialized, at Order 1.
    /// </summary>
    [DataContract]
    public class FileAssociation : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }
    }
}
