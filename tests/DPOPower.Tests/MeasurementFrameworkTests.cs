using System.Threading;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower;
using Xunit;

namespace DPOPower.Tests
{
    /// <summary>
    /// The measurement framework as the control window drives it: the manager's active list, its sources and
    /// the worker's Single and Run.
    /// </summary>
    [Collection("Scope")]
    public class MeasurementFrameworkTests
    {
        [Fact]
        public void SingleRunComputesPeriodFromTheAcquiredWaveform()
        {
            // 1 us per sample, 100 samples per cycle: a 100 us period.
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 10, 100)));
            BaseBeltaraMeasurement period = Measure.Single("Period", SourceName.Ch1);
            Assert.Equal(100e-6, period.ResultStatisticsInfo.MeanCurrentAcq, 9);
        }

        [Fact]
        public void StopEndsARun()
        {
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 10, 100)));
            Measure.Select("Period", SourceName.Ch1);
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;

            manager.ProcessMeasurements(SequenceMode.FreeRun);
            Thread.Sleep(500);
            Assert.True(manager.IsWorkerProcessing());
            manager.StopProcessing();
            Assert.True(manager.Worker.Wait(60000));
            Assert.False(manager.IsWorkerProcessing());
        }
    }
}
