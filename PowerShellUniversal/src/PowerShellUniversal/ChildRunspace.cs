using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// State and Availability are free strings rather than enums, so compare them as text.
    /// </summary>
    [DataContract]
    public class ChildRunspace
    {
        [DataMember(Order = 1)]
        public int Id { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string State { get; set; }

        [DataMember(Order = 4)]
        public string Availability { get; set; }
    }
}
