/*
 * Plain data holder reporting success or failure, with an optional error message.
 */
using System;

namespace UniversalAutomation
{
    public class ConfigurationResult
    {
        public Boolean Success { get; set; }
        public String Error { get; set; }
    }
}
