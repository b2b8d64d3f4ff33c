/*
 * Lists nine parameter input kinds, numbered 0 to 8 in declared order; String is the default.
 */
using System;

namespace PowerShellUniversal
{
    public enum ParameterType
    {
        String,
        Integer,
        Boolean,
        DateTime,
        Select,
        Credential,
        StringArray,
        File,
        SecureString
    }
}
