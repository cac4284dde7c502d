using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Xunit;

namespace DPOPower.Tests
{
    /// <summary>
    /// The output-analysis measurements (line and switching ripple, spectral analysis, turn-on
    /// time) run through the manager and the worker on scenes made here.
    /// </summary>
    [Collection("Scope")]
    public class OutputAnalysisTests
    {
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

        /// <summary>
        /// 12 V DC with a 0.5 V (amplitude) 100 Hz line ripple and a 0.05 V 100 kHz switching
        /// ripple, 2.5 us per sample, two line cycles: both peaks meet at 12.55 V and 11.45 V.
        /// </summary>
        private static void LoadRippleScene()
        {
            Scene.Load(8000, 2.5e-6, Scene.Source("CH1", "V",
                i => 12 + 0.5 * Math.Cos(2 * Math.PI * i / 4000.0) + 0.05 * Math.Cos(Math.PI * i / 2.0)));
        }

        [Fact]
        public void LineRippleGivesThePeakDeviationsAboutTheMean()
        {
            LoadRippleScene();
            BaseBeltaraMeasurement ripple = RunSingle("Line Ripple", SourceName.Ch1);

            Assert.Equal(ResultStatus.Success, ripple.MeasurementStatus);
            Assert.Equal(0.55, ripple.ResultStatisticsInfo.MaxCurrentAcq, 4);
            Assert.Equal(-0.55, ripple.ResultStatisticsInfo.MinCurrentAcq, 4);
            Assert.Equal(1.1, ripple.ResultStatisticsInfo.Peak2PeakCurrentAcq, 4);
        }

        [Fact]
        public void SwitchingRippleGivesThePeakDeviationsAboutTheMean()
        {
            LoadRippleScene();
            BaseBeltaraMeasurement ripple = RunSingle("Switching Ripple", SourceName.Ch1);

            Assert.Equal(ResultStatus.Success, ripple.MeasurementStatus);
            Assert.Equal(1.1, ripple.ResultStatisticsInfo.Peak2PeakCurrentAcq, 4);
        }

        /// <summary>
        /// 1 V at 10 kHz plus 0.5 V at 30 kHz, 1 us per sample, 1000 samples: whole cycles in the
        /// record, so each tone falls on one bin of 1 kHz and reads its RMS, 0.7071 V and 0.3536 V.
        /// </summary>
        [Fact]
        public void SpectralAnalysisFindsTheTonesAndTheirRmsAmplitudes()
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V",
                i => Math.Sin(2 * Math.PI * i / 100.0) + 0.5 * Math.Sin(2 * Math.PI * i / (100.0 / 3))));
            BaseBeltaraMeasurement spectral = RunSingle("Spectral Analysis", SourceName.Ch1);

            Assert.Equal(ResultStatus.Success, spectral.MeasurementStatus);
            SpectralAnalysisResults results = (SpectralAnalysisResults)spectral.MeasResultData[0];
            Assert.Equal("10.00kHz", results.SpectralAnalysisTable.Rows[0][0]);
            Assert.Equal("707.1mV", results.SpectralAnalysisTable.Rows[0][1]);
            Assert.Equal("30.00kHz", results.SpectralAnalysisTable.Rows[1][0]);
            Assert.Equal("353.6mV", results.SpectralAnalysisTable.Rows[1][1]);
        }
    }
}
