@{
    RootModule = 'AutoGenerateCmdlets.dll'
    ModuleVersion = '1.0.0'
    GUID = '5d0f6a3e-8c2b-4f7e-9a61-2b7c4e1d9f30'
    Description = 'Cmdlets that make WPF applications, animations and commands'
    PowerShellVersion = '7.6'
    CompatiblePSEditions = @('Core')
    RequiredAssemblies = @('PresentationFramework')
    NestedModules = @('AutoGenerateCmdlets.psm1')
    CmdletsToExport = @(
        'Get-ComponentCommand',
        'Get-MediaCommand',
        'New-Application',
        'New-DecimalAnimation',
        'New-DecimalAnimationUsingKeyFrames'
    )
    FunctionsToExport = @('Set-Property', 'Out-Xaml')
    AliasesToExport = @()
    VariablesToExport = @()
}
