namespace PowerShellUniversal
{
    public enum ConfigurationSetting
    {
        /// <summary>
        /// The password that the built-in SecretStore vault is configured and unlocked with.
        /// </summary>
        SecretStorePassword
    }
}
