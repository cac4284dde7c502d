using System;
using System.Linq;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis;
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
        private static BaseBeltaraMeasurement RunSingle(string name, SourceName source, Action<IConfiguration> configure = null)
        {
            BaseBeltaraMeasurement measurement = Measure.Select(name, source);
            if (configure != null)
            {
                configure(measurement.MeasConfigurationData[0]);
            }
            return Measure.Single(measurement);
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
            BaseBeltaraMeasurement ripple = RunSingle("Line Ripple", SourceName.Ch1,
                config => config.SetProperty("LineRippleFreq", 100.0));

            Assert.Equal(ResultStatus.Success, ripple.MeasurementStatus);
            Assert.Equal(0.55, ripple.ResultStatisticsInfo.MaxCurrentAcq, 4);
            Assert.Equal(-0.55, ripple.ResultStatisticsInfo.MinCurrentAcq, 4);
            Assert.Equal(1.1, ripple.ResultStatisticsInfo.Peak2PeakCurrentAcq, 4);
            // The details panel reads the ripple table of the measurement's RippleResults.
            RippleResults results = (RippleResults)ripple.MeasResultData[0];
            Assert.Equal("Line Ripple", results.MeasurementName);
            Assert.Equal(new object[] { "100.0Hz", "1.100V" }, results.RippleTable.Rows[0].ItemArray);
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

        /// <summary>
        /// A 2 V offset under the two tones: with DC block the Hanning window still reads each
        /// bin-centred tone at its RMS and the DC is gone; in dB a 1 V tone is 20*log10(1) - 3 dB.
        /// </summary>
        [Fact]
        public void SpectralWindowDcBlockAndDbScale()
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V",
                i => 2 + Math.Sin(2 * Math.PI * i / 100.0) + 0.5 * Math.Sin(2 * Math.PI * i / (100.0 / 3))));
            BaseBeltaraMeasurement spectral = RunSingle("Spectral Analysis", SourceName.Ch1, config =>
            {
                config.SetProperty("WindowType", "Hanning");
                config.SetProperty("DCBlock", true);
            });

            SpectralAnalysisResults results = (SpectralAnalysisResults)spectral.MeasResultData[0];
            Assert.Equal("10.00kHz", results.SpectralAnalysisTable.Rows[0][0]);
            Assert.Equal("707.1mV", results.SpectralAnalysisTable.Rows[0][1]);
            Assert.Equal("353.6mV", results.SpectralAnalysisTable.Rows[1][1]);
            Assert.Equal(0, results.SpectralPlotMagnitude_Amp[0], 6);

            SpectralAnalysisAlgorithmClass algorithm = new SpectralAnalysisAlgorithmClass();
            Assert.Equal(-3.0, algorithm.RMStodB(1 / Math.Sqrt(2), 1), 6);
        }

        /// <summary>
        /// The scripted entry on the two tones with the range 0 to 20 kHz (RBW 1 kHz): the caller's
        /// collection gets the 10 kHz peak and not the 30 kHz one, which lies past the stop frequency.
        /// </summary>
        [Fact]
        public void SpectralScriptEntryFillsTheCallersCollectionUpToTheStopFrequency()
        {
            var wave = new Beltara.Scope.Support.NormalizedVector(Enumerable.Range(0, 1000)
                .Select(i => Math.Sin(2 * Math.PI * i / 100.0) + 0.5 * Math.Sin(2 * Math.PI * i / (100.0 / 3))).ToArray());
            wave.Horizontal.Spacing = 1e-6;
            var settings = new Beltara.Scope.Support.Settings();
            settings["startfrequency"] = 0.0;
            settings["stopfrequency"] = 20000.0;
            settings["rbw"] = 1000.0;
            var output = new Beltara.Scope.Support.ResultCollection();

            new SpectralAnalysisAlgorithmClass().SpectralAnalysisAlgorithm(settings, null, output, wave);

            double[] peaks = output.Select(r => (double)r.Value).ToArray();
            Assert.Contains(10000.0, peaks);
            Assert.DoesNotContain(30000.0, peaks);
        }

        /// <summary>The ripple scene's 12 V DC is 12 V RMS, in the DC row and, from 0 Hz, in the spectrum.</summary>
        [Fact]
        public void SpectralDcRowGivesTheDcLevel()
        {
            LoadRippleScene();
            BaseBeltaraMeasurement spectral = RunSingle("Spectral Analysis", SourceName.Ch1,
                config => config.SetProperty("FrequencyStart", 0.0));

            SpectralAnalysisResults results = (SpectralAnalysisResults)spectral.MeasResultData[0];
            Assert.Equal("12.00VRms", results.SpecificResultTable.Select("Field = 'DC'")[0][1]);
            Assert.Equal(12.0, results.SpectralPlotMagnitude_Amp[0], 4);
        }

        /// <summary>
        /// 1533 samples at 3.125 MHz: the scope gives a spacing one bit off 0.32 us, whose inverse is
        /// not exactly 3.125 MHz, and the 500 Hz PoE filter still runs on the 1 V (peak) 1 kHz tone.
        /// </summary>
        [Fact]
        public void SpectralPoEFilterRunsAtARateOf3125MHzGivenInexactly()
        {
            Scene.Load(1533, 0.32e-6, Scene.Source("CH1", "V", i => Math.Sin(2 * Math.PI * i * 0.32e-3)));
            BaseBeltaraMeasurement spectral = RunSingle("Spectral Analysis", SourceName.Ch1,
                config =>
                {
                    config.SetProperty("SpectralFilter", true);
                    config.SetProperty("SpectralFilterType", "PoE 500Hz");
                });

            SpectralAnalysisResults results = (SpectralAnalysisResults)spectral.MeasResultData[0];
            Assert.Equal("795.7mV", results.SpecificResultTable.Select("Field = 'PoE 500Hz'")[0][1]);
        }

        /// <summary>110 to 120 Hz lies inside one 50 Hz bin of the ripple scene: no bin, so no peak and no error.</summary>
        [Fact]
        public void SpectralRangeInsideOneBinGivesNoPeaks()
        {
            LoadRippleScene();
            BaseBeltaraMeasurement spectral = RunSingle("Spectral Analysis", SourceName.Ch1, config =>
            {
                config.SetProperty("FrequencyStart", 110.0);
                config.SetProperty("FrequencyStop", 120.0);
            });

            Assert.Null(spectral.GetLastError());
            Assert.Equal(0, ((SpectralAnalysisResults)spectral.MeasResultData[0]).SpectralAnalysisTable.Rows.Count);
        }

        /// <summary>Runs the spectral algorithm, 0 to 20 kHz, on a 10 kHz tone of the given peak, 1 us per sample.</summary>
        private static void MeasureTone(SpectralAnalysisAlgorithmClass algorithm, double peak)
        {
            var wave = new Beltara.Scope.Support.NormalizedVector(Enumerable.Range(0, 1000)
                .Select(i => peak * Math.Sin(2 * Math.PI * i / 100.0)).ToArray());
            wave.Horizontal.Spacing = 1e-6;
            algorithm.VoltageWaveform = wave;
            algorithm.ValidateAndApplyCursorGating(wave);
            algorithm.StopFrequency = 20000;
            algorithm.Window = "Rectangular";
            algorithm.Execute();
        }

        /// <summary>
        /// A 1 V (peak) tone is 0.7071 V RMS, 10 mW into 50 ohm: 10 dBm. On the same algorithm, a
        /// second run with a 0.5 V tone reads about -9 dB at 10 kHz, not the first run's -3 dB, and
        /// after Clear there is no dB spectrum.
        /// </summary>
        [Fact]
        public void SpectralLogScalesGiveDbmIntoFiftyOhmAndFollowTheLastRun()
        {
            SpectralAnalysisAlgorithmClass algorithm = new SpectralAnalysisAlgorithmClass();
            MeasureTone(algorithm, 1.0);
            Assert.Equal(10.0, algorithm.GetPlotArrayY(2)[10], 1); // dBm
            Assert.Equal(-3.0, algorithm.GetPlotArrayY(1)[10], 1); // dB

            MeasureTone(algorithm, 0.5);
            Assert.Equal(-9.0, algorithm.GetPlotArrayY(1)[10], 1); // dB
            algorithm.ClearResults();
            Assert.Null(algorithm.GetPlotArrayY(1));
        }

        /// <summary>A stop frequency under one bin (1 kHz here) gives the code's message 1784.</summary>
        [Fact]
        public void SpectralStopBelowTheResolutionIsReported()
        {
            Scene.Load(1000, 1e-6, Scene.Source("CH1", "V", i => Math.Sin(2 * Math.PI * i / 100.0)));
            BaseBeltaraMeasurement spectral = RunSingle("Spectral Analysis", SourceName.Ch1,
                config => config.SetProperty("FrequencyStop", 500.0));

            Assert.Equal(1784, spectral.GetLastError().ErrorCode);
        }

        /// <summary>
        /// Input (CH1) steps from 0 to 325 V after sample 99, crossing the AC-DC trigger of 230 V
        /// at 0.99 ms; the 5 V output (CH2) ramps from sample 305 and passes 90 % (4.5 V) after
        /// 3.94 ms: 2.95 ms, truncated to 0.1 ms, gives 2.9 ms.
        /// </summary>
        private static void LoadTurnOnScene(double inputHigh)
        {
            Scene.Load(1000, 10e-6,
                Scene.Source("CH1", "V", i => i < 100 ? 0 : inputHigh),
                Scene.Source("CH2", "V", i => Math.Max(0, Math.Min(5, 5 * (i - 305) / 100.0))));
        }

        [Fact]
        public void TurnOnTimeRunsFromTheInputTriggerToNinetyPercentOfTheOutput()
        {
            LoadTurnOnScene(325);
            BaseBeltaraMeasurement turnOn = RunSingle("Turn On Time", SourceName.Ch1);

            Assert.Equal(ResultStatus.Success, turnOn.MeasurementStatus);
            Assert.Equal(2.9e-3, turnOn.ResultStatisticsInfo.MeanCurrentAcq, 9);
            TurnOnTimeResults results = (TurnOnTimeResults)turnOn.MeasResultData[0];
            Assert.Equal("Turn-On Time of 5V at Ch2 is 2.900ms", results.TurnOnTimeTable.Rows[0][0]);
        }

        [Fact]
        public void TurnOnTimeReportsAnInputThatNeverReachesTheTrigger()
        {
            LoadTurnOnScene(200);
            BaseBeltaraMeasurement turnOn = RunSingle("Turn On Time", SourceName.Ch1);

            Assert.Equal(ResultStatus.Error, turnOn.MeasurementStatus);
            Assert.Equal(1815, turnOn.GetLastError().ErrorCode);
        }

        [Fact]
        public void TurnOnTimeOfAReferenceInputThatNeverReachesTheTriggerRunsFromTimeZero()
        {
            // The same scene saved as references: the 200 V input never crosses 230 V, so the delay
            // runs from the record's trigger point (0 s) to 3.94 ms, truncated to 3.9 ms.
            Scene.Load(1000, 10e-6,
                Scene.Source("REF1", "V", i => i < 100 ? 0 : 200),
                Scene.Source("REF2", "V", i => Math.Max(0, Math.Min(5, 5 * (i - 305) / 100.0))));
            BaseBeltaraMeasurement turnOn = Measure.Select("Turn On Time", SourceName.Ref1);
            turnOn.MeasConfigurationData[(int)ConfigIndex.OutputConfig].SetProperty("Source1", "Ref2");
            Measure.Single(turnOn);

            Assert.Equal(ResultStatus.Success, turnOn.MeasurementStatus);
            Assert.Equal(3.9e-3, turnOn.ResultStatisticsInfo.MeanCurrentAcq, 9);
        }
    }
}
