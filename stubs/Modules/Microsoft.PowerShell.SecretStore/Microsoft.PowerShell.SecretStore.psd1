# Stand-in for the SecretStore module, which the package registries do not serve.
@{
    RootModule        = 'Microsoft.PowerShell.SecretStore.psm1'
    ModuleVersion     = '1.0.0'
    GUID              = '0c9e7a52-3b1d-4f88-b6a2-5d4e1f2a7c93'
    FunctionsToExport = @('Set-SecretStoreConfiguration', 'Unlock-SecretStore')
}
