namespace PowerShellUniversal
{
    public enum ConfigurationSetting
    {
    }
}
