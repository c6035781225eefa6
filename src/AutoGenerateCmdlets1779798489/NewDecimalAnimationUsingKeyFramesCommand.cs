/*
 * Builds a WPF DecimalAnimationUsingKeyFrames from PowerShell parameters by running an embedded
 * script in a nested pipeline rather than setting properties in C#. BeginProcessing opens the
 * nested pipeline once, each ProcessRecord refills it with the script and the caller's bound
 * parameters and invokes it, and EndProcessing disposes it. The script creates the object, applies
 * any DependencyProperty hashtable entries, hands the remaining bound parameters to Set-Property,
 * and returns either the object or its Out-Xaml output. The session language mode is raised to
 * FullLanguage for the call and put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;

namespace AutoGenerateCmdlets1779798489 {
[OutputType(typeof(System.Windows.Media.Animation.DecimalAnimationUsingKeyFrames))]
[Cmdlet("New", "DecimalAnimationUsingKeyFrames")]
public class NewDecimalAnimationUsingKeyFramesCommand : PSCmdlet {
        /// <summary>
        /// Created in BeginProcessing, reused for every input record and disposed in EndProcessing,
        /// so ProcessRecord depends on BeginProcessing having run first.
        /// </summary>
        private Pipeline pipeline ;


        /// <summary>
        /// Typed as PSObject so the script receives the value as passed and conversion happens on
        /// the script side; parameters the caller leaves out are never forwarded and stay $null in
        /// the script.
        /// </summary>
        [Parameter(Position=0)]
        public PSObject KeyFrames { get; set; } 

        [Parameter(Position=1)]
        public SwitchParameter IsAdditive { get; set; } 

        [Parameter(Position=2)]
        public SwitchParameter IsCumulative { get; set; } 

        [Parameter(Position=3)]
        public double AccelerationRatio { get; set; } 

        [Parameter(Position=4)]
        public SwitchParameter AutoReverse { get; set; } 

        [Parameter(Position=5)]
        public PSObject BeginTime { get; set; } 

        [Parameter(Position=6)]
        public double DecelerationRatio { get; set; } 

        [Parameter(Position=7)]
        public PSObject Duration { get; set; } 

        [Parameter(Position=8)]
        public System.Windows.Media.Animation.FillBehavior FillBehavior { get; set; } 

        [Parameter(Position=9)]
        public PSObject Name { get; set; } 

        [Parameter(Position=10)]
        public PSObject RepeatBehavior { get; set; } 

        [Parameter(Position=11)]
        public double SpeedRatio { get; set; } 

        /// <summary>
        /// Like every other bound parameter, these script block arrays are only forwarded to the
        /// script, where Set-Property receives them along with the rest.
        /// </summary>
        [Parameter(Position=12)]
        public ScriptBlock[] On_CurrentStateInvalidated { get; set; } 

        [Parameter(Position=13)]
        public ScriptBlock[] On_CurrentTimeInvalidated { get; set; } 

        [Parameter(Position=14)]
        public ScriptBlock[] On_CurrentGlobalSpeedInvalidated { get; set; } 

        [Parameter(Position=15)]
        public ScriptBlock[] On_Completed { get; set; } 

        [Parameter(Position=16)]
        public ScriptBlock[] On_RemoveRequested { get; set; } 

        [Parameter(Position=17)]
        public ScriptBlock[] On_Changed { get; set; } 

        [Parameter(Position=18)]
        public SwitchParameter OutputXaml { get; set; } 

        /// <summary>
        /// Keys may be DependencyProperty objects or bare names; a name such as Duration is looked
        /// up as the static DurationProperty field on the animation type, its value is converted
        /// with -as to that property's type, and names with no matching field are skipped without
        /// error.
        /// </summary>
        [Parameter(Position=19)]
        public System.Collections.Hashtable DependencyProperty { get; set; } 

        protected override void BeginProcessing() {
            // A nested pipeline runs inside the currently executing pipeline on the same thread,
            // which lets the script run in the session that invoked this cmdlet.
            pipeline = Runspace.DefaultRunspace.CreateNestedPipeline();
        }
           

        protected override void ProcessRecord() {
            // Clearing first leaves this record's script as Commands[0], which the parameter loop
            // below relies on.
            pipeline.Commands.Clear();
            // The original mode is kept so the finally block can restore it even when the script
            // throws.
            PSLanguageMode oldLanguageMode = SessionState.LanguageMode;
            if (oldLanguageMode != PSLanguageMode.FullLanguage) {
                SessionState.LanguageMode = PSLanguageMode.FullLanguage;
            }
 
            // The second argument runs the script in a local scope. DependencyProperty is removed
            // from $PsBoundParameters before Set-Property so the hashtable itself is not treated
            // as a property, and the unary comma in Write-Output keeps the object from being
            // enumerated.
            pipeline.Commands.AddScript(@"

param($BoundParameters,$KeyFrames,$IsAdditive,$IsCumulative,$AccelerationRatio,$AutoReverse,$BeginTime,$DecelerationRatio,$Duration,$FillBehavior,$Name,$RepeatBehavior,$SpeedRatio,$On_CurrentStateInvalidated,$On_CurrentTimeInvalidated,$On_CurrentGlobalSpeedInvalidated,$On_Completed,$On_RemoveRequested,$On_Changed,$OutputXaml,$DependencyProperty)

        try {
        $Object = New-Object System.Windows.Media.Animation.DecimalAnimationUsingKeyFrames
        } catch {
            throw $_
            return
        } 

        if ($PsBoundParameters.ContainsKey(""DependencyProperty"")) {
            $null = $PsBoundParameters.Remove(""DependencyProperty"")
            foreach ($dp in $dependencyProperty.GetEnumerator()) {
                if ($dp.Key -is [Windows.DependencyProperty]) {
                    $Null = $Object.SetValue($dp.Key, $dp.Value)
                } else {
                    $Prop = $Object.GetType()::""$($dp.Key)Property""
                    if ($Prop) {
                        $null = $Object.SetValue(
                            $Prop,
                            $dp.Value -as $Prop.PropertyType
                        ) 
                    }
                }
            }
        }

        Set-Property -property $psBoundParameters -inputObject $Object

        if ($outputXaml) {                            
            return $object | Out-Xaml -Flash 
        }

        Write-Output (,$Object)
", true);
          // Only parameters the caller actually bound are added, by name, so $PsBoundParameters
          // inside the script matches this cmdlet's bound set.
          foreach (var keyValue in this.MyInvocation.BoundParameters) {
                  pipeline.Commands[0].Parameters.Add(keyValue.Key, keyValue.Value);
          }
          try {
              // Passing true enumerates the returned collection, so each result is written as its
              // own output item.
              WriteObject(pipeline.Invoke(), true);
          } catch (Exception ex) {
              // A stop raised by an error action preference already carries an ErrorRecord and is
              // reported as is; any other exception is wrapped under the
              // EmbeddedProcessRecordError id. Either way it is written as a non-terminating
              // error, so later records are still processed.
              ErrorRecord error = ex is ActionPreferenceStopException ? ((ActionPreferenceStopException)ex).ErrorRecord : new ErrorRecord(ex, "EmbeddedProcessRecordError", ErrorCategory.NotSpecified, null);
              if (error != null) { WriteError(error); }
          } finally {
           // Runs on success and failure alike, so a raised language mode never outlasts this
           // record.
           if (oldLanguageMode != PSLanguageMode.FullLanguage) {
                SessionState.LanguageMode = oldLanguageMode;
            }
          }
        }
 

        protected override void EndProcessing() {
            // Releases the nested pipeline opened in BeginProcessing once all input records are
            // done.
            pipeline.Dispose();
        }


}
}
