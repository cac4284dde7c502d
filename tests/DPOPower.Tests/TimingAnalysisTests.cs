using System;
using System.Linq;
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

        /// <summary>Runs one measurement Single on the pulse scene (or the one loaded) after configuring it.</summary>
        private static BaseBeltaraMeasurement RunSingle(string name, Action<IMeasurement> configure, bool loadPulses = true)
        {
            if (loadPulses)
            {
                Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Pulses(0)), Scene.Source("CH2", "V", Pulses(7)));
            }
            BaseBeltaraMeasurement meas = Measure.Select(name, SourceName.Ch1);
            if (configure != null)
            {
                configure(meas);
            }
            return Measure.Single(meas);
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

        [Fact]
        public void SkewOnBothEdgesTakesEveryEdgeOfARecordEndingHigh()
        {
            // 1940 samples end high: each source has 20 rising and 19 falling edges, each 7 us late on CH2.
            Scene.Load(1940, 1e-6, Scene.Source("CH1", "V", Pulses(0)), Scene.Source("CH2", "V", Pulses(7)));
            BaseBeltaraMeasurement m = RunSingle("Skew", meas =>
            {
                meas.SetSource(1, SourceName.Ch2);
                ((BaseBeltaraMeasurement)meas).MeasConfigurationData[0].SetProperty("FromEdge", "Both");
            }, false);
            Assert.Equal(ResultStatus.Success, m.MeasurementStatus);
            Assert.Equal(7e-6, m.ResultStatisticsInfo.MeanCurrentAcq, 9);
            Assert.Equal(39, m.ResultStatisticsInfo.PopulationCurrentAcq);
        }

        [Fact]
        public void SkewOfASinglePulseIsMeasured()
        {
            // One pulse (samples 20 to 49) on CH1, the same 7 samples later on CH2: one rising edge pair.
            Scene.Load(100, 1e-6, Scene.Source("CH1", "V", Pulses(0)), Scene.Source("CH2", "V", Pulses(7)));
            BaseBeltaraMeasurement m = RunSingle("Skew", meas => meas.SetSource(1, SourceName.Ch2), false);
            Assert.Equal(ResultStatus.Success, m.MeasurementStatus);
            Assert.Equal(7e-6, m.ResultStatisticsInfo.MeanCurrentAcq, 9);
            Assert.Equal(1, m.ResultStatisticsInfo.PopulationCurrentAcq);
        }

        [Fact]
        public void SkewOnRisingAfterARunOnBothEdgesTakesOnlyRisingEdges()
        {
            // 2000 samples: 20 rising and 20 falling edges on each source.
            Func<int, NormalizedVector> wave = delay =>
            {
                NormalizedVector v = new NormalizedVector(Enumerable.Range(0, 2000).Select(Pulses(delay)).ToArray());
                v.Horizontal.Spacing = 1e-6;
                return v;
            };
            var skew = new Beltara.Scope.Applications.DPOPower.Time.SkewAlgorithm
            {
                VoltageWaveform = wave(0), CurrentWaveform = wave(7), ToEdge = "Same as From", EdgeRefUnits = "Percentage",
                Reference_pct = 50, Hysterisys_pct = 5, FromEdge = "Both"
            };
            skew.Execute();
            Assert.Equal(40, skew.Output.Count);
            skew.FromEdge = "Rising";
            skew.Execute();
            Assert.Equal(20, skew.Output.Count);
        }

        /// <summary>The same pulses with edges ramping over 10 samples: up from sample 20 to 30, down from 50 to 60.</summary>
        private static double Ramped(int i)
        {
            int k = i % 100;
            return k < 20 ? 0 : k < 30 ? k - 20 : k < 50 ? 10 : k < 60 ? 60 - k : 0;
        }

        private static BaseBeltaraMeasurement RunOnRamps(string name, params object[] options)
        {
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Ramped));
            return RunSingle(name, meas =>
            {
                IConfiguration optionConfig = ((BaseBeltaraMeasurement)meas).MeasConfigurationData[1];
                for (int i = 0; i < options.Length; i += 2)
                {
                    optionConfig.SetProperty((string)options[i], options[i + 1]);
                }
            }, false);
        }

        [Theory]
        // At 20 % (2 V) the ramps are crossed at samples 22 and 58: 36 us; at 50 % at 25 and 55: 30 us.
        [InlineData("Percentage", 20.0, 36e-6)]
        [InlineData("Absolute", 2.0, 36e-6)]
        [InlineData("Absolute", 5.0, 30e-6)]
        public void PulseWidthIsTakenAtTheReferenceLevelInPercentOrVolts(string unit, double level, double width)
        {
            BaseBeltaraMeasurement m = RunOnRamps("Pulse Width", "EdgeSourceUnit", unit,
                unit == "Absolute" ? "RefLevelAbsolute" : "RefLevelPercentage", level,
                "HysteresisValueAbsolute", 0.5);
            Assert.Equal(width, m.ResultStatisticsInfo.MeanCurrentAcq, 9);
        }

        [Fact]
        public void HysteresisOverHalfTheAmplitudeGivesTheLevelsMessage()
        {
            BaseBeltaraMeasurement m = RunOnRamps("Pulse Width", "EdgeSourceUnit", "Absolute",
                "RefLevelAbsolute", 5.0, "HysteresisValueAbsolute", 6.0);
            Assert.NotEqual(ResultStatus.Success, m.MeasurementStatus);
            Assert.Contains("Ref level and hysteresis are not applicable", m.GetLastError().ErrorDescription);
        }

        [Fact]
        public void NegativePolarityMeasuresTheLowTime()
        {
            // Ending high, the record has 39 edges and 19 complete low times, the last from 1850 to 1920 us.
            Scene.Load(1940, 1e-6, Scene.Source("CH1", "V", Pulses(0)));
            BaseBeltaraMeasurement m = RunSingle("Pulse Width", meas =>
                ((BaseBeltaraMeasurement)meas).MeasConfigurationData[0].SetProperty("Polarity", "Negative"), false);
            Assert.Equal(70e-6, m.ResultStatisticsInfo.MeanCurrentAcq, 9);
            Assert.Equal(19, m.ResultStatisticsInfo.PopulationCurrentAcq);
        }

        [Fact]
        public void PulseWidthCursorGatingTakesEveryPulseBetweenTheBars()
        {
            // Bars at 12 % and 90 % (samples 240 to 1800): the gate opens high and holds 15 whole pulses.
            Measure.Gated(12, 90, () =>
            {
                BaseBeltaraMeasurement m = RunSingle("Pulse Width", null);
                Assert.Equal(30e-6, m.ResultStatisticsInfo.MeanCurrentAcq, 9);
                Assert.Equal(15, m.ResultStatisticsInfo.PopulationCurrentAcq);
            });
        }

        [Theory]
        [InlineData("Rise", "Positive", 30.0)]
        [InlineData("Fall", "Positive", 30.0)]
        [InlineData("Rise", "Negative", 70.0)]
        [InlineData("Fall", "Negative", 70.0)]
        public void DutyCycleFollowsEdgeAndPolarity(string edge, string polarity, double duty)
        {
            BaseBeltaraMeasurement m = RunSingle("Duty Cycle", meas =>
            {
                IConfiguration edgeConfig = ((BaseBeltaraMeasurement)meas).MeasConfigurationData[0];
                edgeConfig.SetProperty("EdgeType", edge);
                edgeConfig.SetProperty("Polarity", polarity);
            });
            Assert.Equal(duty, m.ResultStatisticsInfo.MeanCurrentAcq, 6);
        }

        [Theory]
        [InlineData("Period")]
        [InlineData("Frequency")]
        public void ASignalWithNoEdgesGivesNoEdgesFound(string name)
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V", i => 1.0));
            BaseBeltaraMeasurement m = RunSingle(name, null, false);
            Assert.Equal(1795, m.GetLastError().ErrorCode);
        }

        /// <summary>The period algorithm, as the harmonics measurements run it on a source, reports a good period as Pass.</summary>
        [Fact]
        public void PeriodAlgorithmReportsAGoodPeriodAsPass()
        {
            Scene.Load(2000, 1e-6, Scene.Source("CH1", "V", Pulses(0)));
            PeriodAlgorithmPWR period = new PeriodAlgorithmPWR();
            period.VoltageWaveform = (INormalizedVector)new DataStore().Open("CH1");

            Assert.Equal(MeasurementStatus.Pass, period.Execute());
            Assert.Equal(100e-6, period.Output.Mean, 9);
        }
    }
}
