using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Secret defaults to false. Value, Vault and Type are free strings.
    /// </summary>
    [DataContract]
    public class Variable : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string Value { get; set; }

        [DataMember(Order = 4)]
        public string Vault { get; set; }

        [DataMember(Order = 5)]
        public bool Secret { get; set; }

        [DataMember(Order = 6)]
        public string Type { get; set; }
    }
}
