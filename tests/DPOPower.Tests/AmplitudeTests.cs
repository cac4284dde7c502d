using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using ScopeStandIn;
using Xunit;
using Zalrotor.Scope.UI.Constants;

namespace DPOPower.Tests
{
    /// <summary>
    /// The amplitude measurements (High, Low, High Low, Cycle Min, Cycle Max, Cycle PkPk) run as the control
    /// window runs them: picked by name, CH1 as source, Single through the manager and its worker.
    /// </summary>
    [Collection("Scope")]
    public class AmplitudeTests
    {
        /// <summary>
        /// 100 samples a cycle: 5 V high half with a 6 V overshoot on its first sample, 1 V low half with a
        /// 0 V undershoot on its first sample.
        /// </summary>
        private static double Pulse(int i)
        {
            int k = i % 100;
            return k == 0 ? 6 : k < 50 ? 5 : k == 50 ? 0 : 1;
        }

        private static BaseBeltaraMeasurement Run(string name, Func<int, double> wave, Action<IMeasurement> configure = null)
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V", wave));
            BaseBeltaraMeasurement measurement = Measure.Select(name, SourceName.Ch1);
            if (configure != null)
            {
                configure(measurement);
            }
            return Measure.Single(measurement);
        }

        [Theory]
        [InlineData("High", 5.0)]
        [InlineData("Low", 1.0)]
        [InlineData("High Low", 4.0)]
        [InlineData("Cycle Min", 0.0)]
        [InlineData("Cycle Max", 6.0)]
        [InlineData("Cycle PkPk", 6.0)]
        public void SingleRunGivesTheLevelsOfTheSquareWave(string name, double expected)
        {
            BaseBeltaraMeasurement measurement = Run(name, Pulse);
            Assert.Equal(expected, measurement.ResultStatisticsInfo.MeanCurrentAcq, 6);
        }

        [Fact]
        public void MeanAveragesTheCentreOfTheHalfCycleAndModeTakesItsMostFrequentLevel()
        {
            // Edges at samples 99.5 and 149.5: the centre 10 % of the high half is samples 22..27 of the cycle,
            // 5, 5, 5, 5.5, 5.5, 5: the mean is 5.25 V, the mode (left edge of the fullest of ten bins) is 5 V.
            Func<int, double> ringing = i => i % 100 == 25 || i % 100 == 26 ? 5.5 : Scene.Square(1, 5, 100)(i);
            Assert.Equal(5.25, Run("High", ringing).ResultStatisticsInfo.MeanCurrentAcq, 6);
            Assert.Equal(5.0, Run("High", ringing, m => m.SetConfiguration("Method", "Mode")).ResultStatisticsInfo.MeanCurrentAcq, 6);
        }

        [Fact]
        public void AcSignalAveragesTheCycleMaximaAndDcTakesTheMaximumOfTheRecord()
        {
            // Overshoots alternate 6 V (even cycles) and 7 V (odd cycles). The nine whole cycles from the first
            // rising edge are cycles 1..9: five of 7 V and four of 6 V, a mean of 59/9 V; the record's maximum is 7 V.
            Func<int, double> alternating = i => i % 100 == 0 ? 6 + (i / 100) % 2 : Pulse(i);
            Assert.Equal(59.0 / 9, Run("Cycle Max", alternating).ResultStatisticsInfo.MeanCurrentAcq, 6);
            Assert.Equal(7.0, Run("Cycle Max", alternating, m => m.SetConfiguration("SignalType", "DC")).ResultStatisticsInfo.MeanCurrentAcq, 6);
        }

        [Fact]
        public void HighLowOfARecordEndingOnAnEdgeDropsTheUnfinishedCycle()
        {
            // 1 V / 5 V square wave shifted by 25 samples: 20 edges, the last (rising, 974.5) opens no high half.
            // Nine cycles of 4 V, in volts.
            BaseBeltaraMeasurement highLow = Run("High Low", i => Scene.Square(1, 5, 100)(i + 25));
            Assert.Equal(4.0, highLow.ResultStatisticsInfo.MeanCurrentAcq, 6);
            Assert.Equal("V", highLow.ResultStatisticsInfo.Unit);
        }

        [Fact]
        public void HighLowOfANarrowLowHalfIsInterpolatedInsideThatHalf()
        {
            // 19 samples low (1 V), 81 high (5 V): the centre 10 % of the low half holds no whole sample, so its
            // level is interpolated at 40 to 60 % of that half, which lies wholly at 1 V. Nine cycles of 4 V.
            BaseBeltaraMeasurement highLow = Run("High Low", i => i % 100 < 19 ? 1 : 5);
            Assert.Equal(4.0, highLow.ResultStatisticsInfo.MeanCurrentAcq, 3);
        }

        [Theory]
        [InlineData("Low", 1.0)]
        [InlineData("High Low", 4.0)]
        public void ANarrowLowHalfThatOpensTheCycleIsInterpolatedInsideThatHalf(string name, double expected)
        {
            // 92 samples high (5 V), 8 low (1 V), falling edge first: the centre 10 % of the low half (95.1 to
            // 95.9) holds no whole sample, so its level is interpolated at 40 to 60 % of that half (to 0.01 V).
            Assert.Equal(expected, Run(name, i => i % 100 < 92 ? 5 : 1).ResultStatisticsInfo.MeanCurrentAcq, 1);
        }

        [Fact]
        public void CursorGatingTakesTheCyclesBetweenTheScopesCursorBars()
        {
            // The scope's bars stand at 10 % and 90 % (samples 100 and 900): the first edge from there is the
            // falling one at 149.5, the last the rising one at 899.5, eight cycles of 6 V pk-pk (nine ungated).
            Measure.Gated(10, 90, () =>
            {
                BaseBeltaraMeasurement pkpk = Run("Cycle PkPk", Pulse);
                Assert.Equal(6.0, pkpk.ResultStatisticsInfo.MeanCurrentAcq, 6);
                Assert.Equal(8, pkpk.ResultStatisticsInfo.PopulationCurrentAcq);
            });
        }

        [Fact]
        public void CursorGatingFromInsideACycleReadsTheHalvesBetweenTheBars()
        {
            // Bars at 25 % and 75 % (samples 250 and 750) of the 1 V / 5 V square wave: the gate opens on a low
            // half, and its rising edges at 299.5 to 599.5 open four high halves of 5 V, centres 322..327 and on.
            Measure.Gated(25, 75, () =>
            {
                BaseBeltaraMeasurement high = Run("High", Scene.Square(1, 5, 100));
                Assert.Equal(5.0, high.ResultStatisticsInfo.MeanCurrentAcq, 6);
                Assert.Equal(4, high.ResultStatisticsInfo.PopulationCurrentAcq);
            });
        }

        [Fact]
        public void AnAbsoluteReferenceOutsideTheSignalGivesTheCodesMessageAndNoResult()
        {
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            IErrorData error = null;
            ErrorResponseEventHandler handler = (s, e) => { error = e.ErrorData; return ErrorDialogResult.OK; };
            manager.ErrorResponseStateUpdated += handler;
            try
            {
                // 20 V is above 90 % of the 6 V maximum.
                BaseBeltaraMeasurement high = Run("High", Pulse, m =>
                {
                    m.SetConfiguration("EdgeSourceUnit", "Absolute");
                    m.SetConfiguration("RefLevelAbsolute", 20.0);
                });
                Assert.Equal(ResultStatus.Error, high.MeasurementStatus);
                Assert.Equal(1786, error.ErrorCode);
                Assert.StartsWith("Ref level and hysteresis are not applicable", error.ErrorDescription);
            }
            finally
            {
                manager.ErrorResponseStateUpdated -= handler;
            }
        }
    }
}
