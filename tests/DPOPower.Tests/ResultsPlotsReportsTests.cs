using System;
using System.Data;
using System.IO;
using System.Threading;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower;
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
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.RemoveAllMeasurementsFromActiveList();
            manager.AddMeasurementToActiveList("Period");
            manager.GetMeasurement().SetSource(0, SourceName.Ch1);
            manager.ProcessMeasurements(SequenceMode.SingleRun);
            Assert.True(manager.Worker.Wait(60000));
            return manager;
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
            // The report path is given as the scope's file chooser gives it: folder, backslash, file name.
            string name = "dpopower-report-" + Guid.NewGuid().ToString("N") + ".mht";
            string report = Path.Combine(Path.GetTempPath(), name);
            manager.ChangeReportState(ReportConfigType.ViewReportAfterGenerating.ToString(), false);
            manager.ChangeReportState(ReportConfigType.CurrentFilePath.ToString(), Path.GetTempPath().TrimEnd('/') + "\\" + name);
            manager.ChangeReportState(ReportConfigType.UserComment.ToString(), "bench note");

            manager.ChangeReportState(ReportConfigType.ActionType.ToString(), ReportActionType.Save);
            for (int i = 0; i < 300 && !File.Exists(report); i++)
            {
                Thread.Sleep(100);
            }

            string html = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(
                File.ReadAllText(report).Split(new[] { "\r\n\r\n" }, StringSplitOptions.None)[3]));
            Assert.Contains("bench note", html);
            Assert.Contains("RefLevel: 50.00%", html);
            Assert.Contains("<td>100.0µs</td>", html);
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
    }
}
