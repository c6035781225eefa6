/*
 * Defines a cmdlet that builds a System.Windows.Application by running an embedded PowerShell
 * script in a nested pipeline. BeginProcessing creates that pipeline once, and each ProcessRecord
 * call reuses it: it clears the old commands, adds the script, passes every bound parameter to it
 * and writes out whatever it returns. EndProcessing disposes the pipeline. The pipeline is the
 * state these three phases share, so they rely on the cmdlet running them in that order.
 */
namespace AutoGenerateCmdlets1277433678
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;

    [OutputType(typeof(System.Windows.Application))]
    [Cmdlet("New","Application")]
    public class NewApplicationCommand : PSCmdlet 
    {
        /// <summary>
        /// Created in BeginProcessing, reused by every ProcessRecord call and disposed in
        /// EndProcessing.
        /// </summary>
        private Pipeline _pipeline;
        
        [Parameter(Position=0)]
        public PSObject MainWindow { get; set ;}
        [Parameter(Position=1)]
        public System.Windows.ShutdownMode ShutdownMode { get; set ;}
        [Parameter(Position=2)]
        public PSObject Resources { get; set ;}
        [Parameter(Position=3)]
        public PSObject StartupUri { get; set ;}
        [Parameter(Position=4)]
        public ScriptBlock[] On_Startup { get; set ;}
        [Parameter(Position=5)]
        public ScriptBlock[] On_Exit { get; set ;}
        [Parameter(Position=6)]
        public ScriptBlock[] On_Activated { get; set ;}
        [Parameter(Position=7)]
        public ScriptBlock[] On_Deactivated { get; set ;}
        [Parameter(Position=8)]
        public ScriptBlock[] On_SessionEnding { get; set ;}
        [Parameter(Position=9)]
        public ScriptBlock[] On_DispatcherUnhandledException { get; set ;}
        [Parameter(Position=10)]
        public ScriptBlock[] On_Navigating { get; set ;}
        [Parameter(Position=11)]
        public ScriptBlock[] On_Navigated { get; set ;}
        [Parameter(Position=12)]
        public ScriptBlock[] On_NavigationProgress { get; set ;}
        [Parameter(Position=13)]
        public ScriptBlock[] On_NavigationFailed { get; set ;}
        [Parameter(Position=14)]
        public ScriptBlock[] On_LoadCompleted { get; set ;}
        [Parameter(Position=15)]
        public ScriptBlock[] On_NavigationStopped { get; set ;}
        [Parameter(Position=16)]
        public ScriptBlock[] On_FragmentNavigation { get; set ;}
        [Parameter(Position=17)]
        public SwitchParameter OutputXaml { get; set ;}

        protected override void BeginProcessing()
        {
              // A nested pipeline runs inside the runspace that is already executing this cmdlet,
              // so the script shares the caller's session state.
              _pipeline = Runspace.DefaultRunspace.CreateNestedPipeline();
        }
             
        protected override void ProcessRecord()
        {
            // Removes the script added for the previous record, so Commands[0] below always refers
            // to the one added next.
            _pipeline.Commands.Clear();
            
            // Decide if the pipeline should be run in a constrained language mode
            // This allows the module to use full language features (trusted), but
            // call it from a FullLanguage or ConstrainedLanguage session
            
            PSLanguageMode existingLanguageMode = SessionState.LanguageMode;
            if (existingLanguageMode != PSLanguageMode.FullLanguage) 
            {
                SessionState.LanguageMode = PSLanguageMode.FullLanguage;
            }
            
            try
            {
            // The second argument runs the script in a local scope. The script applies
            // $psBoundParameters to the new object, or returns Out-Xaml output when OutputXaml is
            // set. The comma in (,$Object) wraps the object in a one-element array, so the object
            // itself is emitted rather than enumerated.
            _pipeline.Commands.AddScript(@"

param($BoundParameters,$MainWindow,$ShutdownMode,$Resources,$StartupUri,$On_Startup,$On_Exit,$On_Activated,$On_Deactivated,$On_SessionEnding,$On_DispatcherUnhandledException,$On_Navigating,$On_Navigated,$On_NavigationProgress,$On_NavigationFailed,$On_LoadCompleted,$On_NavigationStopped,$On_FragmentNavigation,$OutputXaml)

        try {
        $Object = New-Object System.Windows.Application
        } catch {
            throw $_
            return
        } 

        Set-Property -property $psBoundParameters -inputObject $Object

        if ($outputXaml) {                            
            return $object | Out-Xaml -Flash 
        }

        Write-Output (,$Object)
", true);

            // Only parameters the caller actually supplied are forwarded, and each key matches a
            // script parameter name; the rest stay $null inside the script.
            foreach (KeyValuePair<string, Object> keyValuePair in MyInvocation.BoundParameters) {
               _pipeline.Commands[0].Parameters.Add(keyValuePair.Key, keyValuePair.Value);
            }  
            
            
            try  {
                // Passing true writes each object the pipeline returns as a separate output item.
                WriteObject(_pipeline.Invoke() , true);
            } catch (Exception ex) {
            ErrorRecord _ErrorRecord;
            // A stop caused by the error preference already carries an ErrorRecord, which is
            // reused so its details are kept; any other exception is wrapped in a new record.
            if (ex is ActionPreferenceStopException) {
               _ErrorRecord = ((ActionPreferenceStopException) ex).ErrorRecord;
            } else {
               _ErrorRecord = new ErrorRecord(ex, "EmbeddedProcessRecordError", ErrorCategory.NotSpecified, null);
            }
            if (_ErrorRecord != null) {
                // The error is written as non-terminating, so later input records are still
                // processed.
                WriteError(_ErrorRecord);
            }
            
            }
            }
            finally
            {
                // Runs even when the script throws, so the session gets back its original language
                // mode.
                if (existingLanguageMode != PSLanguageMode.FullLanguage) 
                {
                    SessionState.LanguageMode = existingLanguageMode;
                }
            }
        
        }

        protected override void EndProcessing()
        {
            _pipeline.Dispose();
        }
    }
}
