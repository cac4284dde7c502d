using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Support;
using ScopeStandIn;
using Xunit;

namespace DPOPower.Tests
{
    /// <summary>
    /// The sequencer and the selected measurement as the control window meets the manager: the clear
    /// before Single/Run, and the Results summary refreshed over the manager's selection.
    /// </summary>
    [Collection("Scope")]
    public class SequencerTests
    {
        [Fact]
        public void OnlyAFullClearIsReportedAsAClearOperation()
        {
            // The control window resets the sequencer (Stop back to Run) on ClearResultsOperation;
            // Run clears the summary first and must keep its Stop.
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 10, 100)));
            Measure.Select("Period");
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            // The handler is kept in a variable so the finally block can detach it from the
            // singleton manager that later tests reuse.
            int clears = 0;
            EventHandler<EventArgs> count = (s, e) => clears++;
            manager.ClearResultsOperation += count;
            try
            {
                // A summary-only clear must leave the count at zero, and a full Clear must raise
                // the event exactly once.
                manager.ClearMeasurementResults(ClearType.ClearSummary);
                Assert.Equal(0, clears);
                manager.ClearMeasurementResults(ClearType.Clear);
                Assert.Equal(1, clears);
            }
            finally
            {
                manager.ClearResultsOperation -= count;
            }
        }

        [Fact]
        public void RefreshingTheResultsSummaryKeepsTheSelectedMeasurement()
        {
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 10, 100)));
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            // The list is rebuilt from empty, so Period sits at index 0 and Frequency at index 1;
            // the assert expects the last one added to be selected.
            manager.RemoveAllMeasurementsFromActiveList();
            manager.AddMeasurementToActiveList("Period");
            manager.AddMeasurementToActiveList("Frequency");
            Assert.Equal(1, manager.SelectedMeasurementIndex);

            using (Form form = new Form())
            {
                ResultsNavigationEH eventHandler = new ResultsNavigationEH();
                ResultsSummaryUserControl summary = new ResultsSummaryUserControl(null, eventHandler, true, string.Empty);
                form.Controls.Add(summary);
                form.Show();
                // The summary is reset the way a refresh does it, and DoEvents lets queued window
                // messages run before the check, so a refresh that reselected index 0 would fail
                // here.
                summary.ResetSummaryResultsUserControl(null, eventHandler, false, string.Empty);
                Application.DoEvents();

                Assert.Equal(1, manager.SelectedMeasurementIndex);
            }
        }

        [Fact]
        public void RecalcMeasuresTheLastRecordAgainWithoutAcquiring()
        {
            // 1 us per sample, 100 samples per cycle: Single gives 100 us periods; Recalc adds the same ones again.
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 10, 100)));
            ResultStatisticsInfo statistics = Measure.Single("Period", SourceName.Ch1).ResultStatisticsInfo;
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            // The population after one Single pass is the baseline that ReCalc must double.
            long single = statistics.PopulationAcuumulatedAcq;

            int acquisitions = 0;
            // Counting Acquired events shows that ReCalc reuses the stored record; any new
            // acquisition would make the count non-zero.
            System.EventHandler count = (s, e) => acquisitions++;
            ScopeDevice.Instance.Acquired += count;
            manager.ProcessMeasurements(SequenceMode.ReCalc);
            // The wait is bounded at 60 s, so a stuck worker fails the test instead of hanging it.
            Assert.True(manager.Worker.Wait(60000));
            ScopeDevice.Instance.Acquired -= count;

            Assert.Equal(0, acquisitions);
            statistics = ((BaseBeltaraMeasurement)manager.GetMeasurement()).ResultStatisticsInfo;
            // The same periods are added a second time, so the accumulated population doubles
            // while the mean stays at 100 us, checked to 9 decimals.
            Assert.Equal(2 * single, statistics.PopulationAcuumulatedAcq);
            Assert.Equal(100e-6, statistics.MeanAcuumulatedAcq, 9);
        }

        [Fact]
        public void DiDtDetailsStillBuildWhenARunPassStartsAfterStop()
        {
            // Stop can land between the worker's check and Execute: that pass measures nothing, and the
            // Details panel keeps linking its cursors to the edges of the pass before (10 A in 100 ns).
            Scene.Load(2000, 1e-8, Scene.Source("CH1", "A", i => Math.Min(10, Math.Max(0, 100 - Math.Abs(i % 200 - 100)))));
            // The clipped triangle climbs 1 A per 10 ns sample, reaching 10 A after 10 samples,
            // which is 100 ns; Single leaves a completed pass whose edges Details can use.
            IMeasurement didt = Measure.Single("di/dt", SourceName.Ch1);

            CancellationTokenSource stopped = new CancellationTokenSource();
            // The token is cancelled before Execute, so this pass sees Stop at once; CH1 is opened
            // from the data store as the vector the worker would pass.
            stopped.Cancel();
            ResultStatus status;
            didt.Execute(new List<INormalizedVector> { (INormalizedVector)new DataStore().Open("CH1") }, out status, stopped, SequenceMode.FreeRun);

            Assert.NotNull(didt.GetResultsPanel(ResultsType.DetailedResults));
        }

        [Fact]
        public void ASequenceSetsTheGlobalAcquisitionModeOnTheScope()
        {
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 10, 100)));
            BaseBeltaraMeasurement period = Measure.Select("Period");
            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            AcquisitionMode before = global.AcquisitionMode;
            global.AcquisitionMode = AcquisitionMode.ACQUISITION_MODE_AVERAGE;
            try
            {
                Measure.Single(period);
                // The sequence must push the global average mode to the scope's acquisition-mode
                // parameter.
                Assert.Equal("DIGaverage", ScopeDevice.Instance.GetParameter("horzCmdr.acqMode", 0));
            }
            finally
            {
                // The global configuration is a singleton, so the earlier mode is put back even if
                // the assert fails.
                global.AcquisitionMode = before;
            }
        }
    }
}
