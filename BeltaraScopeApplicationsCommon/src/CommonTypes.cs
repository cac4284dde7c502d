using System;
using System.Collections.Generic;
using System.Data;


namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// Type of plot, e.g. Time trend (typical wfm) or XY - where XY is for B-H etc.
    /// </summary>
    public enum PlotType
    {
        None,
        TimeTrend,
        XY,
        XYWithCursorLinking,
        XYRealTime,
        FrequencyDomain,
        Histogram,
        BarGraph,
        Mask

    }

    public enum PlotDisplayname
    {
        Power,
        Energy,
        RisingEdge,
        FallingEdge,
        Didt,
        HarmonicsPlot,
        InrushCurrent,
        IvsIntV,
        BHCurve,
        DutyCycle,
        Frequency,
        Period,
        PulseWidth,
        DvdtHustogram,
        DidtHistogram,
        Resistance,
        SOA,
        SwitchingLoss,
        Ripple,
        SpectrumPlot,
        TimeDelay
    }

    /// <summary>
    /// The logical panels on which Plots can occur
    /// </summary>
    public enum  PlotDetailedPalnels
    {
        SOAOverlay,
        SOAPlot,
        BarGraph,
        MagneticsPlot,
        SpectralPlot,
        IvsIntVPlot,
        ModulationPlot,
        TimeMeasPlot,
        SwitchingLossPlot
    }

    /// <summary>
    /// Type of Measurement Workers.
    /// </summary>
    /// <remarks>
    /// This enum should be modified for any new category is added.
    /// </remarks>
    public enum MeasurementCategory
    {
        SwitchingAnalysis,
        ModulationAnalysis,
        Magnetics,
        InputAnalysis,
        OutputAnalysis,
        Time,
        Amplitude,
        None
    }

    public enum CursorPosition
    {
        Cycle,
        OnLoss,
        ConductionLoss,
        OffLoss
    }


    /// <summary>
    /// When we are doing a sourceautoset or ReCalc Meas etc.
    /// Sub categories of status.
    /// </summary>

    public enum SequenceMode
    {
        None,
        SingleRun,
        FreeRun,
        SourceAutoset,
        ReCalc,
        Degauss,
        Deskew,
        AutoZero
    }

    public enum WorkerState
    {
        Unknown,
        JustBeforeIdle,
        Idle,
        Sequencing,
        SourceAutoset,
        DeGauss,
        Deskew,
        AutoZero
    }


    public enum GraphType
    {
        Single,
        Multiple
    }

    public enum MeasurementState
    {
        UnKnown,
        NotStarted,
        Running,
        Success,
        Fail
    }

    public enum MeasurementResultState
    {
        UnKnown,
        NotAvailable,
        Success,
        Fail
    }

    /// <summary>
    /// The result fields. The values should be arranged in the order of display in result panel
    /// </summary>
    public enum ResultField
    {
        Minimum,
        Maximum,
        Mean,
        PkPk,
        StdDev,
        Population,
        /// <summary>
        /// The members are ordered as their columns appear in the result panel. Status must stay
        /// last, so new fields go before it.
        /// </summary>
        Status  // This should always be last in the order
    }

    public enum ResultStatus
    {
        None,
        Success,
        Fail,
        Warning,
        Error,
        NotAvailable,
        Stopped,
        MaskFail,
        MaskPass
    }

    /// <summary>
    /// The kinds of results panels
    /// </summary>
    public enum ResultsType
    {
        DetailedResults,
        More,
        DetailedResults_HPF0,
        DetailedResults_HPF1,
        DetailedResults_PQ0,
        DetailedResults_PQ1,
        DetailedResults_CH,
        DetailedResults_VH,
        DetailedResults_MP0,
        DetailedResults_SA0,
        DetailedResults_SL,
        DetailedResults_MA,
        DetailedResults_TOT,
        DetailedResults_IRC,
        DetailedResults_SOA,
        DetailedResults_LR,
        DetailedResults_SR
    }


    public enum PreRequisiteType
    {
        None,
        VertAutoSet,
        HorizontalAutoSet,
        VertNHorizAutoSet,
        UndoAutoSet,
        DeGauss,
        Deskew,
        AutoZero
    }

    public enum ReportActionType
    {
        Save,
        SaveAs,
        Append,
        View
    }

    public enum PostAnalysisMode
    {
        None,
        Plot,
        Cursor,
        Zoom
    }

    public enum ReportConfigType
    {
        AutoIncrementReportName,
        ViewReportAfterGenerating,
        IncludePassFailRes,
        IncludeDetailedResult,
        IncludePlotImage,
        IncludeUserComment,
        IncludeSetpConfig,
        IncludeCompleteAppConfig,
        SaveWFMFileWithReport,
        CurrentFilePath,
        UserComment,
        ActionType
    }

    public enum SourceName
    {
        /// <summary>
        /// Undefined is the last member. Adding sources after it would change its numeric value.
        /// </summary>
        Ch1,
        Ch2,
        Ch3,
        Ch4,
        Ref1,
        Ref2,
        Ref3,
        Ref4,
        Math1,
        Math2,
        Math3,
        Math4,
        Undefined
    }

    public enum SourceChannelType
    {
        Live,
        Ref,
        Math,
        Undefined
    }

    public enum ConfigurationType
    {
        Default,
        Global,
        Type,
        OnOffLevel,
        SWLOnOffLevel,
        InductanceOptions,
        DvDtOptions,
        DiDtOptions,
        MagneticPropertyOptions,
        TypeAndEdgeSource,
        PhysicalChars1,
        PhysicalChars2,
        Standard,
        IProbeImpedance,
        HarmonicsTable,
        MathDestination,
        Input,
        Output,
        SpectralAnalysisInput,
        LineRippleFreq,
        SwitchingRippleFreq,
        Source,
        InRushCurrent,
        PWMType,
        Edges,
        FrequencyOptions,
        FrequencyEdge,
        DutyCycleOptions,
        DutyCycleEdge,
        PeriodEdge,
        PeriodOptions,
        PulseWidthEdge,
        PulseWidthOptions,
        SwitchingLossOptions,
        PwmDeviceUserProfile,
        MaskConfig,
        RDSOnMethod,
        SkewEdge,
        SkewOptions,
        AmplitudeEdge,
        AmplitudeOptions,
        SignalType,
        LineFrequencyConfig
    }

    public enum HarmonicsViewType
    {
        All,
        Odd,
        Even
    }

    public enum ClearType
    {
        Clear,
        Remove,
        ClearSummary,
        ToggleOverloadView
    }

    public enum ValueIndex
    {
        /// <summary>
        /// First is pinned to 0. The members that follow take 1 to 4 in the order listed, so
        /// inserting a member renumbers the ones after it.
        /// </summary>
        First = 0,
        Previous,
        Next,
        Last,
        None
    }

    public delegate void PlotClickedEventHandler(object sender, PlotClickedEventArgs e);
    public interface IPlotDataHandling
    {
        event PlotClickedEventHandler PlotClicked;

        bool IsCalcPeaksDone { get; set; }

        DataTable MarkerValueTable { get; set; }

        ValueIndex ValueIndexState { get; set; }

        int FirstValueIndex { get; set; }

        /// <summary>
        /// Holds the active cursor index that CalculateValueIndex and CalculateCircularIndex take
        /// as CurrentIndex.
        /// </summary>
        int CurrentValueIndex { get; set; }
        /// <summary>
        /// X values of points to be selected by cursor
        /// </summary>
        double[] Xpoint { get; set; }
        /// <summary>
        /// index of points to be selected by cursor
        /// </summary>
        int[] ClickPointIndex { get; set; }
        /// <summary>
        /// Y values of points to be selected by cursor
        /// </summary>
        double[] Ypoint { get; set; }
        /// <summary>
        /// X values of points to be selected by cursor No2
        /// </summary>
        double[] Xpoint2 { get; set; }
        /// <summary>
        /// Y values of points to be selected by cursor No2
        /// </summary>
        double[] Ypoint2 { get; set; }
        /// <summary>
        /// plots to be updated
        /// </summary>
        bool UpdateCursor { get; set; }
        /// <summary>
        /// Markers to be updated
        /// </summary>
        bool UpdateMarker { get; set; }
        /// <summary>
        /// Data source to be selected by navigation
        /// </summary>
        int MSelectedDatasourceNumber { get; set; }
        /// <summary>
        /// Measurement Information
        /// </summary>
        Beltara.Scope.Applications.Common.Interfaces.IMeasurement MMeas { get; set; }

        Beltara.Scope.Applications.Common.Interfaces.IPlotInfo PlotInfo { get; set; }

        string VScaleDropDownValue { get; set; }
        /// <summary>
        /// Cursor position (e.g. cycle based measurement or full waveform
        /// </summary>
        CursorPosition CursorPositioning { get; set; }
        /// <summary>
        /// Find x and y data values given indices
        /// </summary>
        void FindDataValues();
        /// <summary>
        /// Calculate index positions with prev, next, peak wraparound 
        /// </summary>
        /// <param name="peakIndex">Pervious,Next,Peak</param>
        /// <param name="CurrentIndex">Cursor 1 or 2 index</param>
        /// <returns>natural index between 0 and data length - 1</returns>
        int CalculateValueIndex(ValueIndex peakIndex, int CurrentIndex);
        /// <summary>
        /// Reset plot data for new reading
        /// </summary>
        void Reset();
        /// <summary>
        /// Calculate a wrapped negative index with respect to 
        /// start as zero and end as data length - 1 e.g. index = -1, datalength = 360
        /// then index = 359 (condition is that 359 need to be valid)
        /// 360 would give 0
        /// 361 would give 1
        /// </summary>
        /// <param name="peakIndex">unbounded index</param>
        /// <param name="CurrentIndex">cursor index</param>
        /// <param name="count">data length</param>
        /// <returns>wrapped index between 0 and datalength - 1</returns>
        int CalculateCircularIndex(ValueIndex peakIndex, int CurrentIndex, int count);
        /// <summary>
        /// This overload takes no count argument, so the data length has to come from the
        /// implementing plot.
        /// </summary>
        int CalculateCircularIndex(ValueIndex peakIndex, int CurrentIndex);
        /// <summary>
        /// Handle a mouse click within the plot
        /// </summary>
        /// <param name="x">plot X axis units</param>
        /// <param name="y">plot Y axis units</param>
        void HandleClick(double x, double y);
        /// <summary>
        /// Save the current plot to a CSV file fo rnavigating with a scope waveform
        /// </summary>
        /// <param name="filePath">The file path in which the file is expected to be saved</param>
        void HandleSavePlot(string filePath);
        /// <summary>
        /// Display saved data in place of a live waveform
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="yScale"></param>
        void HandleRecallPlot(string filepath, string yScale);
        /// <summary>
        /// Display permeability of a measurement - if available
        /// </summary>
        /// <param name="start">first data point</param>
        /// <param name="stop">last data point</param>
        /// <returns></returns>
        List<string> CalculatePermeability(int start, int stop);
        /// <summary>
        /// Dump an array to a file
        /// </summary>
        /// <param name="measName">Measurement with which the plot is associated</param>
        /// <param name="plotTitle">Title of the plot</param>
        /// <param name="yUnits">Y axis units</param>
        /// <param name="arr1">X axis data</param>
        /// <param name="arr2">Y axis data</param>
        /// <param name="fileName">File path name in which the file is to be stored</param>
        void DumpArray(string measName, string plotTitle, string yUnits, double[] arr1, double[] arr2, string fileName);
        /// <summary>
        /// Value for display
        /// </summary>
        /// <param name="resultValue">value to transform into string</param>
        /// <returns>string after formatter has been applied</returns>
        string GetFormattedValue(double resultValue);
        /// <summary>
        /// Dispose of all items 
        /// </summary>
        void Dispose();
        /// <summary>
        /// Link the horizontal and vertical cursors
        /// </summary>
        void LinkCursors();
    }


}
