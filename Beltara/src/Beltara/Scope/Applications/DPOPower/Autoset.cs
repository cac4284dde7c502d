using System;
using System.Collections.Generic;
using System.Globalization;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Vertical autoset hint of one channel: the signal should span between the given numbers of
    /// divisions.
    /// </summary>
    public class Channel
    {
        public double MinNumberOfDevisionsForVerticalScale { get; set; } = 4.0;
        public double MaxNumberOfDevisionsForVerticalScale { get; set; } = 8.0;
    }

    /// <summary>
    /// Autoset hints that a measurement gives in GetConfigsForAutoset; SourceAutoSet applies them.
    /// </summary>
    public class AutosetFunction
    {
        private static AutosetFunction instance = new AutosetFunction();

        public static AutosetFunction GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Starts fresh hints of both kinds, so that no hint of an earlier measurement is applied.
        /// </summary>
        internal static void Clear()
        {
            instance = new AutosetFunction();
            FastMeasAutoSet.fastInstance = new FastMeasAutoSet();
        }

        public Channel[] channels = new Channel[4];
        public string MeasName { get; set; }
        public List<int> CurrentSources = new List<int>();
        public double SampleRate { get; set; }
        public double Recordlength { get; set; }
        public double DefaultSamplingRate { get; set; }
        public double DefaultRecordLength { get; set; }
        public double MinSamplingRate { get; set; }
        public double MaxRecordLength { get; set; }
        public double MinNumberOfCycles { get; set; }
        public double MinNumbreOfSamplesPerCycle { get; set; }
        public double SignalFrequency { get; set; }
        public double SWZoomScale { get; set; }
        public bool SpectPoECondition { get; set; }
        public bool SamplingrateCheck { get; set; }
        public bool RecordLengthCheck { get; set; }
        public bool MeasurementSpecificAutoset { get; set; }

        /// <summary>
        /// Marks the channel of the given zero-based index as a current source.
        /// </summary>
        public void SCurrentSource(int index)
        {
            if (!CurrentSources.Contains(index))
            {
                CurrentSources.Add(index);
            }
        }
    }

    /// <summary>
    /// Autoset hints of the amplitude measurements.
    /// </summary>
    public class FastMeasAutoSet : AutosetFunction
    {
        internal static FastMeasAutoSet fastInstance = new FastMeasAutoSet();

        public static new FastMeasAutoSet GetInstance()
        {
            return fastInstance;
        }
    }

    /// <summary>
    /// Sets the scope's vertical and horizontal scales for the sources of a measurement, and
    /// undoes the last autoset.
    /// </summary>
    public class SourceAutoSet
    {
        private const double VERTICAL_DIVISIONS = 10.0;
        private const double HORIZONTAL_DIVISIONS = 10.0;
        private static readonly Dictionary<string, string> undoValues = new Dictionary<string, string>();
        private static readonly Dictionary<int, double> undoScales = new Dictionary<int, double>();

        /// <summary>
        /// Scales the current source so that the expected in-rush current fills the screen.
        /// </summary>
        public bool CurrentInrushAutoset(string source, double expectedCurrent)
        {
            if (string.IsNullOrEmpty(source) || expectedCurrent <= 0)
            {
                return false;
            }
            SetParam(source.ToUpper() + ":SCAle", expectedCurrent / (VERTICAL_DIVISIONS / 2));
            return true;
        }

        /// <summary>
        /// Scales each source so that its maximum voltage fits; the sources set are returned.
        /// </summary>
        public void TurnOnTimeAutoset(IList<SourceChannel> sources, List<double> maxVoltageList, List<string> outSourcesList, double[] maxVoltageArray)
        {
            for (int i = 0; i < sources.Count && i < maxVoltageArray.Length; i++)
            {
                string source = WfmNameTranslationTable.GetDataStoreNameForDisplayName(sources[i].SourceName.ToString());
                if (maxVoltageArray[i] > 0)
                {
                    SetParam(source + ":SCAle", maxVoltageArray[i] / (VERTICAL_DIVISIONS / 2));
                    outSourcesList.Add(source);
                    maxVoltageList.Add(maxVoltageArray[i]);
                }
            }
        }

        /// <summary>
        /// Applies the autoset hints of the measurement (record length, sample rate, cycles).
        /// </summary>
        public static void Run(PreRequisiteType type, IMeasurement measurement)
        {
            if (type == PreRequisiteType.UndoAutoSet)
            {
                foreach (KeyValuePair<string, string> entry in undoValues)
                {
                    UtilityClass.SetScopeParam(entry.Key, entry.Value, true);
                }
                foreach (KeyValuePair<int, double> entry in undoScales)
                {
                    ISDBCLASSRef.SetScaleForChannel(entry.Key, entry.Value);
                }
                undoScales.Clear();
                undoValues.Clear();
                return;
            }
            AutosetFunction.Clear();
            if (measurement == null || !measurement.GetConfigsForAutoset())
            {
                return;
            }
            // The amplitude measurements give their hints in the fast-measurement autoset.
            AutosetFunction hints = FastMeasAutoSet.GetInstance().MaxRecordLength > 0 ? FastMeasAutoSet.GetInstance() : AutosetFunction.GetInstance();
            undoValues.Clear();
            undoScales.Clear();
            if (type != PreRequisiteType.HorizontalAutoSet)
            {
                VerticalAutoset(measurement, hints);
            }
            if (type != PreRequisiteType.VertAutoSet)
            {
                double recordLength = hints.Recordlength > 0 ? hints.Recordlength : hints.DefaultRecordLength;
                if (hints.RecordLengthCheck && hints.MaxRecordLength > 0)
                {
                    recordLength = recordLength > 0 ? Math.Min(recordLength, hints.MaxRecordLength) : hints.MaxRecordLength;
                }
                double sampleRate = hints.SampleRate > 0 ? hints.SampleRate : hints.DefaultSamplingRate;
                if (hints.SamplingrateCheck && hints.MinSamplingRate > 0)
                {
                    sampleRate = Math.Max(sampleRate, hints.MinSamplingRate);
                }
                if (recordLength > 0)
                {
                    SetParam("horzCmdr.mainRecLength", recordLength);
                }
                if (recordLength > 0 && sampleRate > 0)
                {
                    SetParam("horzCmdr.mainTimePerDiv", recordLength / sampleRate / HORIZONTAL_DIVISIONS);
                }
            }
        }

        /// <summary>
        /// Scales each channel source so that its peak-to-peak spans the middle of the channel
        /// hint's divisions; current sources are marked in the hints.
        /// </summary>
        private static void VerticalAutoset(IMeasurement measurement, AutosetFunction hints)
        {
            foreach (SourceChannel source in measurement.SelectedSources)
            {
                int channel = UtilityClass.GetChannelIndexForString(source.SourceName.ToString());
                if (channel < 0 || channel >= hints.channels.Length || !source.SourceName.ToString().StartsWith("Ch"))
                {
                    continue;
                }
                if (source.DisplayPrefix == "I")
                {
                    hints.SCurrentSource(channel);
                }
                Channel hint = hints.channels[channel] ?? new Channel();
                string wfm = "WFMch" + (channel + 1);
                double peakToPeak = ISDBCLASSRef.DoImmedMeas(wfm, string.Empty, "MEASmax") - ISDBCLASSRef.DoImmedMeas(wfm, string.Empty, "MEASmin");
                if (peakToPeak > 0)
                {
                    if (!undoScales.ContainsKey(channel))
                    {
                        undoScales[channel] = ISDBCLASSRef.GetScaleForChannel(channel);
                    }
                    ISDBCLASSRef.SetScaleForChannel(channel, peakToPeak
                        / ((hint.MinNumberOfDevisionsForVerticalScale + hint.MaxNumberOfDevisionsForVerticalScale) / 2));
                }
            }
        }

        private static void SetParam(string name, double value)
        {
            if (!undoValues.ContainsKey(name))
            {
                undoValues[name] = UtilityClass.GetScopeParamValue(name);
            }
            UtilityClass.SetScopeParam(name, value.ToString(CultureInfo.InvariantCulture), true);
        }
    }
}
