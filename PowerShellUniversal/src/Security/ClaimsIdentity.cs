using System.Runtime.Serialization;

namespace Security
{
    [DataContract]
    public class ClaimsIdentity
    {
        /// <summary>
        /// Only members marked DataMember are serialized, so Name alone goes over.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }
    }
}
