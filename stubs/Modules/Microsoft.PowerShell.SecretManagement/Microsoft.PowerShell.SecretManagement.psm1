# Stand-in for the SecretManagement module, which the package registries do not serve: only the
# commands and the type that the project calls. Each vault keeps its secrets in its own JSON file
# in the folder that $env:SECRETMANAGEMENT_PATH names, else in a folder of the user's local data.

if (-not ('Microsoft.PowerShell.SecretManagement.PowerShellInvoker' -as [type])) {
    Add-Type -TypeDefinition @'
namespace Microsoft.PowerShell.SecretManagement
{
    public static class PowerShellInvoker
    {
        public static System.Func<System.Management.Automation.Runspaces.Runspace> CreateRunspace { get; set; }
    }
}
'@
}

function Get-StorePath([string] $Name) {
    $folder = $env:SECRETMANAGEMENT_PATH
    if (-not $folder) { $folder = Join-Path ([Environment]::GetFolderPath('LocalApplicationData')) 'SecretManagement' }
    $null = New-Item -ItemType Directory -Path $folder -Force
    Join-Path $folder "$Name.json"
}

function Read-Store([string] $Name) {
    $table = @{}
    $path = Get-StorePath $Name
    if (Test-Path $path) {
        (Get-Content $path -Raw | ConvertFrom-Json).PSObject.Properties | ForEach-Object { $table[$_.Name] = $_.Value }
    }
    $table
}

function Write-Store([string] $Name, [hashtable] $Table) {
    $Table | ConvertTo-Json -Depth 5 | Set-Content -Path (Get-StorePath $Name)
}

function Assert-Vault([string] $Vault) {
    if (-not (Read-Store 'vaults').ContainsKey($Vault)) { throw "The vault '$Vault' is not registered." }
}

function Register-SecretVault {
    param(
        [Parameter(Mandatory)] [string] $Name,
        [Parameter(Mandatory)] [string] $ModuleName,
        [switch] $AllowClobber
    )
    $vaults = Read-Store 'vaults'
    if ($vaults.ContainsKey($Name) -and -not $AllowClobber) { throw "A vault named '$Name' is already registered." }
    $vaults[$Name] = @{ ModuleName = $ModuleName }
    Write-Store 'vaults' $vaults
}

function Get-SecretVault {
    (Read-Store 'vaults').GetEnumerator() | Sort-Object Name | ForEach-Object {
        [pscustomobject]@{ Name = $_.Name; ModuleName = $_.Value.ModuleName }
    }
}

function Get-SecretInfo {
    param([string] $Name = '*', [string] $Vault)
    $vaults = if ($Vault) { Assert-Vault $Vault; @($Vault) } else { (Read-Store 'vaults').Keys }
    foreach ($vaultName in $vaults) {
        (Read-Store "vault.$vaultName").GetEnumerator() | Where-Object Name -Like $Name | Sort-Object Name | ForEach-Object {
            [pscustomobject]@{ Name = $_.Name; Type = $_.Value.Type; VaultName = $vaultName }
        }
    }
}

function Get-Secret {
    param([Parameter(Mandatory)] [string] $Name, [Parameter(Mandatory)] [string] $Vault, [switch] $AsPlainText)
    Assert-Vault $Vault
    $secret = (Read-Store "vault.$Vault")[$Name]
    if (-not $secret) {
        Write-Error "The secret '$Name' was not found in the vault '$Vault'."
        return
    }
    if ($secret.Type -eq 'PSCredential') {
        return [pscredential]::new($secret.UserName, (ConvertTo-SecureString $secret.Password -AsPlainText -Force))
    }
    if ($AsPlainText) { $secret.Value } else { ConvertTo-SecureString $secret.Value -AsPlainText -Force }
}

function Set-Secret {
    param([Parameter(Mandatory)] [string] $Name, [Parameter(Mandatory)] [object] $Secret, [Parameter(Mandatory)] [string] $Vault)
    Assert-Vault $Vault
    $store = Read-Store "vault.$Vault"
    $Secret = if ($Secret -is [psobject]) { $Secret.psobject.BaseObject } else { $Secret }
    $store[$Name] = switch ($Secret) {
        { $_ -is [pscredential] } { @{ Type = 'PSCredential'; UserName = $_.UserName; Password = $_.GetNetworkCredential().Password } }
        { $_ -is [securestring] } { @{ Type = 'String'; Value = [pscredential]::new('x', $_).GetNetworkCredential().Password } }
        default { @{ Type = 'String'; Value = [string] $_ } }
    }
    Write-Store "vault.$Vault" $store
}
