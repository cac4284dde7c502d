/*
 * Shared string, number and color constants for the analysis screens: plot titles and lowercase
 * plot identifiers, measurement category names, unit and axis labels, statistic names, log and
 * storage locations, save/recall keys and the pass/fail table colors. Most are const, so their
 * values are copied into any assembly that uses them when that assembly is built. The few built
 * from character codes are static fields, set when the class is first used.
 */
using System;
using Zalrotor.Scope.UI.Constants;
using System.Drawing;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// This class holds the constants that are used to represent
    /// the plots.
    /// </summary>
    public static class Constants
    {
        // Names of the plots
        public const string Amplitude = "Amplitude";
        /// <summary>
        /// These category texts are the values of MeasurementCategoryNameMapping; because
        /// GetSortedCategoryNames skips text it has already added, two categories mapped to the
        /// same string appear only once in its result.
        /// </summary>
        public const string SwitchingAnalysis = "Switching Analysis";
        public const string ModulationAnalysis = "Modulation Analysis";
        public const string TimingAnalysis = "Timing Analysis";
        public const string Magnetics = "Magnetics";
        public const string InputAnalysis = "Input Analysis";
        public const string OutputAnalysis = "Output Analysis";
        public const string TimeMeas = "Time";
        public const string None = "None";
        /// <summary>
        /// Full paths of the trace log files; DataLogPath names the folder they sit in.
        /// </summary>
        public const string LogFileName = "C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Logs\\AppTrace.log";
        public const string PILogFileName = "C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Logs\\AppTracePI.log";
        /// <summary>
        /// Both folder paths end with a separator, so a file name can be appended directly without
        /// adding one.
        /// </summary>
        public const string StoragePath = "C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Storage\\";
        public const string DataLogPath = "C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Logs\\";
        public const int USER_MEAS_MAX = 10;
        public const int USER_PLOTS_MAX = 4;
        public const string dB = "dB";
        public const string dBm = "dBm";
        public const string dBu = "dBu";
        public const string dBuA = "dBuA";
        public const string dBuV = "dBuV";
        // Unit for Skew
        public const string Skew = "Skew";

        // Units for Voltage
        public const string Voltage = "Voltage";
        // Units for Current
        public const string Current = "Current";
        // Units for Volt-Amperes
        public const string VolAmpere_Unit = "VA";
        // Units for Power
        public const string Power = "Power";
        // Units for Energy
        public const string Energy = "Energy";
        // Units for Time
        public const string Time = "Time";

        public const string Voltage_Unit = "V";
        public const string Current_Unit = "A";
        /// <summary>
        /// Unit_RMS is the bare suffix; the two combined forms below put it in front of the base
        /// unit letter, giving "RmsA" and "RmsV" rather than "ARms".
        /// </summary>
        public const string Unit_RMS = "Rms";
        public const string Current_Unit_RMS = "RmsA";
        public const string Voltage_Unit_RMS = "RmsV";

        public const string ReactivePower_Unit = "VAR";

        // Duty Cycle
        public const string DutyCycle = "Duty Cycle";
        public const string DutyCycle_Unit = "%";
        public const string Time_Unit = "s";
        public const string Power_Unit = "W";
        public const string Energy_Units = "W-s";

        public const string Frequency = "Frequency";

        public const string HarmonicIndex = "Harmonics Index";
        public const string DegreeUnit = "°";
        public const string Frequency_Unit = "Hz";

        // plot data units and names
        public const string MEAS = "Measurement";
        /// <summary>
        /// Names of the summary statistics; they are display text, so renaming one changes what
        /// users see and any lookup done by that text.
        /// </summary>
        public const string MIN = "Min";
        public const string MAX = "Max";
        public const string MEAN = "Mean";
        public const string STD_DEV = "Std Dev";
        public const string PK_PK = "Peak-Peak";
        public const string POPULATION = "Population";
        public const string RESULT = "Result";
        public const string Capacitance = "Capacitance";
        public const string Capacitance_Unit = "F";
        /// <summary>
        /// Source prefixes of the kind SourceChannel.DisplayPrefix holds, for channel, math and
        /// reference sources.
        /// </summary>
        public const string MATH = "MATH";
        public const string CH = "CH";
        public const string REF = "REF";
        public const string Resistance = "Resistance";
        public const string Resistance_Units = "Ohm";
        public const string EdgeTime = "Edge Time";
        public const string EdgeTime_Unit = "s";
        public const string Dvdt = "DvDt Value Magnitude";
        public const string Didt = "DiDt Value Magnitude";
        public const string Didt_Hist = "di/dt Values";
        public const string Dvdt_Hist = "dv/dt Values";
        public const string Skew_Hist = "Skew Values";
        public const string Ampli_Hist = "Amplitude Values";
        /// <summary>
        /// Has the same text as Frequency, so matching on the label cannot tell the two apart.
        /// </summary>
        public const string Hist_Y = "Frequency";
        // Units for Voltage per Time
        public const string Dvdt_Unit = "V/s";
        // Units for Current per Time
        public const string Didt_Units = "A/s";

        public const string Harmonics = "Harmonics Frequency";
        public const string Harmonics_Amplitude = "Harmonics Amplitude";
        public const string HarmonicsBarGraph = "Harmonics Bar Graph";
        /// <summary>
        /// The lowercase constants in this part are separate identifiers that sit beside the
        /// display titles they go with, such as PIswlplot next to SwitchingLossPlot.
        /// </summary>
        public const string PIBarGraphPlot = "bargraph";

        public const string SwitchingLossPlot = "Switching ON & OFF Trajectory";
        public const string PIswlplot = "switchingloss";
        /// <summary>
        /// The curve colors are written into this title text, so it has to change if the colors
        /// used to draw the two trajectories change.
        /// </summary>
        public const string TrajectoryPlotTitle = "ON(Yellow) & OFF(Red) Trajectory";
        public const string InrushCurrentPlot = "Current Waveform";
        public const string InputCapacitancePlot = "Capacitance";

        public const string PowerPlot = "V*I Power Waveform";
        public const string PIpowerplot = "powertimetrend"; 
        public const string EnergyPlot = "ʃ (V*I) Energy Waveform";
        public const string PIenergyplot = "energytimetrend";
        public const string InductancePlot ="Inductance curve";
        public const string PIINDUctanceplot = "inductanceplot";
        public const string PIIVPlot = "ivplot";
        public const string BHPlot = "BH Curve";
        public const string PIBHPlot = "bhplot";

        /// <summary>
        /// Seven time-trend titles in this class share this same text, and the four histogram
        /// titles share one text too, so a plot's kind cannot be recovered from its display name;
        /// PItimetrend and PiHistPlot are the only lowercase names defined for those two kinds.
        /// </summary>
        public const string FrequencyPlot = "Time Trend";
        public const string PeriodPlot = "Time Trend";
        public const string PulseWidthPlot = "Time Trend";
        public const string DutyCyclePlot = "Time Trend";
        public const string PItimetrend = "timetrend";

        public const string RipplePLot = "Ripple Plot";
        public const string SpectralPlot = "Spectrum";
        public const string PISpectumPlot = "spectrum";

        public const string RisingEdgePlot = "Rise Edge(s)-Time Trend";
        public const string PIRiseEdgePlot = "riseedge";
        public const string FallingEdgePlot = "Fall Edge(s)-Time Trend";
        public const string PIFallingEdgePlot = "falledge";
        
        public const string AmplitudeTimeTrendPlot = "Time Trend";
        public const string AmplitudeHistogramPlot = "Histogram";

        public const string DvdtHistogram = "Histogram";
        public const string PiHistPlot = "histogram";

        public const string DidtHistogram = "Histogram";
        public const string ResistancePlot = "Time Trend";
        public const string SOAPlot = "SOA Graph";
        public const string SOAOverlay = "SOA Overlay";

        public const string SkewPlot = "Time Trend";
        public const string SkewHistogram = "Histogram";

        /// <summary>
        /// Keys under which settings are written for save and recall; the text, including its
        /// spelling, must stay exactly as it is or settings saved earlier will no longer be found.
        /// </summary>
        public const string SAVERECALL_MEASUREMENTS = "Measurements";
        public const string ACTIVE_MEASUREMENT_INDEX = "ActiveMeasurementIndex";
        public const string SELECTED_INDEX = "Active Indexs";

        public const string SELECTED_MEASUREMENT_INDEX = "Measurement Selected";

        /// <summary>
        /// Names used to tag property changes; any code that compares against them relies on the
        /// exact text.
        /// </summary>
        public const string PROPERTY_CHANGE_MEASURMENTNAME = "ChangeMeasurmentName";
        public const string PROPERTY_CHANGE_SELECTED_MEASUREMENT_INDEX = "ChangeSelectedMeasurementIndex";
        public const string Percentage = "Percentage";
        public const string Absolute = "Absolute";
        /// <summary>
        /// Unlike the full paths above, these start with a separator and carry no drive, so they
        /// are fragments to be joined onto a base folder; they also end with a separator.
        /// </summary>
        public const string LoggingFilePath = "\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\SwitchingLoss\\";
        public const string LoggingTransientFilePath = "\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\SpectralAnalysis\\";

        //( ∫ V α B )
        //I α H
        public static string InductanceXaxislabel = "Voltage( " + Convert.ToChar(0x222B)  + "V " + Convert.ToChar(0x03B1) + " B )";
        /// <summary>
        /// These labels and symbol strings are built with Convert.ToChar, which is not a constant
        /// expression, so they are static fields rather than const.
        /// </summary>
        public static string InductanceYaxislabel = "Current( I " + Convert.ToChar(0x03B1) + " H )";
        public static string INTEGRAL_SYMBOL = " " + Convert.ToChar(0x222B);
        public static string IvsIntVPlot = "I Vs " + Convert.ToChar(0x222B) + " V Plot";

        /// <summary>
        /// Twelve source names, four each of channel, math and reference, in that order.
        /// </summary>
        public static string[] Sources = { "Ch1", "Ch2", "Ch3", "Ch4", "Math1", "Math2", "Math3", "Math4", "Ref1", "Ref2", "Ref3", "Ref4" };

        //Report Constants
        public const string ReportFolderPath = "\\Zalrotor\\BeltaraApplications\\";
        /// <summary>
        /// Extension of saved report files; ReportFolderPath, like the logging fragments, starts
        /// with a separator and needs a base folder in front of it.
        /// </summary>
        public const string ReportFileNameExt = ".mht";
        public const string ReportSaveRecallTagName = "ReportConfig";
    }

    /// <summary>
    /// This class holds the constant values which describe the color 
    /// used to represent Pass in Table.
    /// </summary>
    public static class PlotColorConstants
    {
        /// <summary>
        /// Colors for pass, fail, limit and not-applicable cells; these are plain static fields,
        /// not readonly, so an assignment anywhere changes the color for every table.
        /// </summary>
        public static Color PassColor  = Color.GreenYellow;
        public static Color FailColor  = Color.Red;
        public static Color LimitColor = Color.Gray;
        public static Color NAColor    = Color.SkyBlue;
    }
}
