using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Key and Value are both strings, so values of any other type go over as text.
    /// </summary>
    [DataContract]
    public class KeyValue
    {
        [DataMember(Order = 1)]
        public string Key { get; set; }

        [DataMember(Order = 2)]
        public string Value { get; set; }
    }
}
