/*
 * Maps measurement names, tab and configuration types, and result types to help topic file names,
 * which the constructor stores in several hashtables. Each lookup builds a key from the
 * measurement name, sometimes followed directly by an enum member's ToString text. It reads the
 * matching table, upper-cases a hit, and returns defaultvalue on a miss or on an empty name.
 * Callers set ContextSensitiveHelpType before reading HelpID. HelpID picks a topic from that type
 * and keeps the result in a field, so the value persists between reads.
 */
using System.Collections;
using System;

namespace Beltara.Scope.Applications.DPOPower {
    /// <summary>
    /// Holds the help lookup tables and the current help type for one caller. All tables are filled
    /// once by the constructor and are only read afterwards.
    /// </summary>
    public class ContextSensitiveHelpController {
        /// <summary>
        /// Help type values used by HelpID. They are compared with string.Equals, so a caller may
        /// pass any string with the same characters, not only these fields. The fields are static
        /// but not readonly, so reassigning one changes what HelpID matches.
        /// </summary>
        public static string SELECT = "SELECT";
        public static string CONFIG = "CONFIG";
        public static string RESULT = "RESULT";
        public static string SOA_OVERLAY = "SOA_OVERLAY";
        public static string SOA_MASK = "SOA_MASK";
        public static string ERROR = "ERROR";
        public static string RG = "RG";
        public static string SOURCE_CONFIG = "SOURCE_CONFIG";
        public static string ABOUT_APP = "ABOUT_APP";

        /// <summary>
        /// Keyed by the plain measurement display name, such as "Switching Loss".
        /// FindContextID(string) reads it.
        /// </summary>
        private Hashtable m_objMeasTable;
        /// <summary>
        /// Keyed by the measurement name joined directly to a ConfigurationType member name. One
        /// exception is "Global", which stands alone. FindContextID(string, ConfigurationType)
        /// reads it.
        /// </summary>
        private Hashtable m_objConfigureTable;
        /// <summary>
        /// Keyed by the measurement name joined directly to a ResultsType member name.
        /// FindContextID(string, ResultsType) reads it.
        /// </summary>
        private Hashtable m_objResultTable;
        /// <summary>
        /// Keyed by the plain measurement name for the summary results tab.
        /// FindContextID_SummaryResults reads it.
        /// </summary>
        private Hashtable m_objResultTableSummary;
        private Hashtable m_objPlotTable;

        /// <summary>
        /// Returned on every lookup miss. It is returned exactly as stored and is not upper-cased.
        /// Because it is a public field, a change here alters the fallback of all four
        /// FindContextID methods at once.
        /// </summary>
        public string defaultvalue = "TDSPWR2_Welcome.htm";
        /// <summary>
        /// Last topic computed by the HelpID getter. It starts empty and is overwritten only by a
        /// matching branch there.
        /// </summary>
        private string m_objHelpID = "";
        /// <summary>
        /// The help type starts as SELECT, so HelpID works before any setter call.
        /// </summary>
        private string m_objContextSensitiveHelpType = SELECT;

        /// <summary>
        /// Builds every table up front, so lookups never meet an unfilled table.
        /// </summary>
        public ContextSensitiveHelpController()
        {
            this.Initialize();
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException when a key is already present, so every key must
        /// be unique within its own table. The same file name may appear under many keys. Keys are
        /// compared with exact, case-sensitive string equality.
        /// </summary>
        private void Initialize()
        {
            // The 25 is only an initial capacity. More than 25 entries are added below, and the
            // Hashtable grows as needed.
            m_objMeasTable = new Hashtable(25);

            // Stored file names are mixed-case, but lookup hits go through ToUpper before being
            // returned. The letter case of a value here does not change what callers receive.
            m_objMeasTable.Add("Switching Loss", "Power_Dissipation_Switching_Loss_Type.htm");
            m_objMeasTable.Add("Hi-Power Finder", "Power_Dissipation_Power_Dissipation_Type.htm");

            m_objMeasTable.Add("SOA", "Octopus_Configure_SOA_Parameters1.htm");

            m_objMeasTable.Add("RDS(on)", "Dynamic_Resistance_Selecting_and_Configuring_Measurements_dr.htm");

            m_objMeasTable.Add("dv/dt", "Voltage_Transient_Response_Selecting_and_Configuring_dv_dt.htm");

            m_objMeasTable.Add("di/dt", "Current_Transient_Response_Selecting_and_Configuring_Measurements_di_dt.htm");

            m_objMeasTable.Add("SOA X-Y (DPX)", "Safe_Operating_Area_Functionalities_of_the_XY_Plot.htm");

            m_objMeasTable.Add("Modulation", "Measurement_Algorithms_Modulation_Analysis.htm");
            m_objMeasTable.Add("Pulse Width", "Pulse_Width_Modulation_Selecting_and_Configuring_Measurements_pwm.htm");
            m_objMeasTable.Add("Duty Cycle", "Duty_Cycle_Modulation_Selecting_and_Configuring_Measurements_dcm.htm");
            m_objMeasTable.Add("Period", "Clock_Period_Modulation_Selecting_and_Configuring_Measurements_cpm.htm");
            m_objMeasTable.Add("Frequency", "SELECTING_AND_CONFIGURING_MEASUREMENTS_FREQUENCY.htm");
            m_objMeasTable.Add("Skew", "SELECTING_AND_CONFIGURING_MEASUREMENTS_SKEW.htm");
            m_objMeasTable.Add("Inductance", "Inductance_Modulation_Selecting_and_Configuring_Measurements_fm.htm");

            m_objMeasTable.Add("Magnetic Property", "B_H_Analysis_Selecting_and_Configuring_Measurements_B_H_Analysis.htm");
            m_objMeasTable.Add("Magnetic Loss", "B-H_Analysis_Magnetic_Loss.htm");
            // This key contains the integral sign character. A caller's measurement name must use
            // that same character to match.
            m_objMeasTable.Add("I vs ∫V", "B-H_Analysis_Ivs_Integral_V_Plot.htm");

            m_objMeasTable.Add("Power Quality", "Power_Quality_Selecting_and_Configuring_Measurements_power_quality.htm");
            m_objMeasTable.Add("Current Harmonics", "Current_Harmonics_Selecting_and_Configuring_Measurements_currentharmonics.htm");
            m_objMeasTable.Add("Total Power Quality", "Total_Power_Quality_Selecting_and_Configuring_Measurements_tpq.htm");
            m_objMeasTable.Add("In Rush Current", "Inrush_current_Selecting_and_Configuring_Measurements_tpq.htm");
            m_objMeasTable.Add("Input Capacitance", "Input_Capacitance_Selecting_and_Configuring_Measurements_tpq.htm");
            m_objMeasTable.Add("Voltage Harmonics", "PARAMETERS_CONFIGURE_VOLTAGE_HARMONICS_PARAMETERS.htm");

            m_objMeasTable.Add("Line Ripple", "Ripple_Selecting_and_Configuring_Measurements.htm");
            m_objMeasTable.Add("Switching Ripple", "Ripple_Selecting_and_Configuring_Measurements_ripple.htm");

            m_objMeasTable.Add("Spectral Analysis", "Selecting_and_Configuring_Measurement.htm");

            m_objMeasTable.Add("Turn On Time", "Selecting_and_Configuring_Measurements_AC.htm");

            m_objMeasTable.Add("High", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_HIGH.htm");
            m_objMeasTable.Add("Low", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_LOW.htm");
            m_objMeasTable.Add("High Low", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_HIGH_LOW.htm");
            m_objMeasTable.Add("Cycle Min", "SELECT_AND_CONFIGURE_MEASUREMENT_CYCLE_MIN.htm");
            m_objMeasTable.Add("Cycle Max", "SELECT_AND_CONFIGURE_MEASUREMENT_CYCLE_MAX.htm");
            m_objMeasTable.Add("Cycle PkPk", "SELECT_AND_CONFIGURE_MEASUREMENT_PK_PK.htm");

            m_objConfigureTable = new Hashtable();

            // Keys in this table are the measurement name followed directly by the
            // ConfigurationType member name, with no separator. Concatenating the enum uses its
            // ToString, so this key becomes "Switching LossPwmDeviceUserProfile". The literal keys below
            // must be spelled the same way to be found by FindContextID(string,
            // ConfigurationType).
            m_objConfigureTable.Add("Switching Loss" + Beltara.Scope.Applications.Common.ConfigurationType.PwmDeviceUserProfile, "Power_Dissipation_Switching_Loss_Type.htm");

            // The Global branch of FindContextID(string, ConfigurationType) reads this key through
            // ConfigurationType.Global.ToString(). The lookup therefore relies on that member name
            // rendering as "Global".
            m_objConfigureTable.Add("Global", "Configuring_global_settings.htm");

            m_objConfigureTable.Add("Switching LossSwitchingLossOptions", "Power_Dissipation_Switching_Loss_Options.htm");
            m_objConfigureTable.Add("Hi-Power FinderOnOffLevel", "Power_Dissipation_Power_Dissipation_Ton_and_Toff_Ref_Level.htm");
            m_objConfigureTable.Add("Hi-Power FinderPWMType", "Power_Dissipation_Power_Dissipation_Type.htm");

            m_objConfigureTable.Add("SkewSkewEdge", "SELECTING_AND_CONFIGURING_MEASUREMENTS_SKEW.htm");
            m_objConfigureTable.Add("SkewSkewOptions", "SELECTING_AND_CONFIGURING_MEASUREMENTS_SKEW.htm");

            m_objConfigureTable.Add("SOAMaskConfig", "Safe_Operating_Area_Selecting_and_Configuring_Measurements-Safe_Operating_Area.htm");

            m_objConfigureTable.Add("dv/dtDvDtOptions", "Voltage_Transient_Response_Selecting_and_Configuring_dv_dt.htm");

            m_objConfigureTable.Add("di/dtDiDtOptions", "Current_Transient_Response_Selecting_and_Configuring_Measurements_di_dt.htm");

            m_objConfigureTable.Add("RDS(on)RDSOnMethod", "Dynamic_Resistance_Selecting_and_Configuring_Measurements_dr.htm");

            m_objConfigureTable.Add("Pulse WidthPulseWidthEdge", "Pulse_Width_Modulation_Selecting_and_Configuring_Measurements_pwm.htm");
            m_objConfigureTable.Add("Pulse WidthPulseWidthOptions", "Pulse_Width_Modulation_Selecting_and_Configuring_Measurements_pwm.htm");

            m_objConfigureTable.Add("Duty CycleDutyCycleEdge", "Duty_Cycle_Modulation_Selecting_and_Configuring_Measurements_dcm.htm");
            m_objConfigureTable.Add("Duty CycleDutyCycleOptions", "Duty_Cycle_Modulation_Selecting_and_Configuring_Measurements_dcm.htm");

            m_objConfigureTable.Add("PeriodPeriodEdge", "Clock_Period_Modulation_Selecting_and_Configuring_Measurements_cpm.htm");
            m_objConfigureTable.Add("PeriodPeriodOptions", "Clock_Period_Modulation_Selecting_and_Configuring_Measurements_cpm.htm");

            m_objConfigureTable.Add("FrequencyFrequencyEdge", "SELECTING_AND_CONFIGURING_MEASUREMENTS_FREQUENCY.htm");
            m_objConfigureTable.Add("FrequencyFrequencyOptions", "SELECTING_AND_CONFIGURING_MEASUREMENTS_FREQUENCY.htm");

            m_objConfigureTable.Add("InductanceTypeAndEdgeSource", "Inductance_Modulation_Selecting_and_Configuring_Measurements_fm.htm");

            m_objConfigureTable.Add("Magnetic PropertySource", "B-H_ANALYSIS_MAGNETIC_PROPERTY.htm");
            m_objConfigureTable.Add("Magnetic PropertyPhysicalChars1", "B-H_ANALYSIS_MAGNETIC_PROPERTY.htm");
            m_objConfigureTable.Add("Magnetic PropertyPhysicalChars2", "B-H_ANALYSIS_MAGNETIC_PROPERTY.htm");
            m_objConfigureTable.Add("Magnetic PropertyMagneticPropertyOptions", "B-H_ANALYSIS_MAGNETIC_PROPERTY.htm");
            m_objConfigureTable.Add("Magnetic_Loss_Config", "B-H_Analysis_Magnetic_Loss.htm");
            m_objConfigureTable.Add("IvaIntergralV_Config", "B-H_Analysis_Ivs_Integral_V_Plot.htm");

            m_objConfigureTable.Add("Power Quality", "Power_Quality_Selecting_and_Configuring_Measurements_power_quality.htm");
            m_objConfigureTable.Add("Current HarmonicsStandard", "Current_Harmonics_Selecting_and_Configuring_Measurements_currentharmonics.htm");
            m_objConfigureTable.Add("Current HarmonicsHarmonicsTable", "Current_Harmonics_Selecting_and_Configuring_Measurements_currentharmonics.htm");
            m_objConfigureTable.Add("Current HarmonicsIProbeImpedance", "Current_Harmonics_Selecting_and_Configuring_Measurements_currentharmonics.htm");
            m_objConfigureTable.Add("Total Power QualityStandard", "Total_Power_Quality_Selecting_and_Configuring_Measurements_tpq.htm");
            m_objConfigureTable.Add("Total Power QualityHarmonicsTable", "Total_Power_Quality_Selecting_and_Configuring_Measurements_tpq.htm");
            m_objConfigureTable.Add("Total Power QualityIProbeImpedance", "Total_Power_Quality_Selecting_and_Configuring_Measurements_tpq.htm");

            m_objConfigureTable.Add("Line RippleLineRippleFreq", "Ripple_Selecting_and_Configuring_Measurements.htm");
            m_objConfigureTable.Add("Switching RippleSwitchingRippleFreq", "Ripple_Selecting_and_Configuring_Measurements_ripple.htm");

            m_objConfigureTable.Add("Spectral AnalysisSpectralAnalysisInput", "Selecting_and_Configuring_Measurement.htm");

            m_objConfigureTable.Add("Turn On TimeInput", "Selecting_and_Configuring_Measurements_AC.htm");
            // Different letter case from the measurement-table value for the same name makes no
            // difference. Both values are upper-cased when returned.
            m_objConfigureTable.Add("In Rush CurrentInRushCurrent", "INRUSH_CURRENT_SELECTING_AND_CONFIGURING_MEASUREMENTS_TPQ.htm");
            m_objConfigureTable.Add("Input CapacitanceInRushCurrent", "INPUT_CAPACITANCE_SELECTING_AND_CONFIGURING_MEASUREMENTS_TPQ.htm");
            m_objConfigureTable.Add("Voltage HarmonicsLineFrequencyConfig", "SELECTING_AND_CONFIGURING_MEASUREMENTS_VOLTAGEHARMONICS.htm");

            m_objConfigureTable.Add("HighAmplitudeEdge", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_HIGH.htm");
            m_objConfigureTable.Add("HighAmplitudeOptions", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_HIGH.htm");
            m_objConfigureTable.Add("LowAmplitudeEdge", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_LOW.htm");
            m_objConfigureTable.Add("LowAmplitudeOptions", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_LOW.htm");
            m_objConfigureTable.Add("High LowAmplitudeEdge", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_HIGH_LOW.htm");
            m_objConfigureTable.Add("High LowAmplitudeOptions", "SELECT_AND_CONFIGURE_MEASUREMENT_AMPLITUDE_HIGH_LOW.htm");
            m_objConfigureTable.Add("Cycle MinSignalType", "SELECT_AND_CONFIGURE_MEASUREMENT_CYCLE_MIN.htm");
            m_objConfigureTable.Add("Cycle MinAmplitudeOptions", "SELECT_AND_CONFIGURE_MEASUREMENT_CYCLE_MIN.htm");
            m_objConfigureTable.Add("Cycle MaxSignalType", "SELECT_AND_CONFIGURE_MEASUREMENT_CYCLE_MAX.htm");
            m_objConfigureTable.Add("Cycle MaxAmplitudeOptions", "SELECT_AND_CONFIGURE_MEASUREMENT_CYCLE_MAX.htm");
            m_objConfigureTable.Add("Cycle PkPkSignalType", "SELECT_AND_CONFIGURE_MEASUREMENT_PK_PK.htm");
            m_objConfigureTable.Add("Cycle PkPkAmplitudeOptions", "SELECT_AND_CONFIGURE_MEASUREMENT_PK_PK.htm");

            m_objConfigureTable.Add("Switching LossSWLOnOffLevel", "POWER_DISSIPATION_SWITCHING_LOSS_TON_AND_TOFF_REFLEVEL.htm");
            m_objConfigureTable.Add("Hi-Power FinderEdges", "POWER_DISSIPATION_POWER_DISSIPATION_CONTROL_SIGNAL.htm");

            // A key here is matched only when measName followed by resType.ToString() produces
            // exactly the same text. For example, "dv/dtDetailedResults" needs "dv/dt" plus a
            // ResultsType whose text is "DetailedResults".
            m_objResultTable = new Hashtable();

            m_objResultTable.Add("Voltage HarmonicsDetailedResults", "VOLTAGE_HARMONICS_VIEWING_RESULTS_CURRENTHARMONICS.htm");
            m_objResultTable.Add("Switching LossDetailedResults", "Viewing_Results-Switching_Loss.htm");
            m_objResultTable.Add("Hi-Power FinderDetailedResults", "Power_Dissipation_Viewing_Results_Power_Dissipation.htm");
            m_objResultTable.Add("SOADetailedResults", "Safe_Operating_Area_Viewing_Results-Safe_Operating_Area.htm");
            m_objResultTable.Add("dv/dtDetailedResults", "Voltage_Transient_Response_Viewing_Results_dv_dt.htm");
            m_objResultTable.Add("di/dtDetailedResults", "Current_Transient_Response_Viewing_Results_di_dt.htm");
            m_objResultTable.Add("Pulse WidthDetailedResults", "Pulse_Width_Modulation_Viewing_Results_pwm.htm");
            m_objResultTable.Add("Duty CycleDetailedResults", "Duty_Cycle_Modulation_Viewing_Results_dcm.htm");
            m_objResultTable.Add("PeriodDetailedResults", "Clock_Period_Modulation_Viewing_Results_cpm.htm");
            m_objResultTable.Add("FrequencyDetailedResults", "Frequency_Modulation_Viewing_Results_fm.htm");

            m_objResultTable.Add("Magnetic PropertyDetailedResults", "B_H_Analysis_Viewing_Results_B_H_Analysis.htm");

            m_objResultTable.Add("Magnetic LossDetailedResults", "B_H_Analysis_Viewing_Results_B_H_Analysis.htm");

            m_objResultTable.Add("I vs ∫VDetailedResults", "B_H_Analysis_Viewing_Results_B_H_Analysis.htm");

            m_objResultTable.Add("Power QualityDetailedResults", "Power_Quality_Viewing_Results_power_quality.htm");
            m_objResultTable.Add("Current HarmonicsDetailedResults", "Current_Harmonics_Viewing_Results_currentharmonics.htm");
            m_objResultTable.Add("Total Power QualityDetailedResults", "Total_Power_Quality_Viewing_Results_tpq.htm");

            m_objResultTable.Add("Line RippleDetailedResults", "Ripple_Viewing_Results_Ripple_Line.htm");
            m_objResultTable.Add("Switching RippleDetailedResults", "Ripple_Viewing_Results_ripple.htm");

            m_objResultTableSummary = new Hashtable();

            m_objResultTableSummary.Add("Switching Loss", "VIEWING_RESULTS-SWITCHING_LOSS.htm");
            m_objResultTableSummary.Add("Hi-Power Finder", "POWER_DISSIPATION_VIEWING_RESULTS_POWER_DISSIPATION.htm");
            m_objResultTableSummary.Add("RDS(on)", "DYNAMIC_RESISTANCE_VIEWING_RESULTS_DR.htm");
            m_objResultTableSummary.Add("dv/dt", "VOLTAGE_TRANSIENT_RESPONSE_VIEWING_RESULTS_DV_DT.htm");
            m_objResultTableSummary.Add("di/dt", "CURRENT_TRANSIENT_RESPONSE_VIEWING_RESULTS_DI_DT.htm");
            m_objResultTableSummary.Add("SOA", "VIEWING_RESULTS-SAFE_OPERATING_AREA_XY.htm");
            m_objResultTableSummary.Add("SOA X-Y (DPX)", "VIEWING_RESULTS-SAFE_OPERATING_AREA_XY.htm");
            m_objResultTableSummary.Add("Cycle Min", "VIEW_MEASUREMENT_RESULT_CYCLE_MIN.htm");
            m_objResultTableSummary.Add("Cycle Max", "VIEW_MEASUREMENT_RESULT_CYCLE_MAX.htm");
            m_objResultTableSummary.Add("Cycle PkPk", "VIEW_MEASUREMENT_RESULT_PK_PK.htm");
            m_objResultTableSummary.Add("High", "VIEW_MEASUREMENT_RESULT_HIGH.htm");
            m_objResultTableSummary.Add("Low", "VIEW_MEASUREMENT_RESULT_LOW.htm");
            m_objResultTableSummary.Add("High Low", "VIEW_MEASUREMENT_RESULT_HIGH.htm");
            m_objResultTableSummary.Add("Skew", "VIEWING_RESULTS_SKEW.htm");
            m_objResultTableSummary.Add("Pulse Width", "Pulse_Width_Modulation_Viewing_Results_pwm.htm");
            m_objResultTableSummary.Add("Duty Cycle", "Duty_Cycle_Modulation_Viewing_Results_dcm.htm");
            m_objResultTableSummary.Add("Period", "Clock_Period_Modulation_Viewing_Results_cpm.htm");
            m_objResultTableSummary.Add("Frequency", "Frequency_Modulation_Viewing_Results_fm.htm");

            m_objResultTableSummary.Add("Input Capacitance", "INPUT_CAPACITANCE_VIEWING_RESULTS_TPQ.htm");
            m_objResultTableSummary.Add("In Rush Current", "IN-RUSH_CURRENT.htm");
            m_objResultTableSummary.Add("Total Power Quality", "TOTAL_POWER_QUALITY_VIEWING_RESULTS_TPQ.htm");
            m_objResultTableSummary.Add("Voltage Harmonics", "VOLTAGE_HARMONICS_VIEWING_RESULTS_CURRENTHARMONICS.htm");
            m_objResultTableSummary.Add("Power Quality", "Power_Quality_Viewing_Results_power_quality.htm");
            m_objResultTableSummary.Add("Current Harmonics", "Current_Harmonics_Viewing_Results_currentharmonics.htm");

            m_objResultTableSummary.Add("Magnetic Property", "B_H_Analysis_Viewing_Results_B_H_Analysis.htm");

            m_objResultTableSummary.Add("Magnetic Loss", "B_H_Analysis_Viewing_Results_B_H_Analysis.htm");

            m_objResultTableSummary.Add("I vs ∫V", "B_H_Analysis_Viewing_Results_B_H_Analysis.htm");

            m_objResultTableSummary.Add("Inductance", "INDUCTANCE_MODULATION_VIEWING_RESULTS_FM.htm");

            m_objResultTableSummary.Add("Line Ripple", "RIPPLE_VIEWING_RESULTS_RIPPLE_LINE.htm");
            m_objResultTableSummary.Add("Switching Ripple", "RIPPLE_VIEWING_RESULTS_RIPPLE.htm");

            m_objResultTableSummary.Add("Spectral Analysis", "VIEWING_RESULTS_SPECTRAL_ANALYSIS.htm");

            m_objResultTableSummary.Add("Turn On Time", "VIEWING_RESULTS_AC.htm");

            m_objPlotTable = new Hashtable();

        }

        /// <summary>
        /// Gets the HelpID for the currently selected Measurement type configuration
        /// tab.
        /// </summary>        
        public string FindContextID(string measNameOrTabName)
        {
            // Hashtable's indexer throws ArgumentNullException for a null key, so this guard is
            // what turns a null name into the default. An empty string is also sent straight to
            // the default without a lookup.
            if ((measNameOrTabName != null) && (measNameOrTabName != string.Empty))
            {
                // The indexer returns null for an absent key, and casting null to string stays
                // null. A miss therefore skips the return and falls through to the default.
                string tabid = (string)(m_objMeasTable[measNameOrTabName]);
                if (tabid != null)
                    return tabid.ToUpper();
            }
            // Reached for null, empty or unknown names. It returns defaultvalue in its stored
            // case, initially "TDSPWR2_Welcome.htm".
            return defaultvalue;
        }

        /// <summary>
        /// Gets the HelpID for the currently selected Measurement type configuration
        /// tab and config type.
        /// </summary>      
        public string FindContextID(string measName, Beltara.Scope.Applications.Common.ConfigurationType currentConfigType)
        {
            // Global is tested before the name guard. A null or empty measName is allowed for
            // Global and is ignored.
            if (currentConfigType == Beltara.Scope.Applications.Common.ConfigurationType.Global)
            {

                // This result is returned as stored, "Configuring_global_settings.htm", without
                // the ToUpper applied to other hits in this method.
                return (string)m_objConfigureTable[Beltara.Scope.Applications.Common.ConfigurationType.Global.ToString()];
            }
            else
            {
                if ((measName != null) && (measName != string.Empty))
                {
                    // Enum ToString gives the member name. For the PwmDeviceUserProfile entry,
                    // "Switching Loss" yields "POWER_DISSIPATION_SWITCHING_LOSS_TYPE.HTM". A value
                    // that is not a named member renders as a number, which matches no key and
                    // falls through to the default.
                    string key = measName + currentConfigType.ToString();
                    // The indexer returns null when the joined key is absent. This happens when
                    // the measurement has no entry for that configuration type.
                    string tabid = (string)(m_objConfigureTable[key]);
                    if (tabid != null)
                        return tabid.ToUpper();
                }
            }
            return defaultvalue;
        }

        /// <summary>
        /// Gets the HelpID for the currently selected Measurement type result
        /// tab and results type.
        /// </summary>       
        public string FindContextID(string measName, Beltara.Scope.Applications.Common.ResultsType resType)
        {
            // The same null and empty guard as the other lookups keeps a null key away from the
            // Hashtable indexer.
            if ((measName != null) && (measName != string.Empty))
            {
                // The key has no separator, so the measurement name must match the table's
                // spelling exactly, including spaces and symbols such as "/".
                string key = measName + resType.ToString();
                string tabid = (string)(m_objResultTable[key]);
                if (tabid != null)
                    return tabid.ToUpper();
            }
            // A measurement without a results entry for this type gets defaultvalue in its stored
            // case.
            return defaultvalue;
        }

        /// <summary>
        /// Gets the HelpID for the currently selected Measurement type summary results
        /// tab.
        /// </summary>      
        public string FindContextID_SummaryResults(string measName)
        {
            // A null name would make the Hashtable indexer throw, so null and empty both take the
            // default.
            if ((measName != null) && (measName != string.Empty))
            {
                string key = measName;
                // The name is used directly as the key. For example, "Skew" yields
                // "VIEWING_RESULTS_SKEW.HTM" after the ToUpper below.
                string tabid = (string)(m_objResultTableSummary[key]);
                if (tabid != null)
                    return tabid.ToUpper();
            }
            // Reached for a name missing from the summary table as well as for null or empty
            // input.
            return defaultvalue;
        }

        /// <summary>
        /// Gets the HelpID for the XY Plot based on verticaland horzontal measurnments.
        /// </summary>
        public string FindContextIDPlot(string measName, Beltara.Scope.Applications.Common.PlotType currentPlotType)
        {
            if ((measName != string.Empty))
            {
                string key = measName + currentPlotType.ToString();
                string tabid = "PLOT_COMPONENTS_AND_FEATURES.htm";
                if (tabid != null)
                    return tabid.ToUpper();
            }
            return defaultvalue;
        }


        /// <summary>
        /// Set/Get the help type
        /// </summary>
        public string ContextSensitiveHelpType
        {
            // HelpID reads this value on every access to choose its branch.
            get { return m_objContextSensitiveHelpType; }
            // Any string is accepted without checks. A null value makes HelpID throw
            // NullReferenceException, because it calls Equals on this field.
            set { m_objContextSensitiveHelpType = value; }
        }

        /// <summary>
        /// Gets the type of help and returns the appropriate file/string based on the type
        /// </summary>
        public string HelpID
        {
            get
            {
                // Branches are tested in order, and the first equal type wins. SELECT and CONFIG
                // share one branch.
                if (m_objContextSensitiveHelpType.Equals(SELECT) || m_objContextSensitiveHelpType.Equals(CONFIG))
                {
                    string defaultKey = string.Empty;
                    // An empty key fails the guard in FindContextID(string), so this yields
                    // defaultvalue, "TDSPWR2_Welcome.htm" unless that field was changed.
                    m_objHelpID = FindContextID(defaultKey);
                }
                else if (m_objContextSensitiveHelpType.Equals(RESULT))
                {
                    string defaultKey = string.Empty;
                    // With an empty key, FindContextID_SummaryResults likewise returns
                    // defaultvalue.
                    m_objHelpID = FindContextID_SummaryResults(defaultKey);
                }
                else if (m_objContextSensitiveHelpType.Equals(SOA_MASK))
                {
                    // Fixed topics, such as this one and the SOA overlay below, are returned in
                    // their stored case without upper-casing.
                    m_objHelpID = "Octopus_SOA_Mask_Editor.htm";
                }
                else if (m_objContextSensitiveHelpType.Equals(SOA_OVERLAY))
                {
                    m_objHelpID = "Deskewing_SOA_Overlay.htm";
                }
                else if (m_objContextSensitiveHelpType.Equals(ERROR))
                {
                    int nErrorCode = 100;
                    if ((nErrorCode > 100) && (nErrorCode <= 175))
                    {
                        m_objHelpID = "Reference_Error_Codes_and_Warnings.htm";
                    }
                    else if ((nErrorCode >= 201) && (nErrorCode <= 351))
                        m_objHelpID = "Error_Codes_for_TDSPWR23.htm";
                    else if ((nErrorCode >= 401) && (nErrorCode <= 498))
                        m_objHelpID = "Error_Codes_for_TDSPWR24.htm";
                    else if ((nErrorCode >= 503) && (nErrorCode <= 606))
                        m_objHelpID = "Error_Codes_for_TDSPWR25.htm";
                    else if ((nErrorCode >= 801) && (nErrorCode <= 873))
                        m_objHelpID = "Error_Codes_for_TDSPWR26.htm";
                    else if ((nErrorCode >= 901) && (nErrorCode <= 975))
                        m_objHelpID = "Error_Codes_for_TDSPWR27.htm";
                }
                    //Help Type Added for the About - Apps
                else if (m_objContextSensitiveHelpType.Equals(ABOUT_APP))
                {
                    // This literal matches the initial defaultvalue but does not follow later
                    // changes to that field.
                    m_objHelpID = "TDSPWR2_Welcome.htm";
                }
                //Help Type Added for the ReportGenerator
                else if (m_objContextSensitiveHelpType.Equals(RG))
                {
                    // Selected when the help type equals RG.
                    m_objHelpID = "About_Basic_Operations_Report_Generator.htm";
                }

                // A help type that matches no branch leaves m_objHelpID unchanged. The getter then
                // returns the value stored by an earlier read, or the initial empty string.
                return m_objHelpID;
            }
        }
    }
}
