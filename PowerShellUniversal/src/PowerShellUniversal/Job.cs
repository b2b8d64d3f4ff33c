using System;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Identity nests the full model, while AccessToken and IdToken are plain strings.
    /// </summary>
    [DataContract]
    public class Job : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        [DataMember(Order = 2)]
        public JobStatus Status { get; set; }

        [DataMember(Order = 3)]
        public Identity Identity { get; set; }

        [DataMember(Order = 4)]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// This DateTime is non-nullable, so an unset EndTime is DateTime.MinValue rather than
        /// null.
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime EndTime { get; set; }

        [DataMember(Order = 6)]
        public string ScriptFullPath { get; set; }

        [DataMember(Order = 7)]
        public bool IsScriptDeleted { get; set; }

        [DataMember(Order = 8)]
        public string AccessToken { get; set; }

        [DataMember(Order = 9)]
        public string IdToken { get; set; }
    }
}
