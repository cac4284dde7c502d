using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using ScopeStandIn;
using Xunit;
using Zalrotor.Scope.ISDBClient;
using Zalrotor.Scope.UI.Constants;

namespace DPOPower.Tests
{
    /// <summary>
    /// The jobs around the measurements as the control window and its dialogs drive them through the
    /// manager: sources, deskew, auto-zero, degauss, source autoset and save/recall of the setup.
    /// </summary>
    [Collection("Scope")]
    public class SetupTests
    {
        /// <summary>
        /// Makes the selection first, then hands back the singleton manager, so every test acts on
        /// the same manager instance.
        /// </summary>
        private static PowerMeasurementManager Start(string measurement, SourceName source)
        {
            Measure.Select(measurement, source);
            return PowerMeasurementManager.Instance;
        }

        /// <summary>Runs a pre-requisite and returns the codes of the messages it gave.</summary>
        private static List<int> RunPreRequisite(PowerMeasurementManager manager, PreRequisiteType type,
            ErrorDialogResult answer = ErrorDialogResult.OK)
        {
            // Codes are kept in the order the dialogs are raised. The self-deskew and auto-zero
            // tests compare the whole sequence, not just membership.
            List<int> codes = new List<int>();
            // Each dialog gets the same answer. The default is OK; the autoset test passes Cancel
            // to answer No at the autoset question.
            ErrorResponseEventHandler handler = (s, e) => { codes.Add(e.ErrorData.ErrorCode); return answer; };
            // Subscribing before ProcessMeasurements means messages raised as soon as the job
            // starts are also caught.
            manager.ErrorResponseStateUpdated += handler;
            manager.ProcessMeasurements(type);
            // The test fails, rather than hanging, if the worker is not done within 120 000 ms.
            Assert.True(manager.Worker.Wait(120000));
            // Unhooking keeps later runs on the shared manager from writing into this list.
            manager.ErrorResponseStateUpdated -= handler;
            return codes;
        }

        [Fact]
        public void RealTimeDeskewWritesTheSkewOfCh2()
        {
            // 1 ns per sample; both start low, CH2 is CH1 delayed by 5 samples: a 5 ns skew. The static panel
            // holds the reverse pair (Ch2 to Ch1): real-time deskew measures its own channels, +5 ns on CH2.
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "V", i => Scene.Square(0, 10, 200)(i + 100)),
                Scene.Source("CH2", "V", i => i < 5 ? 0 : Scene.Square(0, 10, 200)(i + 95)));
            PowerMeasurementManager manager = Start("Period", SourceName.Ch1);
            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            global.DeskewSelected = "Deskew Real Time";
            // The chained assignments give the static panel Ch2 to Ch1 and the real-time panel Ch1
            // to Ch2. A +5 ns result on CH2 therefore shows that the real-time pair was used.
            global.DeskewStaticConfig.FromSource = global.ObjDeskewRealTime.ToSource = "Ch2";
            global.DeskewStaticConfig.ToSource = global.ObjDeskewRealTime.FromSource = "Ch1";
            global.ObjDeskewRealTime.SourceType = "External";
            global.ObjDeskewRealTime.Edge = 1;

            List<int> codes = RunPreRequisite(manager, PreRequisiteType.Deskew);

            // Channel index 1 is CH2. A precision of 12 decimal places means the skew must match
            // 5e-9 s to about a picosecond.
            Assert.Equal(5e-9, ScopeDevice.Instance.GetNumber("tposMgr.UIchannelDeskew", 1), 12);
            // 1791 is the code reported when the deskew succeeds.
            Assert.Contains(1791, codes);
        }

        /// <summary>Cancel, the confirmer's No, at "Do you want to Autoset?" (1797) deskews without an autoset.</summary>
        [Fact]
        public void CancelAtTheAutosetQuestionSkipsTheAutoset()
        {
            // The two channels are identical, so the skew is not the point here; only the missing
            // autoset is checked.
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "V", Scene.Square(0, 10, 200)), Scene.Source("CH2", "V", Scene.Square(0, 10, 200)));
            PowerMeasurementManager manager = Start("Period", SourceName.Ch1);
            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            global.DeskewSelected = "Deskew Real Time";
            global.ObjDeskewRealTime.SourceType = "External";
            // Trace output is captured in memory so the test can check that no autoset was traced
            // during the job.
            StringWriter trace = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);

            Assert.Contains(1797, RunPreRequisite(manager, PreRequisiteType.Deskew, ErrorDialogResult.Cancel));
            // Trace.Listeners is process-wide, so the listener is removed before reading the text.
            // Otherwise later traces would keep landing in this writer.
            Trace.Listeners.Remove(listener);
            Assert.DoesNotContain("AUTOSET", trace.ToString());
        }

        [Fact]
        public void StaticDeskewWritesTheDelayOfTheDetectedProbe()
        {
            // Probe_Delays.xml gives TCP305 5 ns; CH1's probe is not listed ("Other": no delay): 5 ns on CH2.
            Installer.InstallDataFiles();
            // CH2 carries amps and gets the TCP305 probe below, so it is the channel whose probe
            // delay is looked up.
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "V", Scene.Square(0, 10, 200)), Scene.Source("CH2", "A", Scene.Square(0, 2, 200)));
            ScopeDevice.Instance.SetParameter("signalPathMgr.probeType", 1, "TCP305");
            PowerMeasurementManager manager = Start("Period", SourceName.Ch1);
            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            global.DeskewSelected = "Deskew Static";
            // This reads the detected probes into the static panel. The assert after it proves the
            // delay for TCP305 was found before the deskew runs.
            global.DeskewStaticConfig.RestoreToCurrentValues();
            Assert.Equal("5ns", global.DeskewStaticConfig.ToProbeValue);

            Assert.Contains(1791, RunPreRequisite(manager, PreRequisiteType.Deskew));
            // CH2's delay minus CH1's: 5 ns − 0 ns = +5 ns, written on channel index 1.
            Assert.Equal(5e-9, ScopeDevice.Instance.GetNumber("tposMgr.UIchannelDeskew", 1), 12);
        }

        [Fact]
        public void StaticDeskewWritesANegativeSkewWhenTheReferenceProbeHasTheDelay()
        {
            // TCP305 (5 ns) on CH1, the reference; CH2's probe has no delay: CH2 is 5 ns early, -5 ns on CH2.
            Installer.InstallDataFiles();
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "A", Scene.Square(0, 2, 200)), Scene.Source("CH2", "V", Scene.Square(0, 10, 200)));
            // Channel index 0 is CH1, the reference, which gets the probe with the delay this
            // time.
            ScopeDevice.Instance.SetParameter("signalPathMgr.probeType", 0, "TCP305");
            PowerMeasurementManager manager = Start("Period", SourceName.Ch2);
            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            global.DeskewSelected = "Deskew Static";
            // The pair is set explicitly rather than relying on whatever pair the shared
            // configuration still holds from an earlier test.
            global.DeskewStaticConfig.FromSource = "Ch1";
            global.DeskewStaticConfig.ToSource = "Ch2";
            global.DeskewStaticConfig.RestoreToCurrentValues();
            Assert.Equal("5ns", global.DeskewStaticConfig.FromProbeValue);

            Assert.Contains(1791, RunPreRequisite(manager, PreRequisiteType.Deskew));
            // CH2's delay minus CH1's: 0 − 5 ns = −5 ns, so CH2 is moved earlier relative to the
            // reference.
            Assert.Equal(-5e-9, ScopeDevice.Instance.GetNumber("tposMgr.UIchannelDeskew", 1), 12);
        }

        [Fact]
        public void DeskewOfAChannelAgainstItselfWarnsWith1772AndGoesOn()
        {
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "V", Scene.Square(0, 10, 200)));
            PowerMeasurementManager manager = Start("Period", SourceName.Ch1);
            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            global.DeskewSelected = "Deskew Real Time";
            // Both panels name Ch1 on both sides, so whichever deskew mode is used, it compares
            // the channel with itself.
            global.DeskewStaticConfig.FromSource = global.ObjDeskewRealTime.FromSource = "Ch1";
            global.DeskewStaticConfig.ToSource = global.ObjDeskewRealTime.ToSource = "Ch1";

            // After the autoset question (1797), 1772 is a warning: the deskew still runs (no skew) and reports success.
            Assert.Equal(new[] { 1797, 1772, 1791 }, RunPreRequisite(manager, PreRequisiteType.Deskew).ToArray());
        }

        [Fact]
        public void AutoZeroSetsTheMeasuredDcOffsetOnTheChannel()
        {
            // CH3 holds 0.25 V +- 10 mV with the probe off the DUT.
            Scene.Load(1000, 1e-9, Scene.Source("CH3", "V", i => 0.25 + (i % 2 == 0 ? 0.01 : -0.01)));
            // CH3 is channel index 2, where the offset is checked afterwards.
            PowerMeasurementManager manager = Start("Period", SourceName.Ch3);

            List<int> codes = RunPreRequisite(manager, PreRequisiteType.AutoZero);

            // The auto-zero gives exactly these three codes in this order.
            Assert.Equal(new[] { 1010, 1842, 1841 }, codes.ToArray());
            // 500 samples at 0.26 V and 500 at 0.24 V average to 0.25 V, so the measured offset
            // matches to 1e-9.
            Assert.Equal(0.25, ScopeDevice.Instance.GetNumber("signalPathMgr.UIoffset", 2), 9);
        }

        [Fact]
        public void DegaussDegaussesOnlyCurrentProbes()
        {
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "V", Scene.Square(0, 10, 200)));
            PowerMeasurementManager manager = Start("Period", SourceName.Ch1);
            // No current probe: the code's own message 1802.
            Assert.Contains(1802, RunPreRequisite(manager, PreRequisiteType.DeGauss));

            // With a current probe now on CH1 and marked as needing a degauss, the same job runs
            // the degauss instead of giving 1802.
            ScopeDevice.Instance.SetParameter("signalPathMgr.probeType", 0, "TCP0030A");
            ScopeDevice.Instance.SetParameter("signalPathMgr.probeDegaussStatus", 0, "DEGAUSSneeded");
            List<int> codes = RunPreRequisite(manager, PreRequisiteType.DeGauss);

            Assert.Contains(1025, codes);
            Assert.Equal("DEGAUSSOK", ScopeDevice.Instance.GetParameter("signalPathMgr.probeDegaussStatus", 0));
        }

        /// <summary>
        /// Of two current probes, CH1's reports Failed after its degauss and CH2's degausses: the retry message 1021
        /// names CH1.
        /// </summary>
        [Fact]
        public void AFailedDegaussGivesTheRetryMessageForItsChannel()
        {
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "A", Scene.Square(0, 2, 200)), Scene.Source("CH2", "A", Scene.Square(0, 2, 200)));
            // A Skew takes two sources. Setting the second one to Ch2 brings both current probes
            // into the degauss.
            PowerMeasurementManager manager = Start("Skew", SourceName.Ch1);
            ((BaseBeltaraMeasurement)manager.GetMeasurement()).SetSource(1, SourceName.Ch2);
            for (int i = 0; i < 2; i++)
            {
                ScopeDevice.Instance.SetParameter("signalPathMgr.probeType", i, "TCP0030A");
                ScopeDevice.Instance.SetParameter("signalPathMgr.probeDegaussStatus", i, "DEGAUSSneeded");
            }
            // This fires on each write of the degauss parameter. Only a write for channel index 0
            // overrides the status with DEGAUSSFailed, so CH2's degauss is left to succeed.
            ISDBParameterNotify failCh1 = d =>
            {
                if (d.ParameterIndex == 0) ScopeDevice.Instance.SetParameter("signalPathMgr.probeDegaussStatus", 0, "DEGAUSSFailed");
            };
            List<string> messages = new List<string>();
            ErrorResponseEventHandler handler = (s, e) => { messages.Add(e.ErrorData.ErrorCode + " " + e.ErrorData.Message); return ErrorDialogResult.OK; };
            ScopeDevice.Instance.AddNotification("signalPathMgr.probeDegauss", failCh1);
            manager.ErrorResponseStateUpdated += handler;
            // The try/finally ensures the handler and the notification come off the shared manager
            // and device even when the wait assertion fails.
            try
            {
                manager.ProcessMeasurements(PreRequisiteType.DeGauss);
                Assert.True(manager.Worker.Wait(120000));
            }
            finally
            {
                manager.ErrorResponseStateUpdated -= handler;
                ScopeDevice.Instance.RemoveNotification("signalPathMgr.probeDegauss", failCh1);
            }

            // CH2 still reaches DEGAUSSOK, so the failure on CH1 did not stop the other channel.
            Assert.Equal("DEGAUSSOK", ScopeDevice.Instance.GetParameter("signalPathMgr.probeDegaussStatus", 1));
            // Each entry is the code, a space, then the message text, so this matches code 1021
            // with a message that names CH1.
            Assert.Contains("1021 CH1. Check the probe and degauss again", messages);
        }

        [Fact]
        public void VerticalAutosetScalesTheSourceAndUndoRestoresIt()
        {
            // 0..12 V: the scene sets 1.5 V/div; the default hint of 4 to 8 divisions asks for 6: 2 V/div.
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "V", Scene.Square(0, 12, 200)));
            PowerMeasurementManager manager = Start("Period", SourceName.Ch1);

            // Unlike RunPreRequisite, the gain is read straight after this call, with no wait on
            // the worker.
            manager.ProcessMeasurements(PreRequisiteType.VertAutoSet);
            // 12 V over the 6 divisions asked for gives 2 V/div.
            Assert.Equal(2.0, ScopeDevice.Instance.GetNumber("signalPathMgr.UIgain", 0), 9);
            manager.ProcessMeasurements(PreRequisiteType.UndoAutoSet);
            // Undo puts back the 1.5 V/div the scene set: 12 V over 8 divisions.
            Assert.Equal(1.5, ScopeDevice.Instance.GetNumber("signalPathMgr.UIgain", 0), 9);
        }

        [Fact]
        public void RecallRestoresMeasurementsSourcesAndNames()
        {
            Scene.Load(1000, 1e-9, Scene.Source("CH1", "V", Scene.Square(0, 10, 200)));
            // The source is Ch2 even though only CH1 is loaded, so a recall that fell back to a
            // default CH1 source would show in the assert below.
            PowerMeasurementManager manager = Start("Period", SourceName.Ch2);
            manager.AddMeasurementToActiveList("Skew");
            // The newly added Skew is the measurement renamed here, as the assert on index 1
            // shows. A return of 0 means the name was accepted.
            Assert.Equal(0, manager.UpdateMeasurementDisplayName("Skew A"));
            manager.GetMeasurement(0).MeasConfigurationData.OfType<ModulationAnalysisEdgeConfig>().Single().EdgeType = "Fall";
            XmlDocument setup = new XmlDocument();
            // SetProperties writes the whole setup into the empty document. That document is later
            // handed back unchanged to LoadProperties.
            manager.SetProperties(setup);

            // Loading defaults must empty the active list, so anything present after the recall
            // came from the saved document.
            manager.SetDefaultProperties(new XmlDocument());
            Assert.Empty(manager.ActiveMeasurements);
            manager.LoadProperties(setup);

            Assert.Equal(2, manager.ActiveMeasurements.Count);
            Assert.Equal(SourceName.Ch2, manager.GetMeasurement(0).SelectedSources[0].SourceName);
            Assert.Equal("Skew A", manager.GetMeasurement(1).MeasurementDisplayName);
            Assert.Equal("Fall", manager.GetMeasurement(0).MeasConfigurationData.OfType<ModulationAnalysisEdgeConfig>().Single().EdgeType);
        }

        [Fact]
        public void RecallRestoresTheLineFrequencyTypes()
        {
            // No scene is loaded, because save and recall work only on configuration, not on
            // waveforms.
            PowerMeasurementManager manager = Start("Current Harmonics", SourceName.Ch1);
            manager.AddMeasurementToActiveList("Voltage Harmonics");
            manager.GetMeasurement(0).MeasConfigurationData[0].SetProperty("FreqType", "Custom");
            manager.GetMeasurement(1).MeasConfigurationData[0].SetProperty("FreqType", "Custom");
            XmlDocument setup = new XmlDocument();
            manager.SetProperties(setup);

            manager.SetDefaultProperties(new XmlDocument());
            manager.LoadProperties(setup);

            // The two harmonics measurements keep the line frequency in different configuration
            // classes. The check finds each by its own class.
            Assert.Equal("Custom", manager.GetMeasurement(0).MeasConfigurationData.OfType<StandardConfig>().Single().FreqType);
            Assert.Equal("Custom", manager.GetMeasurement(1).MeasConfigurationData.OfType<LineFrequencyConfig>().Single().FreqType);
        }

        [Fact]
        public void ApplyLikeSourcesAndRenameRules()
        {
            PowerMeasurementManager manager = Start("Period", SourceName.Ch1);
            manager.AddMeasurementToActiveList("Skew");
            // The voltage source is set to Ch3 before Skew at index 1 is made the selected
            // measurement.
            manager.UpdateSourceConfig("V", "Ch3");
            manager.SelectedMeasurementIndex = 1;
            // With Skew selected, applying like sources copies its sources onto the other
            // measurement, so the Period at index 0 ends up on Ch3.
            Assert.True(manager.ApplyLikeSources());
            Assert.Equal(SourceName.Ch3, manager.GetMeasurement(0).SelectedSources[0].SourceName);

            // A display name already in use is refused with the framework's 516.
            Assert.Equal(516, manager.UpdateMeasurementDisplayName("Period"));
        }

        [Fact]
        public void RecallRestoresDvDtRefLevelsAndKeepsTheStaticDeskewProbeList()
        {
            PowerMeasurementManager manager = Start("dv/dt", SourceName.Ch1);
            OptionConfigWithRefHighAndLow levels = manager.GetMeasurement().MeasConfigurationData.OfType<OptionConfigWithRefHighAndLow>().Single();
            levels.RefHighPercentageValue = 80;
            levels.RefLowAbsoluteValue = 2;
            DeskewStaticConfig deskew = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig;
            // The probe list is captured before the save so it can be compared after the
            // defaults-and-recall sequence.
            string[] probes = deskew.ProbeList;
            XmlDocument setup = new XmlDocument();
            manager.SetProperties(setup);

            manager.SetDefaultProperties(new XmlDocument());
            manager.LoadProperties(setup);

            // The configuration object is fetched again, because the recall may have replaced the
            // one read before the save.
            levels = manager.GetMeasurement().MeasConfigurationData.OfType<OptionConfigWithRefHighAndLow>().Single();
            Assert.Equal(80, levels.RefHighPercentageValue);
            Assert.Equal(2, levels.RefLowAbsoluteValue);
            // ProbeList is not in the setup: the recall keeps it (it came back null).
            Assert.Equal(probes, deskew.ProbeList);
        }
    }
}
