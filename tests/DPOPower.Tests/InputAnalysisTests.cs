using System;
using System.Data;
using System.Linq;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;
using ScopeStandIn;
using Xunit;

namespace DPOPower.Tests
{
    /// <summary>
    /// The input-analysis measurements (power quality, harmonics, in-rush, input capacitance) run through the
    /// manager and the worker on mains waveforms made here.
    /// </summary>
    [Collection("Scope")]
    public class InputAnalysisTests
    {
        // 50 Hz mains, 20 us per sample (1000 samples a cycle), 10 cycles.
        private const int Count = 10000;
        private const double Step = 20e-6;
        private const double W = 2 * Math.PI * 50 * Step;

        /// <summary>230 Vrms sine on CH1; on CH2 a current of 8 A rms fundamental, 4 A rms 3rd and 2 A rms 5th.</summary>
        private static void LoadMains()
        {
            Scene.Load(Count, Step,
                Scene.Source("CH1", "V", i => 230 * Math.Sqrt(2) * Math.Sin(W * i)),
                Scene.Source("CH2", "A", i => Math.Sqrt(2) * (8 * Math.Sin(W * i) + 4 * Math.Sin(3 * W * i) + 2 * Math.Sin(5 * W * i))));
        }

        [Fact]
        public void PowerQualityGivesTruePowerAndPowerFactor()
        {
            LoadMains();
            IMeasurement meas = Measure.Single("Power Quality", SourceName.Ch1, SourceName.Ch2);

            // Irms = sqrt(8² + 4² + 2²) = 9.165 A; only the fundamental carries power: P = 230 * 8 = 1840 W;
            // PF = 1840 / (230 * 9.165) = 0.8729.
            PowerQualityResults results = (PowerQualityResults)meas.MeasResultData[0];
            Assert.Equal("230.0V", results.VoltageTable.Rows[0]["Value"]);
            Assert.Equal("9.165A", results.VoltageTable.Rows[1]["Value"]);
            Assert.Equal("1.840kW", results.CurrentTable.Rows[1]["Value"]);
            Assert.Equal("872.9m", results.CurrentTable.Rows[3]["Value"]);
        }
    
        [Fact]
        public void CurrentHarmonicsGivesHarmonicAmplitudesAgainstClassALimits()
        {
            LoadMains();
            IMeasurement meas = Measure.Single("Current Harmonics", SourceName.Ch1, SourceName.Ch2);

            // THD = sqrt(4² + 2²) / 8 = 55.90 %; Class A limits: 3rd 2.30 A, 5th 1.14 A, so both fail.
            CurrentHarmonicsResults results = (CurrentHarmonicsResults)meas.MeasResultData[0];
            Assert.Equal("55.90%", results.ResultSmallTable.Rows[2][1]);
            DataTable harmonics = results.ResultHarmonicsADiffTable;
            Assert.Equal(4.0, (double)harmonics.Rows[2][1], 3);
            Assert.Equal(2.0, (double)harmonics.Rows[4][1], 3);
            Assert.Equal("Fail", harmonics.Rows[2][4]);
            Assert.Equal("Fail", harmonics.Rows[4][4]);
            Assert.Equal("Pass", harmonics.Rows[6][4]);
        }

        [Theory]
        [InlineData("Class C", "Fail", "Fail")]
        [InlineData("Class D", "Fail", "Pass")]
        public void HarmonicLimitsFollowTheClass(string harmonicClass, string third, string fifth)
        {
            // 1 A fundamental in phase (P = 230 W), 0.9 A 3rd and 0.3 A 5th: Class A (3rd 2.30 A) passes both;
            // Class D allows 3.4 mA/W * 230 W = 0.782 A and 1.9 mA/W * 230 W = 0.437 A;
            // Class C allows 30 % * PF (0.726) * 1 A = 0.218 A and 10 % * 1 A = 0.1 A.
            Scene.Load(Count, Step,
                Scene.Source("CH1", "V", i => 230 * Math.Sqrt(2) * Math.Sin(W * i)),
                Scene.Source("CH2", "A", i => Math.Sqrt(2) * (Math.Sin(W * i) + 0.9 * Math.Sin(3 * W * i) + 0.3 * Math.Sin(5 * W * i))));
            IMeasurement meas = Measure.Select("Current Harmonics", SourceName.Ch1, SourceName.Ch2);
            meas.MeasConfigurationData[2].SetProperty("Class", harmonicClass);
            Measure.Single((BaseBeltaraMeasurement)meas);

            DataTable harmonics = ((CurrentHarmonicsResults)meas.MeasResultData[0]).ResultHarmonicsADiffTable;
            Assert.Equal(third, harmonics.Rows[2][4]);
            Assert.Equal(fifth, harmonics.Rows[4][4]);
        }

        /// <summary>
        /// The currents above at 100 samples a cycle for 80 cycles (AM14 takes 15 windows of 4 cycles or more),
        /// the AM14 standard chosen.
        /// </summary>
        private static IMeasurement SelectAm14()
        {
            double w = 2 * Math.PI / 100;
            Scene.Load(8000, 200e-6,
                Scene.Source("CH1", "V", i => 230 * Math.Sqrt(2) * Math.Sin(w * i)),
                Scene.Source("CH2", "A", i => Math.Sqrt(2) * (Math.Sin(w * i) + 0.9 * Math.Sin(3 * w * i) + 0.3 * Math.Sin(5 * w * i))));
            IMeasurement meas = Measure.Select("Current Harmonics", SourceName.Ch1, SourceName.Ch2);
            meas.MeasConfigurationData[0].SetProperty("StandardType", "AM14");
            return meas;
        }

        [Fact]
        public void Am14ClassDLimitsFollowTheMeasuredPowerFarFromTheEnteredOne()
        {
            // The true power, 230 W, is far from the 100 W entered, so Class D allows 3.4 mA/W * 230 W = 0.782 A for
            // the 3rd and 1.9 mA/W * 230 W = 0.437 A for the 5th.
            IMeasurement meas = SelectAm14();
            meas.MeasConfigurationData[2].SetProperty("Class", "Class D");
            Measure.Single((BaseBeltaraMeasurement)meas);

            DataTable harmonics = ((CurrentHarmonicsResults)meas.MeasResultData[0]).ResultHarmonicsADiffTable;
            Assert.Equal(0.782, (double)harmonics.Rows[2][2], 3);
            Assert.Equal(0.437, (double)harmonics.Rows[4][2], 3);
        }

        [Fact]
        public void Am14GivesTheRmsOfEachHarmonicAndOfTheVoltage()
        {
            // Filter off: each harmonic is its RMS in the windows of 5 whole cycles that the 80 cycles give, 1 A,
            // no 2nd, 0.9 A 3rd and 0.3 A 5th; the voltage's fundamental is 230 V.
            IMeasurement meas = SelectAm14();
            meas.MeasConfigurationData[2].SetProperty("Filter", false);
            Measure.Single((BaseBeltaraMeasurement)meas);

            CurrentHarmonicsResults results = (CurrentHarmonicsResults)meas.MeasResultData[0];
            Assert.Equal(1.0, (double)results.ResultHarmonicsADiffTable.Rows[0][1], 3);
            Assert.Equal(0.0, (double)results.ResultHarmonicsADiffTable.Rows[1][1], 3);
            Assert.Equal(0.9, (double)results.ResultHarmonicsADiffTable.Rows[2][1], 3);
            Assert.Equal(0.3, (double)results.ResultHarmonicsADiffTable.Rows[4][1], 3);
            Assert.Contains(results.ResultSmallTable.Rows.Cast<DataRow>(), r => "V⒡ rms".Equals(r[0]) && "230.0V".Equals(r[1]));
        }

        [Fact]
        public void Am14FilterKeepsTheLevelOfASteadyCurrent()
        {
            // Filter on (as by default): smoothing a steady current from its first window, the average (column 1)
            // and the peak (column 4) of the smoothed values are its level, 0.9 A for the 3rd and 0.3 A for the 5th.
            IMeasurement meas = SelectAm14();
            Measure.Single((BaseBeltaraMeasurement)meas);

            DataTable harmonics = ((CurrentHarmonicsResults)meas.MeasResultData[0]).ResultHarmonicsADiffTable;
            Assert.Equal(0.9, (double)harmonics.Rows[2][1], 3);
            Assert.Equal(0.9, (double)harmonics.Rows[2][4], 3);
            Assert.Equal(0.3, (double)harmonics.Rows[4][1], 3);
            Assert.Equal(0.3, (double)harmonics.Rows[4][4], 3);
        }

        [Fact]
        public void CurrentHarmonicsUnderMilUsesItsCustomLineFrequency()
        {
            // MIL 1399 with the frequency type set to Custom at 60 Hz: the run uses 60 Hz, not the 50 Hz measured.
            LoadMains();
            IMeasurement meas = Measure.Select("Current Harmonics", SourceName.Ch1, SourceName.Ch2);
            meas.MeasConfigurationData[0].SetProperty("StandardType", "MIL 1399");
            meas.MeasConfigurationData[0].SetProperty("FreqType", "Custom");
            meas.MeasConfigurationData[0].SetProperty("UserLineFrequency", 60.0);
            Measure.Single((BaseBeltaraMeasurement)meas);

            Assert.EndsWith(" 60)", ((CurrentHarmonicsResults)meas.MeasResultData[0]).MeasurementName);
        }

        [Fact]
        public void TotalPowerQualityGivesPowerAndHarmonics()
        {
            LoadMains();
            IMeasurement meas = Measure.Single("Total Power Quality", SourceName.Ch1, SourceName.Ch2);

            // Same waveforms as power quality and current harmonics: 1840 W, 2108 VA, 3rd harmonic 4 A.
            CurrentHarmonicsResults results = (CurrentHarmonicsResults)meas.MeasResultData[0];
            Assert.Contains(results.ResultSmallTable.Rows.Cast<DataRow>(), r => "True Power".Equals(r[0]) && "1.840kW".Equals(r[1]));
            Assert.Contains(results.ResultSmallTable.Rows.Cast<DataRow>(), r => "Apparent Power".Equals(r[0]) && "2.108kVA".Equals(r[1]));
            Assert.Equal(4.0, (double)results.ResultHarmonicsADiffTable.Rows[2][1], 3);
        }

        [Fact]
        public void VoltageHarmonicsGivesThdAndHarmonicVolts()
        {
            // 230 V fundamental with a 23 V 3rd harmonic: THD = 10 %.
            Scene.Load(Count, Step, Scene.Source("CH1", "V", i => Math.Sqrt(2) * (230 * Math.Sin(W * i) + 23 * Math.Sin(3 * W * i))));
            IMeasurement meas = Measure.Single("Voltage Harmonics", SourceName.Ch1);

            VoltageHarmonicsResults results = (VoltageHarmonicsResults)meas.MeasResultData[0];
            Assert.Equal("10.00%", results.ResultSmallTable.Rows[0][1]);
            Assert.Equal(23.0, Convert.ToDouble(results.ResultHarmonicsADiffTable.Rows[2][2]), 3);
        }

        /// <summary>
        /// Voltage Harmonics with the fixed 60 Hz chosen as the line frequency panel sets it (the frequency, then the
        /// type "Fixed"): the harmonics are taken at 60 Hz, not at the 50 Hz measured.
        /// </summary>
        [Fact]
        public void VoltageHarmonicsUsesTheChosenFixedLineFrequency()
        {
            LoadMains();
            IMeasurement meas = Measure.Select("Voltage Harmonics", SourceName.Ch1);
            meas.MeasConfigurationData[0].SetProperty("LineFrequency", 60.0);
            meas.MeasConfigurationData[0].SetProperty("FreqType", "Fixed");
            Measure.Single((BaseBeltaraMeasurement)meas);

            DataTable overview = ((VoltageHarmonicsResults)meas.MeasResultData[0]).ResultSmallTable;
            Assert.Contains(overview.Rows.Cast<DataRow>(), r => "Harmonic Frequency".Equals(r[0]) && "60.00Hz".Equals(r[1]));
        }

        /// <summary>The Voltage Harmonics line frequency panel shows a saved custom frequency of 55 Hz.</summary>
        [Fact]
        public void LineFrequencyPanelShowsTheSavedCustomFrequency()
        {
            var config = new Beltara.Scope.Applications.DPOPower.PowerData.Configurations.LineFrequencyConfig();
            config.FreqType = "Custom";
            config.UserLineFrequency = 55;
            using (LineFrequencyUserControl panel = new LineFrequencyUserControl(config))
            {
                var custom = (Zalrotor.Scope.UI.CommonControls.BeltaraDisplay)panel.Controls.Find("m_CustomLineFrequencyBeltaraDisplay", true)[0];
                Assert.Equal("55 Hz", custom.UICurrentStringValue);
            }
        }

        /// <summary>The line frequency panel shows a saved fixed 60 Hz with its 60Hz button checked.</summary>
        [Fact]
        public void LineFrequencyPanelShowsTheSavedFixedFrequency()
        {
            var config = new Beltara.Scope.Applications.DPOPower.PowerData.Configurations.LineFrequencyConfig();
            config.LineFrequency = 60;
            config.FreqType = "Fixed";
            using (LineFrequencyUserControl panel = new LineFrequencyUserControl(config))
            {
                var pad = (Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad)panel.Controls.Find("m_LineFrequencyButtonPad", true)[0];
                Assert.Equal("60Hz", panel.GetValueForButtonPad(pad));
            }
        }

        [Fact]
        public void InRushCurrentGivesThePeakOfEachCycle()
        {
            // Half cycles of 30 A, -20 A and 10 A, then 2 A: the levels (50 % of -20..30 A = 5 A) take the first three.
            double[] amplitudes = { 30, 20, 10 };
            Scene.Load(Count, Step, Scene.Source("CH1", "A", i => (i / 500 < 3 ? amplitudes[i / 500] : 2) * Math.Sin(W * i)));
            IMeasurement meas = Measure.Single("In Rush Current", SourceName.Ch1);

            DataTable peaks = ((InRushCurrentResults)meas.MeasResultData[0]).PeakTable;
            Assert.Equal(3, peaks.Rows.Count);
            Assert.Equal("30.00A", peaks.Rows[0][1]);
            Assert.Equal("-20.00A", peaks.Rows[1][1]);
        }

        [Fact]
        public void InRushPlotDataEndsAfterTheLastCycleAndStartsAgainAtKeyZero()
        {
            var data = new Beltara.Scope.Applications.DPOPower.InputAnalysis.InrushCurrrentData(0);
            data.TimeBase = new[] { new double[] { 1 }, new double[] { 2 } };
            data.GetPlotDataX(0);
            Assert.Equal(1, data.GetPlotDataX(1)[0]);
            Assert.Equal(2, data.GetPlotDataX(2)[0]);
            Assert.Null(data.GetPlotDataX(3));
            data.GetPlotDataX(0);
            Assert.Equal(1, data.GetPlotDataX(1)[0]);
        }

        [Fact]
        public void InRushCurrentDetailsAreGoneAfterClearUntilTheNextRun()
        {
            Scene.Load(Count, Step, Scene.Source("CH1", "A", i => 30 * Math.Sin(W * i)));
            BaseBeltaraMeasurement meas = Measure.Single("In Rush Current", SourceName.Ch1);
            Assert.NotNull(meas.GetResultsPanel(ResultsType.DetailedResults));

            PowerMeasurementManager.Instance.ClearMeasurementResults(ClearType.Clear);
            Assert.Null(meas.GetResultsPanel(ResultsType.DetailedResults));

            Measure.Single(meas);
            Assert.NotNull(meas.GetResultsPanel(ResultsType.DetailedResults));
        }

        [Fact]
        public void InRushCurrentOnAMathSourceIsMeasured()
        {
            // Math1 = Ch1, a 10 A square wave: the in-rush peak is 10 A (the autoset is for live channels only).
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "A", Scene.Square(0, 10, 100)));
            ScopeDevice.Instance.SetParameter("mathWfmMgr.exprMath", 0, "Ch1");
            IMeasurement meas = Measure.Single("In Rush Current", SourceName.Math1);

            Assert.Equal(10, ((BaseBeltaraMeasurement)meas).ResultStatisticsInfo.MaxCurrentAcq, 6);
        }

        [Fact]
        public void InRushCurrentCursorsFrameThePickedCycle()
        {
            // As the results panel does on a click of the 2nd row: the split cursors go on CH1 around the
            // -20 A half cycle (peak at 15 ms), from where the 30 A half cycle falls below 5 A (9.47 ms) to
            // where the 10 A one rises above it (21.67 ms).
            double[] amplitudes = { 30, 20, 10 };
            Scene.Load(Count, Step, Scene.Source("CH1", "A", i => (i / 500 < 3 ? amplitudes[i / 500] : 2) * Math.Sin(W * i)));
            IMeasurement meas = Measure.Single("In Rush Current", SourceName.Ch1);

            meas.LinkCursorOnScope(new bool[4], new int[4], new double[] { 1, 0, 0, 0 }, true, false, CursorPosition.Cycle);
            Assert.Equal("ON", ScopeDevice.Instance.GetParameter("cursorMgr.state", 0));
            Assert.InRange(ScopeDevice.Instance.GetNumber("cursorMgr.cursor1VBarPosReadOut", 0), 9.4e-3, 9.5e-3);
            Assert.InRange(ScopeDevice.Instance.GetNumber("cursorMgr.cursor2VBarPosReadOut", 0), 21.6e-3, 21.7e-3);
        }

        [Fact]
        public void InputCapacitanceGivesChargeOverVoltage()
        {
            // 100 V through 10 ohm into 1000 uF (tau 10 ms) from 2 ms on: C = Q / V = 1000 uF.
            Scene.Load(Count, Step,
                Scene.Source("CH1", "V", i => i < 100 ? 0 : 100 * (1 - Math.Exp(-(i - 100) * Step / 0.01))),
                Scene.Source("CH2", "A", i => i < 100 ? 0 : 10 * Math.Exp(-(i - 100) * Step / 0.01)));
            IMeasurement meas = Measure.Single("Input Capacitance", SourceName.Ch1, SourceName.Ch2);

            Assert.InRange(((BaseBeltaraMeasurement)meas).ResultStatisticsInfo.MeanCurrentAcq, 0.995e-3, 1.01e-3);
        }

        [Fact]
        public void InputCapacitanceOfAShortChargeIsQOverVAtEverySampleOfTheRegion()
        {
            // 1 A from sample 100 to 109 (edges at 99.5 and 109.5) into 1 uF, 1 us a sample: the voltage rises 1 V a
            // sample from 99.5, so Q / V is 1 uF at each of the region's sample steps (and no step gives 0).
            Scene.Load(1000, 1e-6,
                Scene.Source("CH1", "V", i => i < 100 ? 0 : i < 110 ? i - 99.5 : 10),
                Scene.Source("CH2", "A", i => i >= 100 && i < 110 ? 1 : 0));
            IMeasurement meas = Measure.Single("Input Capacitance", SourceName.Ch1, SourceName.Ch2);

            Assert.Equal(1e-6, ((BaseBeltaraMeasurement)meas).ResultStatisticsInfo.MeanCurrentAcq, 12);
        }
    }
}
