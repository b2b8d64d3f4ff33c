using System;
using System.Linq;
using System.Management.Automation;
using Newtonsoft.Json;

namespace UniversalDashboard.Utilities
{
    /// <summary>
    /// Writes a PSObject as what it holds (a custom object as its properties) and a script block
    /// as its text.
    /// </summary>
    public class PSObjectJsonConverter : JsonConverter
    {
        /// <summary>
        /// This converter only writes; ReadJson throws.
        /// </summary>
        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            // Subclasses of PSObject and ScriptBlock are converted too.
            return typeof(PSObject).IsAssignableFrom(objectType) || typeof(ScriptBlock).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is ScriptBlock scriptBlock)
            {
                // A script block is written as its source text, so it reads back as a plain
                // string.
                writer.WriteValue(scriptBlock.ToString());
            }
            else if (value is PSObject psObject && psObject.BaseObject is PSCustomObject)
            {
                // A custom object's properties become a JSON object of name to value. Each value
                // goes through the same serializer and its converters.
                serializer.Serialize(writer, psObject.Properties.ToDictionary(m => m.Name, m => m.Value));
            }
            else
            {
                // Any other PSObject is written as the object it wraps, without properties added
                // to the wrapper.
                serializer.Serialize(writer, ((PSObject)value).BaseObject);
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
