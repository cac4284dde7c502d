using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;
using Xunit;

namespace DPOPower.Tests
{
    /// <summary>
    /// The timing-analysis measurements (Pulse Width, Duty Cycle, Frequency, Skew) run through the manager
    /// and the worker on a pulse train: 1 us per sample, 100 samples per cycle (period 100 us, 10 kHz),
    /// low, then high from sample 20 to 49 of each cycle (width 30 us, duty 30 %). CH2 is the same train 7
    /// samples later (skew 7 us).
    /// </summary>
    [Collection("Scope")]
    public class TimingAnalysisTests
    {
        private static Func<int, double> Pulses(int delay)
        {
            return i => ((i - delay + 1000) % 100) >= 20 && ((i - delay + 1000) % 100) < 50 ? 10.0 : 0.0;
        }

        /// <summary>Runs one measurement Single on the scene and gives its mean over the acquisition.</summary>
        private static BaseBeltaraMeasurement RunSingle(string name, Action<IMeasurement> configure)
        {
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Pulses(0)), Scene.Source("CH2", "V", Pulses(7)));
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.RemoveAllMeasurementsFromActiveList();
            manager.AddMeasurementToActiveList(name);
            IMeasurement meas = manager.GetMeasurement();
            meas.SetSource(0, SourceName.Ch1);
            if (configure != null)
            {
                configure(meas);
            }
            manager.ProcessMeasurements(SequenceMode.SingleRun);
            Assert.True(manager.Worker.Wait(60000));
            return (BaseBeltaraMeasurement)meas;
        }

        [Fact]
        public void PulseWidthMeasuresTheHighTime()
        {
            BaseBeltaraMeasurement m = RunSingle("Pulse Width", null);
            Assert.Equal(30e-6, m.ResultStatisticsInfo.MeanCurrentAcq, 9);
        }

        [Fact]
        public void DutyCycleMeasuresTheHighShareOfEachCycle()
        {
            BaseBeltaraMeasurement m = RunSingle("Duty Cycle", null);
            Assert.Equal(30.0, m.ResultStatisticsInfo.MeanCurrentAcq, 6);
        }

        [Fact]
        public void FrequencyIsTheInverseOfThePeriod()
        {
            BaseBeltaraMeasurement m = RunSingle("Frequency", null);
            Assert.Equal(10000.0, m.ResultStatisticsInfo.MeanCurrentAcq, 3);
        }

        [Fact]
        public void SkewMeasuresTheDelayOfTheSecondSource()
        {
            BaseBeltaraMeasurement m = RunSingle("Skew", meas => meas.SetSource(1, SourceName.Ch2));
            Assert.Equal(7e-6, m.ResultStatisticsInfo.MeanCurrentAcq, 9);
        }
    }
}
