using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using ScopeStandIn;
using Xunit;

namespace DPOPower.Tests
{
    /// <summary>
    /// The switching-analysis measurements (Switching Loss, Hi-Power Finder, RDS(on), dv/dt, di/dt, SOA, SOA X-Y)
    /// run through the manager and worker as the control window drives them.
    /// </summary>
    [Collection("Scope")]
    public class SwitchingAnalysisTests
    {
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

        /// <summary>Mask (voltage, current) points of a rectangle from (v0, i0) to (v1, i1).</summary>
        private static void SetMask(BaseBeltaraMeasurement soa, params double[] points)
        {
            MaskConfig mask = (MaskConfig)soa.MeasConfigurationData[0];
            for (int i = 0; i < points.Length; i += 2)
            {
                mask.SetMaskXYValues(-1, points[i], points[i + 1]);
            }
        }

        [Fact]
        public void SwitchingLossComputesTurnOnTurnOffAndConductionLoss()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = Measure.Single("Switching Loss", SourceName.Ch1, SourceName.Ch2);

            // Conduction (Auto mode, MOSFET, 0.02 ohm): I^2 R t = 100 * 0.02 * 4.8 us = 9.6 uJ, 0.96 W at 100 kHz.
            SwitchingLossResults r = (SwitchingLossResults)m.MeasResultData[0];
            Assert.Equal("9.600µJ", r.EnergyTable.Rows[2]["Average"]);
            // Each crossover: 200 ns * 10 * (50 - 33) = 34 uJ, so about (34 + 34 + 9.6) uJ * 100 kHz = 7.76 W a cycle.
            Assert.Equal(7.76, m.ResultStatisticsInfo.MeanCurrentAcq, 0.1);
        }

        [Fact]
        public void SwitchingLossWithAnRdsOnProfileGrowsRdsOnWithTheCurrent()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = Measure.Select("Switching Loss", SourceName.Ch1, SourceName.Ch2);
            // The Rds(On) Setup dialog of a User MOSFET with Use Profile: Rds(on) = 0.05 + 0.01 * I.
            PwmDeviceUserProfileConfig device = (PwmDeviceUserProfileConfig)m.MeasConfigurationData[0];
            device.DeviceMode = Beltara.Scope.Applications.DPOPower.PowerConstants.DeviceMode.User;
            device.UseProfile = true;
            device.RDSMin = 0.05;
            device.RDSCoEfficient = 0.01;
            Measure.Single(m);

            // At 10 A, 0.15 ohm: 100 * 0.15 * 4.8 us = 72 uJ.
            Assert.Equal("72.00µJ", ((SwitchingLossResults)m.MeasResultData[0]).EnergyTable.Rows[2]["Average"]);
        }

        [Fact]
        public void SwitchingLossOfAPChannelDeviceOnPositiveSignalsComputesTheConductionLoss()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = Measure.Select("Switching Loss", SourceName.Ch1, SourceName.Ch2);
            ((HiPowerFinderOnOffLevelConfig)m.MeasConfigurationData[1]).OnOffLevelDeviceType = "P-Channel";
            Measure.Single(m);

            // Neither signal is negative, so the P-Channel check passes them: 9.6 uJ as for an N-Channel device.
            Assert.Equal("9.600µJ", ((SwitchingLossResults)m.MeasResultData[0]).EnergyTable.Rows[2]["Average"]);
        }

        [Fact]
        public void DvDtMeasuresEveryRisingAndFallingEdge()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = Measure.Single("dv/dt", SourceName.Ch1);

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
            BaseBeltaraMeasurement m = Measure.Single("di/dt", SourceName.Ch2);

            // Current edges: 10 A in 200 ns, +-50 MA/s.
            RiseFallEdgesResults r = (RiseFallEdgesResults)m.MeasResultData[0];
            Assert.Equal(6, r.RisingEdgesTable.Rows.Count);
            Assert.Equal(6, r.FallingEdgesTable.Rows.Count);
            Assert.Equal(5e7, m.ResultStatisticsInfo.MaxCurrentAcq, 1e5);
            Assert.Equal(-5e7, m.ResultStatisticsInfo.MinCurrentAcq, 1e5);
        }

        [Fact]
        public void RdsOnStaticIsVoltageOverCurrent()
        {
            // Current saws from 2 to 11.9 A, the voltage across the switch is 0.05 ohm times it.
            Scene.Load(2000, 1e-8,
                Scene.Source("CH1", "V", i => 0.05 * (2 + (i % 100) * 0.1)),
                Scene.Source("CH2", "A", i => 2 + (i % 100) * 0.1));
            BaseBeltaraMeasurement m = Measure.Single("RDS(on)", SourceName.Ch1, SourceName.Ch2);

            Assert.Equal(ResultStatus.Success, m.MeasurementStatus);
            Assert.Equal(0.05, m.ResultStatisticsInfo.MeanCurrentAcq, 9);
        }

        [Fact]
        public void RdsOnDynamicOnDcSignalsGivesTheCodesMessage()
        {
            Scene.Load(2000, 1e-8, Scene.Source("CH1", "V", i => 0.5), Scene.Source("CH2", "A", i => 10));
            BaseBeltaraMeasurement m = Measure.Select("RDS(on)", SourceName.Ch1, SourceName.Ch2);
            ((ResistanceConfig)m.MeasConfigurationData[0]).ResistanceMethod = false;
            Measure.Single(m);

            Assert.Equal(1818, m.GetLastError().ErrorCode);
            Assert.StartsWith("Make sure input signals are not DC", m.GetLastError().ErrorDescription);
        }

        [Fact]
        public void HiPowerFinderFindsThePeakSwitchingPower()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = Measure.Single("Hi-Power Finder", SourceName.Ch1, SourceName.Ch2);

            // Mid-crossover, sample 10 of 20: 50.5 V * 5 A = 252.5 W, at every edge.
            Assert.Equal(252.5, m.ResultStatisticsInfo.MaxCurrentAcq, 6);
            Assert.Equal(252.5, m.ResultStatisticsInfo.MinCurrentAcq, 6);
            // The power waveform its cursors measure energy on is the scope's math channel (Math1 by default).
            Assert.Equal("Ch1*Ch2", ScopeDevice.Instance.GetParameter("mathWfmMgr.exprMath", 0));
        }

        [Fact]
        public void HiPowerFinderWithoutACurrentWaveformGivesTheCodesMessage()
        {
            LoadSwitchingPair();
            // The scene holds nothing on CH3: an empty current waveform beside a 6000-sample voltage.
            BaseBeltaraMeasurement m = Measure.Single("Hi-Power Finder", SourceName.Ch1, SourceName.Ch3);

            Assert.Equal(ResultStatus.NotAvailable, m.MeasurementStatus);
            Assert.Equal(1701, m.GetLastError().ErrorCode);
        }

        [Fact]
        public void SoaCountsTrajectoryPointsInsideTheMask()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = Measure.Select("SOA", SourceName.Ch1, SourceName.Ch2);
            // 42..58 V, 4.2..5.8 A: three points of each crossover, (45.55 V, 5.5 A), (50.5, 5), (55.45, 4.5);
            // twelve crossovers give 36 hits.
            SetMask(m, 42, 4.2, 58, 4.2, 58, 5.8, 42, 5.8);
            Measure.Single(m);

            Assert.Equal(36, m.ResultStatisticsInfo.MeanCurrentAcq);
            Assert.Equal("36", ((SOAResults)m.MeasResultData[0]).MaskHitsTable.Rows[0]["Value"]);
        }

        /// <summary>
        /// Of two SOA measurements, the second is removed: the first keeps the shared overlay, so the Clear button's
        /// clear of the plots and the overlay's plot info still work.
        /// </summary>
        [Fact]
        public void SoaKeepsItsOverlayWhenASecondSoaIsRemoved()
        {
            BaseBeltaraMeasurement m = Measure.Select("SOA", SourceName.Ch1, SourceName.Ch2);
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.AddMeasurementToActiveList("SOA");
            manager.RemoveMeasurementFromActiveList(1);

            manager.ClearMeasurementPlots(ClearType.Clear);
            Assert.NotNull(m.GetPlotInfo("SOA Overlay"));
        }

        [Fact]
        public void SoaRejectsAMaskOnAStraightLine()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = Measure.Select("SOA", SourceName.Ch1, SourceName.Ch2);
            SetMask(m, 0, 0, 50, 5, 100, 10);
            Measure.Single(m);

            Assert.Equal(ResultStatus.NotAvailable, m.MeasurementStatus);
            Assert.Equal(1813, m.GetLastError().ErrorCode);
            Assert.StartsWith("Invalid Mask points.", m.GetLastError().ErrorDescription);
        }

        [Fact]
        public void SoaWithoutACurrentWaveformIsAnError()
        {
            LoadSwitchingPair();
            // The scene holds nothing on CH3: the algorithm stops at its 1004 after it has set up an empty output.
            BaseBeltaraMeasurement m = Measure.Single("SOA", SourceName.Ch1, SourceName.Ch3);

            Assert.Equal(1004, m.GetLastError().ErrorCode);
            Assert.Equal(ResultStatus.Error, m.MeasurementStatus);
        }

        [Fact]
        public void SoaXySwitchesTheDisplayToXyAndClearRestoresIt()
        {
            LoadSwitchingPair();
            ScopeUtility.SetDisplayFomrat("DSYytFormat");
            ScopeUtility.SetDisplayPersistance("DSYoff");
            BaseBeltaraMeasurement m = Measure.Single("SOA X-Y (DPX)", SourceName.Ch1, SourceName.Ch2);

            Assert.Equal("DSYxyFormat", ScopeUtility.GetDisplayFomrat());
            Assert.Equal("DSYinfinite", ScopeUtility.GetDisplayPersistance());
            PowerMeasurementManager.Instance.ClearMeasurementResults(ClearType.Clear);
            Assert.Equal("DSYytFormat", ScopeUtility.GetDisplayFomrat());
            Assert.Equal("DSYoff", ScopeUtility.GetDisplayPersistance());
        }

        [Fact]
        public void HiPowerFinderMoreMeasuresTheEnergyBetweenTheSwitchingPairCursors()
        {
            LoadSwitchingPair();
            BaseBeltaraMeasurement m = Measure.Single("Hi-Power Finder", SourceName.Ch1, SourceName.Ch2);
            Beltara.Scope.Applications.Common.Interfaces.IMeasurementResult r = m.MeasResultData[0];
            r.SetProperty("ProcStatus", "start");
            bool prev, next;
            System.Data.DataTable table;
            double onTime, energy;
            new Beltara.Scope.Applications.DPOPower.PowerData.ScopeUtilities().SwitchFinder(r, out prev, out next, out table, out onTime, out energy);
            for (int t = 0; t < 100 && (string)r.GetProperty("ProcStatus") != "done"; t++)
            {
                System.Threading.Thread.Sleep(100);
            }

            // The first on-time pair, turn-on peak 910 to turn-off peak 1410 (cursors 15.17 % and 23.5 %): half of
            // each crossover (17.21 uJ each) and 480 samples of 10 W conduction (48 uJ) in 5 us.
            Assert.Equal("5.000µ", r.GetProperty("OnTime"));
            Assert.Equal("82.42µ", r.GetProperty("Energy"));
        }

        [Fact]
        public void DvDtOfASignalWithNoEdgesGivesNoEdgesFound()
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V", i => 1.0));
            BaseBeltaraMeasurement m = Measure.Single("dv/dt", SourceName.Ch1);
            Assert.Equal(ResultStatus.Error, m.MeasurementStatus);
            Assert.Equal(1795, m.GetLastError().ErrorCode);
        }

        /// <summary>The Switching Loss results panel opens on a result that has no loss tables yet.</summary>
        [Fact]
        public void SwitchingLossResultsPanelOpensBeforeAnyLossTable()
        {
            Assert.Null(Record.Exception(() => new SwitchingLossResultsUserControl(new SwitchingLossResults()).Dispose()));
        }

        /// <summary>Hi-Power Finder peaks 9, 7, 5, 3, 1 W, Start 4 W, End 8 W: Update lists the peaks between, 7 and 5 W.</summary>
        [Fact]
        public void HiPowerFinderUpdateListsThePeaksBetweenStartAndEnd()
        {
            HiPowerFinderResults r = new HiPowerFinderResults();
            r.AddSummaryResults(9, "W", 1, "W", 5);
            r.AddPeakResults(new double[] { 9, 7, 5, 3, 1 });
            r.PeakIndexArraySorted = new[] { 0, 1, 2, 3, 4 };
            using (HPFPeakFinderResultsUserControl panel = new HPFPeakFinderResultsUserControl(r))
            {
                r.StartRange = 4;
                r.EndRange = 8;
                ((System.Windows.Forms.Button)panel.Controls.Find("mUpdateButton", true)[0]).PerformClick();
            }

            Assert.Equal(2, r.TempPeakValueTable.Rows.Count);
            Assert.Equal(7, r.SelectedValue);
        }
    }
}
