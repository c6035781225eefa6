/*
 * Tests Set-Property from the imported module by running scripts in a hosted PowerShell against a
 * script-defined Target object or a timer. Invoke puts the module import and the Target class in
 * front of each test's script. Each test then compares the base objects of the pipeline output,
 * and the error stream, with expected values.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace AutoGenerateCmdlets.Tests
{
    /// <summary>
    /// Runs Set-Property from the module's script part in a hosted PowerShell, on plain .NET
    /// objects, since the WPF objects of the cmdlets can't be made here.
    /// </summary>
    public class SetPropertyTests
    {
        /// <summary>
        /// KeyFrames and Resources start as empty collections, so a test can tell filling them
        /// apart from replacing them.
        /// </summary>
        private const string Target = @"
class Target {
    [bool] $AutoReverse
    [TimeSpan] $Duration
    [Uri] $StartupUri
    [decimal] $From
    [Collections.Generic.List[decimal]] $KeyFrames = [Collections.Generic.List[decimal]]::new()
    [Collections.Generic.Dictionary[string,object]] $Resources = [Collections.Generic.Dictionary[string,object]]::new()
}
$target = [Target]::new()
";

        /// <summary>
        /// Each call uses a new PowerShell instance loaded from the test output directory, and
        /// non-terminating errors come back through errors instead of being thrown.
        /// </summary>
        private static Collection<PSObject> Invoke(string script, out ErrorRecord[] errors)
        {
            using (PowerShell powerShell = PowerShell.Create())
            {
                string module = Path.Combine(AppContext.BaseDirectory, "AutoGenerateCmdlets.psm1");
                // Target is defined after the import and before the test's script, so every script
                // can use $target.
                powerShell.AddScript("Import-Module '" + module + "'\n" + Target + script);
                Collection<PSObject> output = powerShell.Invoke();
                errors = powerShell.Streams.Error.ToArray();
                return output;
            }
        }

        [Fact]
        public void BoundParametersOfTheEmbeddedScriptsAreConvertedAndUnknownOnesPassedOver()
        {
            // OutputXaml has no matching property on Target and must be passed over without an
            // error, while the strings wrapped in psobject must be converted to the property
            // types.
            Collection<PSObject> output = Invoke(@"
& {
    param($BoundParameters,$AutoReverse,$Duration,$StartupUri,$From,$OutputXaml)
    Set-Property -property $psBoundParameters -inputObject $target
} -AutoReverse:([switch]$true) -Duration ([psobject]'0:0:2') -StartupUri ([psobject]'Main.xaml') -From ([psobject]'1.5') -OutputXaml:([switch]$true)
$target.AutoReverse, $target.Duration, $target.StartupUri, $target.From
", out ErrorRecord[] errors);

            Assert.Empty(errors);
            // '0:0:2' must become two seconds, 'Main.xaml' a relative Uri, and '1.5' the decimal
            // 1.5m.
            Assert.Equal(new object[] { true, TimeSpan.FromSeconds(2), new Uri("Main.xaml", UriKind.Relative), 1.5m },
                output.Select(item => item.BaseObject));
        }

        [Fact]
        public void OnKeysAddEachScriptBlockAsAnEventHandlerAndAMissingEventIsAnError()
        {
            // Both script blocks for On_Disposed must run in order when the timer is disposed,
            // while On_Missing names no event and must give exactly one error that mentions
            // add_Missing.
            Collection<PSObject> output = Invoke(@"
$timer = New-Object System.Timers.Timer
$calls = [Collections.Generic.List[string]]::new()
Set-Property -Property @{ On_Disposed = [scriptblock[]]@({ $calls.Add('first') }, { $calls.Add('second') }) } -InputObject $timer
$timer.Dispose()
$calls
Set-Property -Property @{ On_Missing = [scriptblock[]]@({ }) } -InputObject $timer
", out ErrorRecord[] errors);

            Assert.Equal(new object[] { "first", "second" }, output.Select(item => item.BaseObject));
            Assert.Contains("add_Missing", Assert.Single(errors).ToString());
        }

        [Fact]
        public void HeldCollectionsAreFilledUnlessTheValueIsOfThePropertysOwnType()
        {
            // The array and hashtable are added into the existing collections, but a List[decimal]
            // value replaces the property, which ReferenceEquals confirms.
            Collection<PSObject> output = Invoke(@"
Set-Property -Property @{ KeyFrames = [psobject]@(1, 2); Resources = [psobject]@{ Accent = 'red' } } -InputObject $target
$target.KeyFrames -join ','
$target.Resources['Accent']
$frames = [Collections.Generic.List[decimal]]::new()
Set-Property -Property @{ KeyFrames = $frames } -InputObject $target
[object]::ReferenceEquals($target.KeyFrames, $frames)
", out ErrorRecord[] errors);

            Assert.Empty(errors);
            Assert.Equal(new object[] { "1,2", "red", true }, output.Select(item => item.BaseObject));
        }
    }
}
