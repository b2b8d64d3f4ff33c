// Part of the stand-in server: the server's settings as the stand-in keeps them; SECRETSTORE_PASSWORD,
// when set, gives the SecretStore vault's password.
using System;
using System.Collections.Generic;
using PowerShellUniversal;

namespace Universal.Server
{
    public class StandInConfiguration : IConfigurationService
    {
        private readonly Dictionary<ConfigurationSetting, string> _settings = new Dictionary<ConfigurationSetting, string>
        {
            [ConfigurationSetting.SecretStorePassword] = Environment.GetEnvironmentVariable("SECRETSTORE_PASSWORD") ?? "stand-in-password"
        };

        public string GetSetting(ConfigurationSetting setting)
        {
            return _settings.TryGetValue(setting, out var value) ? value : null;
        }
    }
}
