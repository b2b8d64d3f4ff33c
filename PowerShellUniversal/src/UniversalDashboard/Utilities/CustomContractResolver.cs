using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UniversalDashboard.Utilities
{
    /// <summary>
    /// Serializes PowerShell values as plain JSON.
    /// </summary>
    public class CustomContractResolver : DefaultContractResolver
    {
        /// <summary>
        /// One shared converter serves every type; it holds no state.
        /// </summary>
        private static readonly PSObjectJsonConverter Converter = new PSObjectJsonConverter();

        protected override JsonConverter ResolveContractConverter(Type objectType)
        {
            // The converter is chosen per type when a contract is built, so PowerShell values
            // nested anywhere get it, not only the top-level value.
            return Converter.CanConvert(objectType) ? Converter : base.ResolveContractConverter(objectType);
        }
    }
}
