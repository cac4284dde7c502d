using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower;
using Xunit;
using Xunit.Abstractions;

namespace DPOPower.Tests
{
    /// <summary>
    /// The switching-analysis measurements (Switching Loss, Hi-Power Finder, RDS(on), dv/dt, di/dt, SOA, SOA X-Y)
    /// run through the manager and worker as the control window drives them.
    /// </summary>
    [Collection("Scope")]
    public class SwitchingAnalysisTests
    {
        private readonly ITestOutputHelper output;

        public SwitchingAnalysisTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        /// <summary>
        /// A PWM switch, 1000 samples (10 us) a cycle: on (1 V, 10 A) for samples 0..399, a 20-sample linear
        /// turn-off (V 1 -> 100 V, I 10 -> 0 A), off (100 V, 0 A), a 20-sample linear turn-on at 900.
        /// </summary>
        private static void LoadSwitchingPair()
        {
            Func<int, double> fraction = i =>
            {
                int k = i % 1000;
                if (k < 400) return 0;
                if (k < 420) return (k - 400) / 20.0;
                if (k < 900) return 1;
                if (k < 920) return 1 - (k - 900) / 20.0;
                return 0;
            };
            Scene.Load(6000, 1e-8,
                Scene.Source("CH1", "V", i => 1 + 99 * fraction(i)),
                Scene.Source("CH2", "A", i => 10 * (1 - fraction(i))));
        }

        private static BaseBeltaraMeasurement RunSingle(string name, params SourceName[] sources)
        {
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.RemoveAllMeasurementsFromActiveList();
            manager.AddMeasurementToActiveList(name);
            for (int i = 0; i < sources.Length; i++)
            {
                manager.GetMeasurement().SetSource(i, sources[i]);
            }
            manager.ProcessMeasurements(SequenceMode.SingleRun);
            Assert.True(manager.Worker.Wait(60000));
            return (BaseBeltaraMeasurement)manager.GetMeasurement();
        }

        [Fact]
        public void SwitchingLossComputesTurnOnTurnOffAndConductionLoss()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = RunSingle("Switching Loss", SourceName.Ch1, SourceName.Ch2);

            // Conduction (Auto mode, MOSFET, 0.02 ohm): I^2 R t = 100 * 0.02 * 4.8 us = 9.6 uJ, 0.96 W at 100 kHz.
            SwitchingLossResults r = (SwitchingLossResults)m.MeasResultData[0];
            Assert.Equal("9.600µJ", r.EnergyTable.Rows[2]["Average"]);
            // Each crossover: 200 ns * 10 * (50 - 33) = 34 uJ, so about (34 + 34 + 9.6) uJ * 100 kHz = 7.76 W a cycle.
            Assert.Equal(7.76, m.ResultStatisticsInfo.MeanCurrentAcq, 0.1);
        }

        [Fact]
        public void DvDtMeasuresEveryRisingAndFallingEdge()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = RunSingle("dv/dt", SourceName.Ch1);

            // Six turn-offs and six turn-ons, each 99 V in 200 ns: +-495 MV/s; the last edge counts too.
            RiseFallEdgesResults r = (RiseFallEdgesResults)m.MeasResultData[0];
            Assert.Equal(6, r.RisingEdgesTable.Rows.Count);
            Assert.Equal(6, r.FallingEdgesTable.Rows.Count);
            Assert.Equal(4.95e8, m.ResultStatisticsInfo.MaxCurrentAcq, 1e6);
            Assert.Equal(-4.95e8, m.ResultStatisticsInfo.MinCurrentAcq, 1e6);
        }

        [Fact]
        public void DiDtMeasuresEveryRisingAndFallingEdge()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = RunSingle("di/dt", SourceName.Ch2);

            // Current edges: 10 A in 200 ns, +-50 MA/s.
            RiseFallEdgesResults r = (RiseFallEdgesResults)m.MeasResultData[0];
            Assert.Equal(6, r.RisingEdgesTable.Rows.Count);
            Assert.Equal(6, r.FallingEdgesTable.Rows.Count);
            Assert.Equal(5e7, m.ResultStatisticsInfo.MaxCurrentAcq, 1e5);
            Assert.Equal(-5e7, m.ResultStatisticsInfo.MinCurrentAcq, 1e5);
        }

        [Theory]
        [InlineData("dv/dt", 1)]
        [InlineData("di/dt", 2)]
        [InlineData("RDS(on)", 3)]
        [InlineData("SOA", 3)]
        [InlineData("Hi-Power Finder", 3)]
        [InlineData("SOA X-Y (DPX)", 3)]
        public void Probe(string name, int which)
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = which == 1 ? RunSingle(name, SourceName.Ch1) : which == 2 ? RunSingle(name, SourceName.Ch2) : RunSingle(name, SourceName.Ch1, SourceName.Ch2);
            output.WriteLine(m.MeasurementStatus + " " + m.ResultStatisticsInfo.MeanCurrentAcq + " " + m.ResultStatisticsInfo.Unit);
            foreach (var r in m.MeasResultData) output.WriteLine(r.GetType().Name);
        }
    }
}
