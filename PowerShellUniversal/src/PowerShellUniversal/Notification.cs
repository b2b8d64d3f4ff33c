using System;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// CreatedTime is non-nullable, so when unset it is DateTime.MinValue.
    /// </summary>
    [DataContract]
    public class Notification : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        [DataMember(Order = 2)]
        public Identity Identity { get; set; }

        [DataMember(Order = 3)]
        public DateTime CreatedTime { get; set; }
    }
}
