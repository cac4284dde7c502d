using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.UserInterface.Plots;

using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Zalrotor.Scope.UI.Constants;
using Xunit;

namespace DPOPower.Tests
{
    /// <summary>
    /// The jobs around a run: results tables, help topic, report file and error dialogs, through the manager
    /// and the panes the control window makes.
    /// </summary>
    [Collection("Scope")]
    public class ResultsPlotsReportsTests
    {
        /// <summary>A 10 V square wave of 100 samples at 1 us: Period 100 us, run once.</summary>
        private static PowerMeasurementManager RunPeriod()
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 10, 100)));
            Measure.Single("Period", SourceName.Ch1);
            return PowerMeasurementManager.Instance;
        }

        /// <summary>
        /// A new report path, given to the manager as the scope's file chooser gives it (folder, backslash, file
        /// name), with the report not viewed after generating; returns the file's own path.
        /// </summary>
        private static string ReportPath(PowerMeasurementManager manager, string prefix)
        {
            string name = prefix + Guid.NewGuid().ToString("N") + ".mht";
            manager.ChangeReportState(ReportConfigType.ViewReportAfterGenerating.ToString(), false);
            manager.ChangeReportState(ReportConfigType.CurrentFilePath.ToString(), Path.GetTempPath().TrimEnd('/') + "\\" + name);
            return Path.Combine(Path.GetTempPath(), name);
        }

        /// <summary>Waits for a finished report (the MIME closing boundary) other than the one given.</summary>
        private static string Written(string report, string previous)
        {
            string text = null;
            for (int i = 0; i < 300 && (text == null || text == previous || !text.EndsWith("--\r\n")); i++)
            {
                Thread.Sleep(100);
                text = File.Exists(report) ? File.ReadAllText(report) : null;
            }
            return text;
        }

        /// <summary>The HTML part of an MHT report.</summary>
        private static string ReportHtml(string text)
        {
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(
                text.Split(new[] { "\r\n\r\n" }, StringSplitOptions.None)[3]));
        }

        [Fact]
        public void SummaryTableHoldsTheMeasuredPeriod()
        {
            PowerMeasurementManager manager = RunPeriod();
            DataTable summary = null;
            new ResultsNavigationEH().BuildSummaryTable(manager, ref summary);

            Assert.Equal("Period", summary.Rows[0][0]);
            Assert.Equal("100.0µs", summary.Rows[0]["Mean"]);
        }

        [Fact]
        public void HelpTopicFollowsTheResultsTabAndTheMeasurement()
        {
            PowerMeasurementManager manager = RunPeriod();
            using (ResultsNavigationBasePane pane = new ResultsNavigationBasePane())
            {
                pane.UpdateResultsPanel();
            }

            string helpFile;
            string topic;
            manager.ReturnHelpInformation(out helpFile, out topic);
            Assert.EndsWith("Advanced Power Analysis.chm", helpFile);
            Assert.Equal("CLOCK_PERIOD_MODULATION_VIEWING_RESULTS_CPM.HTM", topic);
        }

        [Fact]
        public void SavedReportHoldsSummarySettingsAndComment()
        {
            PowerMeasurementManager manager = RunPeriod();
            string report = ReportPath(manager, "dpopower-report-");
            manager.ChangeReportState(ReportConfigType.UserComment.ToString(), "bench note");

            manager.ChangeReportState(ReportConfigType.ActionType.ToString(), ReportActionType.Save);
            string html = ReportHtml(Written(report, null));
            Assert.Contains("bench note", html);
            // The configuration line names the source once and separates every setting.
            Assert.Contains("<td>V:Ch1; EdgeSource Unit: Percentage; RefLevel: 50.00%; Hysteresis: 5.000%; EdgeType: Rise; </td>", html);
            Assert.Contains("<td>100.0µs</td>", html);
        }

        /// <summary>Save As with the plot images unticked writes the report all the same.</summary>
        [Fact]
        public void SaveAsWithoutPlotImagesWritesTheReport()
        {
            PowerMeasurementManager manager = RunPeriod();
            string report = ReportPath(manager, "dpopower-saveas-");
            manager.ChangeReportState(ReportConfigType.IncludePlotImage.ToString(), false);
            manager.ChangeReportState(ReportConfigType.ActionType.ToString(), ReportActionType.SaveAs);
            string text = Written(report, null);
            manager.ChangeReportState(ReportConfigType.IncludePlotImage.ToString(), true);

            Assert.Contains("<td>100.0µs</td>", ReportHtml(text));
        }

        /// <summary>Save after one run, Append after a second: the report holds both entries, each with its comment.</summary>
        [Fact]
        public void AppendedReportHoldsBothRuns()
        {
            PowerMeasurementManager manager = RunPeriod();
            string report = ReportPath(manager, "dpopower-append-");
            manager.ChangeReportState(ReportConfigType.UserComment.ToString(), "first run");
            manager.ChangeReportState(ReportConfigType.ActionType.ToString(), ReportActionType.Save);
            string saved = Written(report, null);

            RunPeriod();
            manager.ChangeReportState(ReportConfigType.UserComment.ToString(), "second run");
            manager.ChangeReportState(ReportConfigType.ActionType.ToString(), ReportActionType.Append);
            string html = ReportHtml(Written(report, saved));

            Assert.Contains("first run", html);
            Assert.Contains("second run", html);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(html, "Current Acq").Count);
        }

        /// <summary>
        /// A 1 V 10 kHz sine on CH1, 1000 samples at 1 us: the Spectrum plot's details panel saves the plotted
        /// points, 1 kHz apart, with the tone at 10 kHz reading 707.1 mV rms, and -3.0 dB (RMStodB) once the
        /// Vertical Scale is dB.
        /// </summary>
        [Fact]
        public void SpectrumSaveDataWritesThePlottedPoints()
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V", i => Math.Sin(2 * Math.PI * i / 100.0)));
            BaseBeltaraMeasurement spectral = Measure.Select("Spectral Analysis", SourceName.Ch1);
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.AddPlot("Spectral Analysis", PlotType.FrequencyDomain, "Spectrum");
            IPlotInfo plotInfo = Measure.Single(spectral).SelectedPlotInfoList[0];
            string csv = Path.Combine(Path.GetTempPath(), "dpopower-spectrum-" + Guid.NewGuid().ToString("N") + ".csv");
            using (BasePlotForm form = new BasePlotForm(null, manager))
            {
                // The plot window shows each plot the manager reports, the Spectrum's details panel under it.
                EventHandler<PlotStateEventArgs> show = (s, e) => { if (e.Plot != null) { form.UpdatePlots(e.Plot, e.PlotInfo); } };
                manager.PlotStateChanged += show;
                manager.ShowPlots();
                BasePlotUserControl details = (BasePlotUserControl)form.Controls["mPlotDetailsPanel"].Controls[0];

                details.PlotDataHandling.HandleSavePlot(csv);
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("X-Axis Data,Y-Axis Data", lines[3]);
                Assert.Equal(plotInfo.X_Axis.Length + 4, lines.Length);
                string[] tone = lines[4 + 10].Split(',');
                Assert.Equal(10000, double.Parse(tone[0]), 6);
                Assert.Equal(0.7071, double.Parse(tone[1]), 4);

                // Vertical Scale dB: the measurement hands its dB arrays to the plot info and the window shows the new plot.
                spectral.VertScaleDropDownIndex = 1;
                spectral.UpdatePlotInfo(plotInfo);
                manager.PlotStateChanged -= show;
                details.PlotDataHandling.HandleSavePlot(csv);
                Assert.Equal(-3.0, double.Parse(File.ReadAllLines(csv)[4 + 10].Split(',')[1]), 3);
            }
            manager.RemoveAllPlots();
        }

        /// <summary>Counts the cursor updates the post-analysis runs.</summary>
        private class CursorCount : PowerPostAnalysis
        {
            public int Updates;
            public CursorCount() : base(new DataStore()) { }
            protected override void UpdateCursors() { Updates++; }
        }

        [Fact]
        public void CursorPostAnalysisRunsOnlyWhileTheSourcesKeepTheirTOC()
        {
            IMeasurement period = RunPeriod().GetMeasurement("Period");
            CursorCount postAnalysis = new CursorCount();

            postAnalysis.UpdateWfmTOCs(new[] { SourceName.Ch1 });
            postAnalysis.StartProcessing(period, PostAnalysisMode.Cursor);
            postAnalysis.PerformPostAnalysis();
            Assert.Equal(1, postAnalysis.Updates);

            postAnalysis.UpdateWfmTOCs(new[] { SourceName.Ch1 });
            postAnalysis.StartProcessing(period, PostAnalysisMode.Cursor);
            new DataStore().Acquire();
            postAnalysis.PerformPostAnalysis();
            Assert.Equal(1, postAnalysis.Updates);
        }

        [Fact]
        public void CursorPostAnalysisMeasuresTheHeldRecordInTheNewGate()
        {
            // 50 us periods in the first half of the record, 100 us in the second; the bars gate one half.
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V", i => Scene.Square(0, 10, i < 500 ? 50 : 100)(i)));
            Measure.Gated(10, 40, () =>
            {
                BaseBeltaraMeasurement period = Measure.Single("Period", SourceName.Ch1);
                Assert.Equal(50e-6, period.ResultStatisticsInfo.MeanCurrentAcq, 9);

                // Twice: the second move finds the record's TOC kept by the first.
                foreach (int bar in new[] { 60, 10 })
                {
                    Gate(bar, bar + 30);
                    PowerMeasurementManager.Instance.PostProcess("Period", PostAnalysisMode.Cursor);
                    Assert.True(PowerMeasurementManager.Instance.Worker.Wait(60000));
                    Assert.Equal(bar < 50 ? 50e-6 : 100e-6, period.ResultStatisticsInfo.MeanCurrentAcq, 9);
                }
            });
        }

        private static void Gate(int bar1, int bar2)
        {
            ScopeStandIn.ScopeDevice.Instance.SetParameter("cursorMgr.cursor1VBarPos", 0, bar1.ToString());
            ScopeStandIn.ScopeDevice.Instance.SetParameter("cursorMgr.cursor2VBarPos", 0, bar2.ToString());
        }

        [Fact]
        public void ConfirmerAnswerReturnsToTheCallerAndOnlyThatAlertIsUntimed()
        {
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            bool timed = true;
            string description = null;
            Beltara.Scope.Applications.Common.Interfaces.ErrorResponseEventHandler confirmer = (s, e) =>
            {
                timed = e.ErrorData.TimedMessage;
                description = e.ErrorData.ErrorDescription;
                return ErrorDialogResult.Cancel;
            };
            manager.ErrorResponseStateUpdated += confirmer;
            try
            {
                Assert.Equal(ErrorDialogResult.Cancel, ScopeUtility.NonTimedNotifier(509));
                Assert.False(timed);
                Assert.StartsWith("The report contains data.", description);
                Assert.True(manager.TimedMessage);

                ScopeUtility.Notifier(513);
                Assert.True(timed);
                Assert.Equal("File not found.", description);
            }
            finally
            {
                manager.ErrorResponseStateUpdated -= confirmer;
            }
        }

        /// <summary>
        /// A message given with a code shows in that alert only; a code not in the catalogue shows the generic
        /// measurement error 100.
        /// </summary>
        [Fact]
        public void AlertMessageShowsOnceAndAnUnknownCodeShowsTheGenericError()
        {
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            IErrorData shown = null;
            Beltara.Scope.Applications.Common.Interfaces.ErrorResponseEventHandler notifier = (s, e) =>
            {
                shown = e.ErrorData;
                return ErrorDialogResult.OK;
            };
            manager.ErrorResponseStateUpdated += notifier;
            try
            {
                manager.NotifyError(511, "report.mht");
                Assert.Equal("report.mht", shown.Message);
                manager.NotifyError(511);
                Assert.Null(shown.Message);

                manager.NotifyError(99999);
                Assert.Equal(100, shown.ErrorCode);
                manager.NotifyError(99999, " (99999)");
                Assert.Equal(100, shown.ErrorCode);
                Assert.Equal(" (99999)", shown.Message);
            }
            finally
            {
                manager.ErrorResponseStateUpdated -= notifier;
            }
        }

        /// <summary>Closing the plot window cancels the plot updates (as Single's clear does); the next run draws again.</summary>
        [Fact]
        public void RunDrawsItsPlotAgainAfterThePlotWindowCancelledTheUpdates()
        {
            PowerMeasurementManager manager = RunPeriod();
            manager.AddPlot("Period", PlotType.TimeTrend, "Time Trend");
            manager.ClearMeasurementPlots(ClearType.Clear);
            manager.CancelPlotUpdation();
            Assert.False(manager.IsPlotsDataAvailable());

            manager.ProcessMeasurements(SequenceMode.SingleRun);
            Assert.True(manager.Worker.Wait(60000));
            Assert.True(manager.IsPlotsDataAvailable());
            manager.RemoveAllPlots();
        }

        /// <summary>
        /// 100 samples at 1 us, CH1 0..99 V, CH2 10..0.1 A: the SOA Graph's details panel saves the plotted
        /// trajectory, one voltage,current row a sample (row 51: 50 V, 5 A).
        /// </summary>
        [Fact]
        public void SoaGraphSaveDataWritesTheTrajectory()
        {
            Scene.Load(100, 1e-6, Scene.Source("CH1", "V", i => i), Scene.Source("CH2", "A", i => 10 - i / 10.0));
            BaseBeltaraMeasurement m = Measure.Select("SOA", SourceName.Ch1, SourceName.Ch2);
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            Beltara.Scope.Applications.DPOPower.PowerData.Configurations.MaskConfig mask =
                (Beltara.Scope.Applications.DPOPower.PowerData.Configurations.MaskConfig)m.MeasConfigurationData[0];
            mask.SetMaskXYValues(-1, 0, 20);
            mask.SetMaskXYValues(-1, 120, 20);
            mask.SetMaskXYValues(-1, 120, 0);
            manager.AddPlot("SOA", PlotType.Mask, "SOA Graph");
            IPlotInfo plotInfo = Measure.Single(m).SelectedPlotInfoList[0];
            string csv = Path.Combine(Path.GetTempPath(), "dpopower-soa-" + Guid.NewGuid().ToString("N") + ".csv");

            Beltara.Scope.Applications.DPOPower.Plots.SOAPlotDataHandling handling =
                new Beltara.Scope.Applications.DPOPower.Plots.SOAPlotDataHandling(plotInfo.X_Axis, plotInfo.Y_Axis);
            handling.MMeas = m;
            handling.PlotInfo = plotInfo;
            handling.HandleSavePlot(csv);

            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(104, lines.Length);
            string[] row = lines[4 + 50].Split(',');
            Assert.Equal(50, double.Parse(row[0]), 6);
            Assert.Equal(5, double.Parse(row[1]), 6);
            manager.RemoveAllPlots();
        }

        /// <summary>
        /// A 5 V square wave of 1000 samples at 1 us (period 100 us): every High is 5 V, and the High's
        /// Histogram counts all of them in its first bucket, at 5 V.
        /// </summary>
        [Fact]
        public void HistogramOfEqualResultsCountsThemInTheFirstBucket()
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 5, 100)));
            BaseBeltaraMeasurement high = Measure.Select("High", SourceName.Ch1);
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.AddPlot("High", PlotType.Histogram, "Histogram");
            IPlotInfo plotInfo = Measure.Single(high).SelectedPlotInfoList[0];

            Assert.Equal(5, plotInfo.X_Axis[0], 6);
            Assert.Equal(9, plotInfo.Y_Axis[0]);
            Assert.Equal(9, System.Linq.Enumerable.Sum(plotInfo.Y_Axis));
            manager.RemoveAllPlots();
        }

        /// <summary>The Details tab of Magnetic Property gives the B-H results topic, not the welcome page.</summary>
        [Fact]
        public void HelpTopicOfTheMagneticPropertyDetailsTab()
        {
            Measure.Select("Magnetic Property");
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            using (ResultsNavigationBasePane pane = new ResultsNavigationBasePane())
            {
                pane.UpdateResultsPanel();
                ((Zalrotor.Scope.UI.CommonControls.BeltaraTab)pane.Controls["mResultsTab"]).CurrentTab = 2;
                pane.SetHelpContext();
            }

            string helpFile;
            string topic;
            manager.ReturnHelpInformation(out helpFile, out topic);
            Assert.Equal("B_H_ANALYSIS_VIEWING_RESULTS_B_H_ANALYSIS.HTM", topic);
        }

        /// <summary>dv/dt run once on CH1: five 10 V trapezoids of 200 samples at 10 ns, each edge 20 samples long.</summary>
        private static BaseBeltaraMeasurement RunDvDt()
        {
            Scene.Load(1000, 1e-8, Scene.Source("CH1", "V", i =>
            {
                int k = i % 200;
                return k < 80 ? 0 : k < 100 ? (k - 80) / 2.0 : k < 180 ? 10 : 10 - (k - 180) / 2.0;
            }));
            return Measure.Single("dv/dt", SourceName.Ch1);
        }

        /// <summary>
        /// The Details panel of dv/dt, shown and refreshed by the next run: its edge tables cannot be sorted, as the
        /// cursor is linked to the edge by the row's place.
        /// </summary>
        [Fact]
        public void DvDtDetailsTablesCannotBeSorted()
        {
            BaseBeltaraMeasurement dvdt = RunDvDt();
            using (Form form = new Form())
            {
                form.Controls.Add(dvdt.GetResultsPanel(ResultsType.DetailedResults));
                form.Show();
                Application.DoEvents();
                Measure.Single(dvdt);
                Application.DoEvents();

                foreach (string name in new[] { "mRisingEdges", "mFallingEdges" })
                {
                    DataGridView grid = (DataGridView)form.Controls.Find(name, true).Single();
                    Assert.Equal(2, grid.Columns.Count);
                    Assert.All(grid.Columns.Cast<DataGridViewColumn>(), c => Assert.Equal(DataGridViewColumnSortMode.NotSortable, c.SortMode));
                }
            }
        }

        /// <summary>dv/dt renamed after its run: its Details panel still opens, with the edges of that run.</summary>
        [Fact]
        public void DvDtDetailsPanelOpensAfterTheMeasurementIsRenamed()
        {
            BaseBeltaraMeasurement dvdt = RunDvDt();
            Assert.Equal(0, PowerMeasurementManager.Instance.UpdateMeasurementDisplayName("slew A"));

            UserControl panel = dvdt.GetResultsPanel(ResultsType.DetailedResults);
            Assert.Equal(5, ((DataGridView)panel.Controls.Find("mRisingEdges", true).Single()).Rows.Count);
        }

        /// <summary>In Rush Current's Results tab offers Summary, Accumulated, Details and More once each.</summary>
        [Fact]
        public void InRushCurrentResultsTabsAreNotDoubled()
        {
            Measure.Select("In Rush Current");
            using (ResultsNavigationBasePane pane = new ResultsNavigationBasePane())
            {
                pane.UpdateResultsPanel();
                Assert.Equal(4, ((Zalrotor.Scope.UI.CommonControls.BeltaraTab)pane.Controls["mResultsTab"]).TabText.Count);
            }
        }

        /// <summary>Two acquisitions of different means accumulate the mean and deviation of all their values.</summary>
        [Fact]
        public void AccumulatedStatisticsOfTwoAcquisitionsAreThoseOfAllTheirValues()
        {
            ResultStatisticsInfo statistics = new ResultStatisticsInfo();
            foreach (double[] values in new[] { new[] { 1.0, 2, 3 }, new[] { 11.0, 12, 13 } })
            {
                Beltara.Scope.Support.ResultCollection result = new Beltara.Scope.Support.ResultCollection();
                foreach (double value in values)
                    result.Add(new Beltara.Scope.Support.Result(0, 0, 0, value));
                statistics.UpdateStatistics(result, false);
            }
            // 1, 2, 3, 11, 12, 13: mean 7, squared deviations 36+25+16+16+25+36 = 154 over 5.
            Assert.Equal(7, statistics.MeanAcuumulatedAcq, 9);
            Assert.Equal(Math.Sqrt(154 / 5.0), statistics.StandardDeviationAccumulatedAcq, 9);
        }

        /// <summary>The same two acquisitions given only as their statistics accumulate the same mean and deviation.</summary>
        [Fact]
        public void AccumulatedStatisticsOfTwoRecordedAcquisitionsAreThoseOfAllTheirValues()
        {
            ResultStatisticsInfo statistics = new ResultStatisticsInfo();
            statistics.UpdateStatistics(new CustomResultCollection(1, 3, 2, 2, 1, 3, "2", "V"), false);
            statistics.UpdateStatistics(new CustomResultCollection(11, 13, 12, 2, 1, 3, "12", "V"), false);
            Assert.Equal(7, statistics.MeanAcuumulatedAcq, 9);
            Assert.Equal(Math.Sqrt(154 / 5.0), statistics.StandardDeviationAccumulatedAcq, 9);
        }

        /// <summary>An acquisition without values, then one of 1, 2, 3: the accumulated mean 2 and deviation 1 are those of 1, 2, 3.</summary>
        [Fact]
        public void AnAcquisitionWithoutValuesAddsNothingToTheAccumulatedStatistics()
        {
            ResultStatisticsInfo statistics = new ResultStatisticsInfo();
            statistics.UpdateStatistics(new Beltara.Scope.Support.ResultCollection(), false);
            Beltara.Scope.Support.ResultCollection result = new Beltara.Scope.Support.ResultCollection();
            foreach (double value in new[] { 1.0, 2, 3 })
                result.Add(new Beltara.Scope.Support.Result(0, 0, 0, value));
            statistics.UpdateStatistics(result, false);

            Assert.Equal(2, statistics.MeanAcuumulatedAcq, 9);
            Assert.Equal(1, statistics.StandardDeviationAccumulatedAcq, 9);
        }
    }
}
