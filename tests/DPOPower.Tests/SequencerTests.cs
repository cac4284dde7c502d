using System;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower;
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
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.RemoveAllMeasurementsFromActiveList();
            manager.AddMeasurementToActiveList("Period");
            int clears = 0;
            EventHandler<EventArgs> count = (s, e) => clears++;
            manager.ClearResultsOperation += count;
            try
            {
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
                summary.ResetSummaryResultsUserControl(null, eventHandler, false, string.Empty);
                Application.DoEvents();

                Assert.Equal(1, manager.SelectedMeasurementIndex);
            }
        }
    }
}
