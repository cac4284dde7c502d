using System;
using System.Collections.Generic;
using System.Threading;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Support;
using Xunit;
using Zalrotor.Scope.UI.Constants;

namespace DPOPower.Tests
{
    /// <summary>
    /// The magnetics measurements on an inductor: a +-10 V square voltage on CH1 (100 us period, 1 us per sample)
    /// and the triangular current it drives through L = 1 mH on CH2 (dI = V dt / L = 0.01 A a sample).
    /// </summary>
    [Collection("Scope")]
    public class MagneticsTests
    {
        private const double L = 1e-3;
        private const int Count = 2000;
        private const double Step = 1e-6;

        /// <summary>
        /// The current is the running trapezoid integral of the voltage over L, centred on zero, plus V / R of a
        /// resistor across the winding (none when R is infinite).
        /// </summary>
        private static void LoadInductor(double r = double.PositiveInfinity)
        {
            Func<int, double> volts = Scene.Square(-10, 10, 100);
            double[] current = new double[Count];
            for (int i = 1; i < Count; i++)
            {
                current[i] = current[i - 1] + (volts(i) + volts(i - 1)) / 2 * Step / L;
            }
            double mean = 0;
            foreach (double c in current) mean += c / Count;
            Scene.Load(Count, Step, Scene.Source("CH1", "V", volts), Scene.Source("CH2", "A", i => current[i] - mean + volts(i) / r),
                Scene.Source("CH3", "A", i => current[i] - mean));
        }

        /// <summary>Voltage on CH1, current on CH2, Single.</summary>
        private static BaseBeltaraMeasurement Run(BaseBeltaraMeasurement measurement)
        {
            measurement.SetSource(0, SourceName.Ch1);
            measurement.SetSource(1, SourceName.Ch2);
            return Measure.Single(measurement);
        }

        private static BaseBeltaraMeasurement Run(string name)
        {
            return Run(Measure.Select(name));
        }

        [Fact]
        public void InductanceIsFluxOverCurrent()
        {
            LoadInductor();
            BaseBeltaraMeasurement inductance = Run("Inductance");
            Assert.Equal(L, inductance.ResultStatisticsInfo.MeanCurrentAcq, 5);
        }

        private static BaseBeltaraMeasurement RunMagneticProperty(string edgeSource, Action<BaseBeltaraMeasurement> configure = null)
        {
            LoadInductor();
            BaseBeltaraMeasurement property = Measure.Select("Magnetic Property");
            property.MeasConfigurationData[1].SetProperty("CrossSectionArea", 1e-4);
            property.MeasConfigurationData[1].SetProperty("MagneticLength", 0.1);
            property.MeasConfigurationData[2].SetProperty("NoOfTurns", 10.0);
            property.MeasConfigurationData[0].SetProperty("PhyCharSource", edgeSource);
            configure?.Invoke(property);
            return Run(property);
        }

        /// <summary>
        /// 10 turns on a core of 1 cm2 and 10 cm: B = flux linkage / (N A) peaks at 2.45e-4 Vs / 1e-3 m2 = 0.245 T
        /// (H = N I / l peaks at 10 * 0.245 A / 0.1 m = 24.5 A/m), whether the cycles are found on the voltage or on
        /// the current.
        /// </summary>
        [Theory]
        [InlineData("Ch1")]
        [InlineData("Ch2")]
        public void MagneticPropertyGivesPeakFluxDensity(string edgeSource)
        {
            BaseBeltaraMeasurement property = RunMagneticProperty(edgeSource);
            Assert.InRange(property.ResultStatisticsInfo.MeanCurrentAcq, 0.24, 0.25);
        }

        /// <summary>
        /// A second winding of 5 turns on CH3 (carrying the primary's current) is saved and read back as a "More" winding
        /// file: the net current is I + 5 / 10 I, so H = N I / l peaks at 10 * 1.5 * 0.245 A / 0.1 m = 36.75 A/m while B
        /// stays 0.245 T.
        /// </summary>
        [Fact]
        public void MoreWindingsAddToTheMagnetisingCurrent()
        {
            BaseBeltaraMeasurement property = RunMagneticProperty("Ch1", m =>
            {
                m.MeasConfigurationData[2].SetProperty("NoOfWinding", "Multiple");
                m.MeasConfigurationData[2].SetProperty("MultiNoOfWinding", "More");
                MagneticPropertySourceConfig source = (MagneticPropertySourceConfig)m.MeasConfigurationData[0];
                source.MoreWindingsSource = "Ch3";
                source.NumOfTurns = 5;
                source.AddMoreWindingsInfo();
                source.YesNo = "No";
            });
            MagneticPropertyResults results = (MagneticPropertyResults)property.MeasResultData[0];
            Assert.Equal(36.75, results.Hmax, 2);
            Assert.InRange(results.Bpeak, 0.24, 0.25);
        }

        /// <summary>Mistaken inputs give the code's own message: no edges on a DC voltage, an edge source that is neither V nor I.</summary>
        [Fact]
        public void MistakenInputsGiveTheCodesMessage()
        {
            Scene.Load(Count, Step, Scene.Source("CH1", "V", i => 5.0), Scene.Source("CH2", "A", i => 1.0));
            Assert.Equal(1795, Run("Inductance").GetLastError().ErrorCode);

            Assert.Equal(1769, RunMagneticProperty("Ch3").GetLastError().ErrorCode);
        }

        /// <summary>A Magnetic Property run that fails (edge source Ch3, message 1769) gives its caller the status it stores, not Success.</summary>
        [Fact]
        public void AFailedMagneticPropertyRunGivesItsCallerNoSuccess()
        {
            BaseBeltaraMeasurement property = RunMagneticProperty("Ch3");
            DataStore store = new DataStore();
            ResultStatus status;
            property.Execute(new List<INormalizedVector> { (INormalizedVector)store.Open("CH1"), (INormalizedVector)store.Open("CH2") },
                out status, new CancellationTokenSource(), SequenceMode.SingleRun);

            Assert.Equal(ResultStatus.NotAvailable, property.MeasurementStatus);
            Assert.Equal(ResultStatus.NotAvailable, status);
        }
    
        /// <summary>With 100 ohm across the winding the loss is V^2 / R = 100 / 100 = 1 W; the inductor adds none.</summary>
        [Fact]
        public void MagneticLossIsMeanPower()
        {
            LoadInductor(100);
            BaseBeltaraMeasurement loss = Run("Magnetic Loss");
            Assert.InRange(loss.ResultStatisticsInfo.MeanCurrentAcq, 0.99, 1.01);
        }

        /// <summary>A DC record holds no whole period, so the loss is the mean power of the record: 10 V * 0.1 A = 1 W.</summary>
        [Fact]
        public void MagneticLossOfADcRecordIsItsMeanPower()
        {
            Scene.Load(Count, Step, Scene.Source("CH1", "V", i => 10.0), Scene.Source("CH2", "A", i => 0.1));
            BaseBeltaraMeasurement loss = Run("Magnetic Loss");
            Assert.Equal(1.0, loss.ResultStatisticsInfo.MeanCurrentAcq, 9);
        }

        /// <summary>The integral of V rises over each +10 V half cycle by 10 V * 49 us = 4.9e-4 Vs (= L dI).</summary>
        [Fact]
        public void IvsIntegralVGivesPeakFlux()
        {
            LoadInductor();
            BaseBeltaraMeasurement locus = Run("I vs \u222BV");
            Assert.Equal(4.9e-4, locus.ResultStatisticsInfo.MeanCurrentAcq, 6);
        }

        /// <summary>With cursor gating over the whole record (bars at 0 % and 100 %) the peak flux is the same.</summary>
        [Fact]
        public void IvsIntegralVGatedOverTheWholeRecordGivesPeakFlux()
        {
            LoadInductor();
            Measure.Gated(0, 100, () =>
            {
                BaseBeltaraMeasurement locus = Run("I vs \u222BV");
                Assert.Equal(4.9e-4, locus.ResultStatisticsInfo.MeanCurrentAcq, 6);
            });
        }

        /// <summary>
        /// The Physical Char 2 panel shows the configured winding sources in its drop-downs, whose items come from
        /// the measurement's sources: the third winding's default "Unused" is the last of Ch1..Ch4, Unused.
        /// </summary>
        [Fact]
        public void PhysicalChar2PanelShowsTheConfiguredWindingSources()
        {
            var panel = (BaseUserControl)Measure.Select("Magnetic Property").GetConfigPanel(ConfigurationType.PhysicalChars2);
            panel.UpdateAllTheControls();
            var winding3 = (Zalrotor.Scope.UI.CommonControls.BeltaraDropDown)panel.Controls.Find("m_winding3SourceBeltaraDropDown", true)[0];
            Assert.Equal("Unused", winding3.UICurrentStringValue);
        }

        /// <summary>
        /// A 6-sample record (two edges) holds no full magnetic cycle: the code's own 1804 (acquire a longer record) is
        /// the only message.
        /// </summary>
        [Fact]
        public void ARecordWithoutAFullCycleGivesNoMagneticCyclesFound()
        {
            Scene.Load(6, Step, Scene.Source("CH1", "V", Scene.Square(-10, 10, 4)), Scene.Source("CH2", "A", Scene.Square(-1, 1, 4)));
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            List<int> codes = new List<int>();
            ErrorResponseEventHandler handler = (s, e) => { codes.Add(e.ErrorData.ErrorCode); return ErrorDialogResult.OK; };
            manager.ErrorResponseStateUpdated += handler;
            try
            {
                Run("Magnetic Property");
                Assert.Equal(new[] { 1804 }, codes);
            }
            finally
            {
                manager.ErrorResponseStateUpdated -= handler;
            }
        }
    }
}
