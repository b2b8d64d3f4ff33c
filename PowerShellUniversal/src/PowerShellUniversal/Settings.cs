using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// DefaultEnvironment is a string, not an ExecutionEnvironment reference.
    /// </summary>
    [DataContract]
    public class Settings : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        [DataMember(Order = 2)]
        public string DefaultEnvironment { get; set; }
    }
}
