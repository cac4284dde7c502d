using Beltara.Scope.Support;
using System.Threading;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Defines the <see cref="MeasurementStatus" />.
    /// </summary>
    public enum MeasurementStatus
    {
        /// <summary>
        /// Pass, Fail, Error and NotImplemented are the outcomes that Execute reports.
        /// </summary>
        Pass,
        Fail,
        Error,
        NotImplemented
    }

    /// <summary>
    /// Defines the <see cref="StateForPlot" />.
    /// </summary>
    public enum StateForPlot
    {
        /// <summary>
        /// Values for plotting state; a separate enum of the same name exists in the OutputAnalysis
        /// namespace.
        /// </summary>
        all,
        bpeak
    }

    /// <summary>
    /// Defines the <see cref="WaveformType" />.
    /// </summary>
    public enum WaveformType
    {
        /// <summary>
        /// Identifies which input a waveform represents.
        /// </summary>
        voltage,
        current,
        Gate,
        None
    }


    /// <summary>
    /// Defines the <see cref="IPowerAlgorithm" />.
    /// </summary>
    public interface IPowerAlgorithm
    {
        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        MeasurementStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the VoltageWaveform.
        /// </summary>
        INormalizedVector VoltageWaveform { get; set; }

        /// <summary>
        /// Gets or sets the CurrentWaveform.
        /// </summary>
        INormalizedVector CurrentWaveform { get; set; }

        /// <summary>
        /// Gets or sets the EdgeWaveform.
        /// </summary>
        INormalizedVector EdgeWaveform { get; set; }

        /// <summary>
        /// Gets or sets the Settings.
        /// </summary>
        ISettings Settings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether CursorGating.
        /// </summary>
        bool CursorGating { get; set; }

        /// <summary>
        /// Gets or sets the Cursor1Pos.
        /// </summary>
        double Cursor1Pos { get; set; }

        /// <summary>
        /// Gets or sets the Cursor2Pos.
        /// </summary>
        double Cursor2Pos { get; set; }

        /// <summary>
        /// Gets or sets the EdgeRefUnits.
        /// </summary>
        string EdgeRefUnits { get; set; }

        /// <summary>
        /// Gets or sets the Reference_pct.
        /// </summary>
        double Reference_pct { get; set; }

        /// <summary>
        /// Gets or sets the Hysterisys_pct.
        /// </summary>
        double Hysterisys_pct { get; set; }

        /// <summary>
        /// Gets or sets the Reference_abs.
        /// </summary>
        double Reference_abs { get; set; }

        /// <summary>
        /// Gets or sets the Hysteresys_abs.
        /// </summary>
        double Hysteresys_abs { get; set; }

        /// <summary>
        /// Gets or sets the Output.
        /// </summary>
        IResultCollection Output { get; set; }

        /// <summary>
        /// The Execute.
        /// </summary>
        /// <returns>The <see cref="MeasurementStatus"/>.</returns>
        MeasurementStatus Execute();

        /// <summary>
        /// The ValidateWaveform.
        /// </summary>
        /// <param name="wfm">The wfm<see cref="INormalizedVector"/>.</param>
        void ValidateWaveform(INormalizedVector wfm);

        /// <summary>
        /// The ValidateWaveform.
        /// </summary>
        /// <param name="wfm1">The wfm1<see cref="INormalizedVector"/>.</param>
        /// <param name="wfm2">The wfm2<see cref="INormalizedVector"/>.</param>
        void ValidateWaveform(INormalizedVector wfm1, INormalizedVector wfm2);

        /// <summary>
        /// The ValidateAndApplyEdgeRefUnits.
        /// </summary>
        /// <param name="waveform">The waveform<see cref="INormalizedVector"/>.</param>
        void ValidateAndApplyEdgeRefUnits(INormalizedVector waveform);

        /// <summary>
        /// The ValidateAndApplyCursorGating.
        /// </summary>
        /// <param name="waveform">The waveform<see cref="INormalizedVector"/>.</param>
        void ValidateAndApplyCursorGating(INormalizedVector waveform);

        /// <summary>
        /// The ValidateAndApplyCursorGatingOnPeriods.
        /// </summary>
        /// <param name="waveform">The waveform<see cref="INormalizedVector"/>.</param>
        /// <param name="absoluteReference">The absoluteReference<see cref="double"/>.</param>
        /// <param name="absolutHyst">The absolutHyst<see cref="double"/>.</param>
        /// <returns>The <see cref="int[]"/>.</returns>
        int[] ValidateAndApplyCursorGatingOnPeriods(INormalizedVector waveform, double absoluteReference, double absolutHyst);

        /// <summary>
        /// The Execute.
        /// </summary>
        /// <param name="cancellationTokenSource">The cancellationTokenSource<see cref="CancellationTokenSource"/>.</param>
        /// <returns>The <see cref="IResultCollection"/>.</returns>
        IResultCollection Execute(CancellationTokenSource cancellationTokenSource);
    }

    /// <summary>
    /// The WarningEventHandler.
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/>.</param>
    /// <param name="e">The e<see cref="ErrorEventArgs"/>.</param>
    public delegate void WarningEventHandler(object sender, ErrorEventArgs e);

    /// <summary>
    /// Defines the <see cref="PowerAlgorithmConstants" />.
    /// </summary>
    public static class PowerAlgorithmConstants
    {
        /// <summary>
        /// Defines the MinimumSamplesBetweenEdgesForSwitchingWFM.
        /// </summary>
        public const double MinimumSamplesBetweenEdgesForSwitchingWFM = 6f;
    }
}
