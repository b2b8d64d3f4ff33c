# Stand-in for the SecretManagement module, which the package registries do not serve.
@{
    RootModule        = 'Microsoft.PowerShell.SecretManagement.psm1'
    ModuleVersion     = '1.0.0'
    GUID              = '6f0b4a3e-8f5d-4c6e-9a51-2f7d3c1b9e40'
    FunctionsToExport = @('Register-SecretVault', 'Get-SecretVault', 'Get-SecretInfo', 'Get-Secret', 'Set-Secret')
}
