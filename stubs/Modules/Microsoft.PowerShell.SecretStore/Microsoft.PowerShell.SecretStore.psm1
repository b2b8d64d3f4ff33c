# Stand-in for the SecretStore module, which the package registries do not serve: only the commands
# that the built-in SecretStore vault calls. The configured password is kept as a SHA-256 hash beside
# the SecretManagement stand-in's files, and unlocking checks it.

function Get-ConfigurationPath {
    $folder = $env:SECRETMANAGEMENT_PATH
    if (-not $folder) { $folder = Join-Path ([Environment]::GetFolderPath('LocalApplicationData')) 'SecretManagement' }
    $null = New-Item -ItemType Directory -Path $folder -Force
    Join-Path $folder 'SecretStore.configuration.json'
}

function Get-PasswordHash([securestring] $Password) {
    $plain = [pscredential]::new('x', $Password).GetNetworkCredential().Password
    [Convert]::ToHexString([Security.Cryptography.SHA256]::HashData([Text.Encoding]::UTF8.GetBytes($plain)))
}

function Set-SecretStoreConfiguration {
    [CmdletBinding(SupportsShouldProcess)]
    param([string] $Authentication = 'Password', [string] $Interaction = 'Prompt', [securestring] $Password)
    if ($Authentication -eq 'Password' -and -not $Password) { throw 'A password is needed for password authentication.' }
    $configuration = @{ Authentication = $Authentication; Interaction = $Interaction }
    if ($Password) { $configuration.PasswordHash = Get-PasswordHash $Password }
    if ($PSCmdlet.ShouldProcess('SecretStore', 'Set configuration')) {
        $configuration | ConvertTo-Json | Set-Content -Path (Get-ConfigurationPath)
    }
}

function Unlock-SecretStore {
    param([Parameter(Mandatory)] [securestring] $Password)
    $path = Get-ConfigurationPath
    if (-not (Test-Path $path)) { throw 'The SecretStore is not configured.' }
    $configuration = Get-Content $path -Raw | ConvertFrom-Json
    if ($configuration.Authentication -eq 'Password' -and $configuration.PasswordHash -ne (Get-PasswordHash $Password)) {
        throw 'The password is not valid for the SecretStore.'
    }
}
