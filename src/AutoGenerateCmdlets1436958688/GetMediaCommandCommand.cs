/*
 * Returns the WPF routed commands exposed as static properties of
 * System.Windows.Input.MediaCommands, one per switch supplied. A nested pipeline is created in
 * BeginProcessing, filled with an embedded script and the caller's bound switches in
 * ProcessRecord, and disposed in EndProcessing. Around the invocation the session is put in
 * FullLanguage mode and afterwards restored to its prior mode. Errors from the script are written
 * as non-terminating error records.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Principal;

using System.Windows;
using System.Windows.Controls;

namespace AutoGenerateCmdlets1436958688
{
    [System.Management.Automation.CmdletAttribute("Get", "MediaCommand")]
    [System.Management.Automation.OutputTypeAttribute(typeof(System.Windows.Input.MediaCommands))]
    public class GetMediaCommandCommand : System.Management.Automation.PSCmdlet
    {
        
        /// <summary>
        /// Shared between the three processing stages; it is only valid between BeginProcessing and
        /// EndProcessing.
        /// </summary>
        protected Pipeline pipeline;

        /// <summary>
        /// The switch names are used as property names on MediaCommands and must also appear in the
        /// script's param block; the switch value itself is never read, only the fact that it was
        /// bound.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(Position=0)]
        public SwitchParameter BoostBass { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=1)]
        public SwitchParameter ChannelDown { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=2)]
        public SwitchParameter ChannelUp { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=3)]
        public SwitchParameter DecreaseBass { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=4)]
        public SwitchParameter DecreaseMicrophoneVolume { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=5)]
        public SwitchParameter DecreaseTreble { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=6)]
        public SwitchParameter DecreaseVolume { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=7)]
        public SwitchParameter FastForward { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=8)]
        public SwitchParameter IncreaseBass { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=9)]
        public SwitchParameter IncreaseMicrophoneVolume { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=10)]
        public SwitchParameter IncreaseTreble { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=11)]
        public SwitchParameter IncreaseVolume { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=12)]
        public SwitchParameter MuteMicrophoneVolume { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=13)]
        public SwitchParameter MuteVolume { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=14)]
        public SwitchParameter NextTrack { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=15)]
        public SwitchParameter Pause { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=16)]
        public SwitchParameter Play { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=17)]
        public SwitchParameter PreviousTrack { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=18)]
        public SwitchParameter Record { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=19)]
        public SwitchParameter Rewind { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=20)]
        public SwitchParameter Select { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=21)]
        public SwitchParameter Stop { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=22)]
        public SwitchParameter ToggleMicrophoneOnOff { get; set; }
        [System.Management.Automation.ParameterAttribute(Position=23)]
        public SwitchParameter TogglePlayPause { get; set; }

        protected override void BeginProcessing() {
            // Built on the runspace of the current thread so the script can run nested inside the
            // cmdlet's own pipeline.
            this.pipeline = Runspace.DefaultRunspace.CreateNestedPipeline();
        }

        protected override void ProcessRecord() {
            // Without this the parameters added below would go to a script left from an earlier
            // call at Commands[0].
            this.pipeline.Commands.Clear();

            PSLanguageMode existingmode = this.SessionState.LanguageMode;

            // The switch happens only when the session is in a more restricted mode, and the
            // original value is restored after the invocation.
            if (existingmode != PSLanguageMode.FullLanguage) {
                this.SessionState.LanguageMode = PSLanguageMode.FullLanguage;
            }

            
        // If the type name cannot be resolved the script ends silently. Otherwise each bound
        // parameter name is looked up as a static property, so -Play -Pause produces the Play and
        // Pause commands of MediaCommands. Empty names are skipped, and useLocalScope keeps the
        // script's variables out of the calling scope.
        this.pipeline.Commands.AddScript("\r\n\r\nparam($BoundParameters,$BoostBass,$ChannelDown,$ChannelUp,$DecreaseBass,$DecreaseMicrophoneVolume,$DecreaseTreble,$DecreaseVolume,$FastForward,$IncreaseBass,$IncreaseMicrophoneVolume,$IncreaseTreble,$IncreaseVolume,$MuteMicrophoneVolume,$MuteVolume,$NextTrack,$Pause,$Play,$PreviousTrack,$Record,$Rewind,$Select,$Stop,$ToggleMicrophoneOnOff,$TogglePlayPause)\r\n\r\n        $Type = 'System.Windows.Input.MediaCommands' -as [Type]\r\n        if (-not $Type) { return }             \r\n        \r\n\r\n        \r\n        foreach ($k in $psBoundParameters.Keys) {\r\n            if (-not $k) {                 \r\n                continue \r\n            }\r\n            $type::$k\r\n        }\r\n", true);

             foreach (KeyValuePair<string, object> keypair in MyInvocation.BoundParameters) {
                 // Passing the caller's bound parameters by name makes them the script's bound
                 // parameters too.
                 this.pipeline.Commands[0].Parameters.Add(keypair.Key, keypair.Value);
             }
            try {
                // Writing with enumeration sends each returned command down the pipeline as its
                // own object.
                WriteObject(this.pipeline.Invoke(), true);
            } catch(Exception e) {
                ActionPreferenceStopException aPSE =  e as ActionPreferenceStopException;
                // The error record from a stop-preference exception is passed on unchanged; other
                // exceptions get the ErrorId EmbeddedProcessRecordError.
                ErrorRecord myerror = aPSE == null ? new ErrorRecord(e, "EmbeddedProcessRecordError", ErrorCategory.NotSpecified, null) : aPSE.ErrorRecord;
                
                if (myerror != null) { WriteError(myerror); }
            } finally {
                // Reached whether or not the invocation threw, and also when WriteError throws
                // under a stop preference or a stopped pipeline.
                if (existingmode != PSLanguageMode.FullLanguage) {
                    this.SessionState.LanguageMode = existingmode;
                }
            }
            
        }

        protected override void EndProcessing() {
            // Ends the nested pipeline's lifetime; ProcessRecord cannot use it after this.
            this.pipeline.Dispose();
        }
    }
}
