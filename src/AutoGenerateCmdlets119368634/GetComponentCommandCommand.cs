/*
 * Returns the WPF routed commands stored as static properties of
 * System.Windows.Input.ComponentCommands, one for each switch the caller passes. BeginProcessing
 * opens a nested pipeline on the default runspace, ProcessRecord loads an embedded script into it,
 * forwards the bound switches and writes what the script returns, and EndProcessing disposes the
 * pipeline, so the three must run in that order. The session language mode is raised to
 * FullLanguage while the script runs and then put back. Failures become non-terminating errors.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Principal;

using System.Windows;
using System.Windows.Controls;

namespace AutoGenerateCmdlets119368634
{
    [System.Management.Automation.CmdletAttribute("Get", "ComponentCommand")]
    [System.Management.Automation.OutputTypeAttribute(typeof(System.Windows.Input.ComponentCommands))]
    public class GetComponentCommandCommand : System.Management.Automation.PSCmdlet
    {
        
        /// <summary>
        /// Null until BeginProcessing runs; ProcessRecord refills and invokes it, and EndProcessing
        /// disposes it.
        /// </summary>
        protected Pipeline pipeline;

        /// <summary>
        /// Each switch name must match both a parameter in the embedded script's param block and a
        /// static property of ComponentCommands, because the script uses only the name of a bound
        /// switch to pick the property.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(Position=0)]
        public SwitchParameter ExtendSelectionDown { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=1)]
        public SwitchParameter ExtendSelectionLeft { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=2)]
        public SwitchParameter ExtendSelectionRight { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=3)]
        public SwitchParameter ExtendSelectionUp { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=4)]
        public SwitchParameter MoveDown { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=5)]
        public SwitchParameter MoveFocusBack { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=6)]
        public SwitchParameter MoveFocusDown { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=7)]
        public SwitchParameter MoveFocusForward { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=8)]
        public SwitchParameter MoveFocusPageDown { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=9)]
        public SwitchParameter MoveFocusPageUp { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=10)]
        public SwitchParameter MoveFocusUp { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=11)]
        public SwitchParameter MoveLeft { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=12)]
        public SwitchParameter MoveRight { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=13)]
        public SwitchParameter MoveToEnd { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=14)]
        public SwitchParameter MoveToHome { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=15)]
        public SwitchParameter MoveToPageDown { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=16)]
        public SwitchParameter MoveToPageUp { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=17)]
        public SwitchParameter MoveUp { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=18)]
        public SwitchParameter ScrollByLine { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=19)]
        public SwitchParameter ScrollPageDown { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=20)]
        public SwitchParameter ScrollPageLeft { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=21)]
        public SwitchParameter ScrollPageRight { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=22)]
        public SwitchParameter ScrollPageUp { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=23)]
        public SwitchParameter SelectToEnd { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=24)]
        public SwitchParameter SelectToHome { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=25)]
        public SwitchParameter SelectToPageDown { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=26)]
        public SwitchParameter SelectToPageUp { get; set; }

        protected override void BeginProcessing() {
            // A nested pipeline runs on the same runspace inside the command that is already
            // executing, which lets the script run while this cmdlet is still part of the caller's
            // pipeline.
            this.pipeline = Runspace.DefaultRunspace.CreateNestedPipeline();
        }

        protected override void ProcessRecord() {
            // Clearing leaves the script added below as Commands[0], which the parameter loop
            // depends on.
            this.pipeline.Commands.Clear();

            // Kept so the finally block can return the session to the caller's mode.
            PSLanguageMode existingmode = this.SessionState.LanguageMode;

            if (existingmode != PSLanguageMode.FullLanguage) {
                this.SessionState.LanguageMode = PSLanguageMode.FullLanguage;
            }

            
        // The script resolves the type by name and returns with no output if it cannot be
        // resolved. For each name in its own bound parameters it reads the static property with
        // that name, so -MoveDown -MoveUp yields ComponentCommands.MoveDown and
        // ComponentCommands.MoveUp, and with no switches it outputs nothing. The true argument
        // gives it a local scope, so $Type and $k do not reach the caller's scope.
        this.pipeline.Commands.AddScript("\r\n\r\nparam($BoundParameters,$ExtendSelectionDown,$ExtendSelectionLeft,$ExtendSelectionRight,$ExtendSelectionUp,$MoveDown,$MoveFocusBack,$MoveFocusDown,$MoveFocusForward,$MoveFocusPageDown,$MoveFocusPageUp,$MoveFocusUp,$MoveLeft,$MoveRight,$MoveToEnd,$MoveToHome,$MoveToPageDown,$MoveToPageUp,$MoveUp,$ScrollByLine,$ScrollPageDown,$ScrollPageLeft,$ScrollPageRight,$ScrollPageUp,$SelectToEnd,$SelectToHome,$SelectToPageDown,$SelectToPageUp)\r\n\r\n        $Type = 'System.Windows.Input.ComponentCommands' -as [Type]\r\n        if (-not $Type) { return }             \r\n        \r\n\r\n        \r\n        foreach ($k in $psBoundParameters.Keys) {\r\n            if (-not $k) {                 \r\n                continue \r\n            }\r\n            $type::$k\r\n        }\r\n", true);

             foreach (KeyValuePair<string, object> keypair in MyInvocation.BoundParameters) {
                 // Only parameters the caller actually bound are forwarded, by name, so the
                 // script's $psBoundParameters holds exactly those names.
                 this.pipeline.Commands[0].Parameters.Add(keypair.Key, keypair.Value);
             }
            try {
                // Invoke runs the script synchronously and returns its whole output collection;
                // the true flag writes each item on its own instead of writing one collection
                // object.
                WriteObject(this.pipeline.Invoke(), true);
            } catch(Exception e) {
                ActionPreferenceStopException aPSE =  e as ActionPreferenceStopException;
                // A stop-preference exception already carries the record of the error that stopped
                // the script, so that record is reused; any other exception is wrapped in a new
                // record with category NotSpecified.
                ErrorRecord myerror = aPSE == null ? new ErrorRecord(e, "EmbeddedProcessRecordError", ErrorCategory.NotSpecified, null) : aPSE.ErrorRecord;
                
                if (myerror != null) { WriteError(myerror); }
            } finally {
                // WriteError itself throws under a stop preference or a stopped pipeline, so the
                // restore runs here, after both success and failure.
                if (existingmode != PSLanguageMode.FullLanguage) {
                    this.SessionState.LanguageMode = existingmode;
                }
            }
            
        }

        protected override void EndProcessing() {
            // Releases the nested pipeline after all records have been processed.
            this.pipeline.Dispose();
        }
    }
}
