using System;
using System.Linq;

namespace Beltara.Scope.Applications.DPOPower.PowerConstants
{
    /// <summary>
    ///  Defines the constant used for the DPOPower Application. 
    /// </summary>
    public static class DPOPWRConstants
    {
        #region UI ASSEMBLY NAME
        public const string UIAssemblyName = "Beltara.Scope.Applications.Common.UserInterface.dll";
        #endregion

        /// <summary>
        /// Full name of the application, as its title bar, messages and reports show it.
        /// </summary>
        public const string ApplicationLongName = "Advanced Power Analysis";

        // <summary>
        // String array representing the Source channel for different measurement task.
        // </summary>
        public static string[] DEF_EDGE_SOURCES = { "Ch1", "Ch2", "Ch3", "Ch4", "Math1", "Math2", "Math3", "Math4" };

        // <summary>
        // String array representing the Sources for URD menu in all measurement task.
        // </summary>
        public static string[] TOT_OUTPUT_SOURCES = { "Ch1", "Ch2", "Ch3", "Ch4", "Ref1", "Ref2", "Ref3", "Ref4" };

        /// <summary>
        /// String representing the Line frequency in Line ripple config window.
        /// </summary>
        public const string LINERIPPLE_str50HZ = "50Hz";
        /// <summary>
        /// String representing the Line frequency in Line ripple config window.
        /// </summary>
        public const string LINERIPPLE_str60HZ = "60Hz";
        /// <summary>
        /// String representing the Line frequency in Line ripple config window.
        /// </summary>
        public const string LINERIPPLE_str400HZ = "400Hz";

        /// <summary>
        /// Double value representing the line frequency in Line ripple config window.
        /// </summary>
        public const double LINERIPPLE_d50HZ = 50;
        /// <summary>
        /// Double value representing the switching frequency in Switching ripple config window.
        /// </summary>
        public const double SWITCHRIPPLE_d100KHZ = 100e3;
        /// <summary>
        /// Double value representing the line frequency in Line ripple config window.
        /// </summary>
        public const double LINERIPPLE_d60HZ = 60;
        /// <summary>
        /// Double value representing the line frequency in Line ripple config window.
        /// </summary>
        public const double LINERIPPLE_d400HZ = 400;

        #region COMMON Constants

        //string name of different Reference level unit
        /// <summary>
        /// Reference level Percentage unit  
        /// </summary>
        public const string UNIT_PERCENTAGE = "Percentage";
        /// <summary>
        /// Reference level Absolute voltage unit Volts
        /// </summary>
        public const string UNIT_ABSOLUTE = "Absolute";
        /// <summary>
        /// Reference level Absolute current unit Ampere.
        /// </summary>
        public const string UNIT_AMPERE = "Ampere";
        /// <summary>
        /// Reference level Absolute voltage unit Volts.
        /// </summary>
        public const string UNIT_VOLTAGE = "V";
        /// <summary>
        /// Index of the percentage unit.
        /// </summary>
        public const int UNITIndex_PERCENTAGE = 0;
        /// <summary>
        /// Index of the absolute unit.
        /// </summary>
        public const int UNITIndex_ABSOLUTE = 1;
        /// <summary>
        /// Index of the ampere unit.
        /// </summary>
        public const int UNITIndex_AMPERE = 1;
        /// <summary>
        /// sets source default values
        /// </summary>
        public const string EDGE_SOURCE = "Ch1";
        /// <summary>
        /// String representing the Convertor in AC-DC dual shunt configuration
        /// </summary>
        public const string CONVERTOR = "AC-DC";
        /// <summary>
        /// Double value representing the frequency in AC-DC dual shunt configuration
        /// </summary>
        public const double FREQUENCY = 50;
        /// <summary>
        /// Double value representing the Max Voltage in AC-DC dual shunt configuration
        /// </summary>
        public const double MAX_VOLTAGE_ACDC = 230;
        /// <summary>
        /// Double value representing the Max Voltage in DC-DC dual shunt configuration
        /// </summary>
        public const double MAX_VOLTAGE_DCDC = 100;
        /// <summary>
        /// Double value representing the Trigger Level in AC-DC dual shunt configuration.
        /// </summary>
        public const double TRIGGER_LEVEL_ACDC = 230;
        /// <summary>
        /// Double value representing the Trigger Level in DC-DC dual shunt configuration
        /// </summary>
        public const double TRIGGER_LEVEL_DCDC = 50;
        /// <summary>
        /// Double value representing the Max Turn On Time in dual shunt configuration
        /// </summary>
        public const double MAX_TURN_ON_TIME = .2;
        /// <summary>
        /// String representing the voltage source 1 state in dual shunt
        /// </summary>
        public const string SOURCE1_STATE = "On";
        /// <summary>
        /// String representing the voltage source 2 state in dual shunt
        /// </summary>
        public const string SOURCE2_STATE = "Off";
        /// <summary>
        /// String representing the voltage source 3 state in dual shunt
        /// </summary>
        public const string SOURCE3_STATE = "Off";
        /// <summary>
        /// String representing the voltage source1 in dual shunt
        /// </summary>
        public const string SOURCE1 = "Ch2";
        /// <summary>
        /// String representing the voltage source2 in dual shunt
        /// </summary>
        public const string SOURCE2 = "Ch3";
        /// <summary>
        /// String value representing the voltage source3 in dual shunt.
        /// </summary>
        public const string SOURCE3 = "Ch4";
        /// <summary>
        /// Double value representing the Max Voltage for source1 in dual shunt
        /// </summary>
        public const double MAX_VOLTAGE_SOURCE1 = 5;
        /// <summary>
        /// Double value representing the Max Voltage for source2 in dual shunt
        /// </summary>
        public const double MAX_VOLTAGE_SOURCE2 = 5;
        /// <summary>
        /// Double value representing the Max Voltage for source3 in dual shunt
        /// </summary>
        public const double MAX_VOLTAGE_SOURCE3 = 5;
        /// <summary>
        /// Double value representing the Max Volatge in the dual shunt configuration.
        /// </summary>
        public const double MAX_VOLTAGE_MAX = 5990;
        /// <summary>
        /// Double value representing the Min Volatge in dual shunt configuration.
        /// </summary>
        public const double MAX_VOLTAGE_MIN = -5990;
        /// <summary>
        /// Double value representing the Resolution of the Max Volatge in dual shunt configuration.
        /// </summary>
        public const double MAX_VOLTAGE_RES = 0.01;
        /// <summary>
        /// Double value representing the End Measurement Start Frequency for spectral analysis.
        /// </summary>
        public const double FREQUENCY_START = 50;
        /// <summary>
        /// Double value representing the End Measurement Stop Frequency for spectral analysis.
        /// </summary>
        public const double FREQUENCY_STOP = 10000;
        /// <summary>
        /// String value representing the Window Type  for spectral analysis.
        /// </summary>
        public const string WINDOW_TYPE = "Rectangular";
        /// <summary>
        /// Minimum Resolution Bandwidth for spectral Analysis.
        /// </summary>
        public const double RBW = 0.00;
        /// <summary>
        /// Indicates the AutoSetUp Flag is always True in this version
        /// </summary>
        public const bool AUTOSETUP = true;
        /// <summary>
        /// Always Data Log is enabled.
        /// </summary>
        public const bool LogResults = true;
        /// <summary>
        /// POEF Filter is disabled by default.   
        /// </summary>
        public const bool POEFilter = false;
        /// <summary>
        /// POEF filter type acceptance string. The type is added in the Profile.xml
        /// </summary>
        public const string POEFilterType = "POEFilter";
        /// <summary>
        /// DCBLOCK Filter is disabled by default.   
        /// </summary>
        public const bool DCBLOCK = false;
        /// <summary>
        /// String representing the Percentage unit in the application.
        /// </summary>
        public const string PercentageUnits = "%";
        /// <summary>
        /// String representing the Current in Amperes.
        /// </summary>
        public const string CurrentUnit = "A";
        /// <summary>
        /// String representing the Voltage in Volts.
        /// </summary>
        public const string VoltageUnit = "V";
        /// <summary>
        /// String representing the Resistance in Ohms.
        /// </summary>
        public const string OhmsUnit = "ohm";
        /// <summary>
        /// String representing the Amphere for short.
        /// </summary>
        public const string AmpereUnit = "Amp";
        /// <summary>
        /// String representing the Watts.
        /// </summary>
        public const string WattUnit = "W";
        /// <summary>
        /// String representing the Second.
        /// </summary>
        public const string SecondUnit = "s";

        #endregion COMMON Constants

        #region COMMON Autoset Limit Constants

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the reference level. 
        /// </summary>
        public const double RefLevelPercentageMin = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the reference level. 
        /// </summary>
        public const double RefLevelPercentageMax = 99;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the reference level. 
        /// </summary>
        public const double RefLevelPercentageRes = 0.1;
        /// <summary>
        /// Overall description
        /// Double value representing the default value of the reference level to be shown in the UI.
        /// </summary>
        public const double RefLevelPercentDef = 50;
        /// <summary>
        /// Double value representing the Min value of the Absolute reference level voltage can be set.
        /// </summary>
        public const double RefLevelAbsoluteMinV = -5990;
        /// <summary>
        /// Double value representing the Max value of the Absolute reference level voltage can be set.
        /// </summary>
        public const double RefLevelAbsoluteMaxV = 5990;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference level voltage can be set.
        /// </summary>
        public const double RefLevelAbsoluteResV = 0.0001;
        /// <summary>
        /// Double value representing the default value of the Absolute reference level voltage has to be displayed in UI.
        /// </summary>
        public const double RefLevelAbsoluteDefV = 5;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference level current can be set.
        /// </summary>
        public const double RefLevelAbsoluteRes = 0.0001;
        /// <summary>
        /// Double value representing the deafult Value to be set for the reference level. 
        /// </summary>
        public const double RefLevelAbsDefV = 0;
        /// <summary>
        /// Double value representing the individual deafult Value to be set for the reference level. 
        /// </summary>
        public const double RefLevelAbsDefIndV = 0;

        /// <summary>
        /// Double value representing the Min value of the Absolute Hysterasis voltage can be set.
        /// </summary>
        public const double HysterasisAbsoluteMinV = 0;
        /// <summary>
        /// Double value representing the Max value of the Absolute Hysterasis voltage can be set.
        /// </summary>
        public const double HysterasisAbsoluteMaxV = 3000;
        /// <summary>
        /// Double value representing the Resolution of the Absolute Hysterasis can be set.
        /// </summary>
        public const double HysterasisAbsoluteRes = 0.001;
        /// <summary>
        /// Double value representing the Resolution of the Absolute Hysterasis voltage can be set.
        /// </summary>
        public const double HysterasisAbsoluteResV = 0.001;
        /// <summary>
        /// Double value representing the deafult Value to be set for the Hysterasis voltage.  
        /// </summary>
        public const double HysterasisAbsoluteDefV = 0.15;
        /// <summary>
        /// Double value representing the deafult Value to be set for the Hysterasis voltage.  
        /// </summary>
        public const double HysterasisAbsDefV = 0;
        /// <summary>
        /// Double value representing the individual deafult Value to be set for the Hysterasis voltage.  
        /// </summary>
        public const double HysterasisAbsDefIndV = 0;
        /// <summary>
        /// Double value representing the Min Hysterasis percentage value can be set.
        /// </summary>
        public const double HysterasisPercentageMin = 1;
        /// <summary>
        /// Double value representing the Max Hysterasis percentage value can be set.
        /// </summary>
        public const double HysterasisPercentageMax = 50;
        /// <summary>
        /// Double value representing the Resolution of the Hysterasis percentage value can be set.
        /// </summary>
        public const double HysterasisPercentageRes = 1;
        /// <summary>
        /// Double value representing the Resolution of the Hysterasis percentage value can be set.
        /// </summary>
        public const double HysterasisPercentageResA = 1;
        /// <summary>
        /// Double value representing the deafult Value to be set for the Hysterasis percentage.
        /// </summary>
        public const double HysterasisPercentDef = 5;
        /// <summary>
        /// Double value representing the deafult Value to be set for the Hysterasis voltage.  
        /// </summary>
        public const double HysterasisAbsDefVForFreq = 6;

        /// <summary>
        /// Double value representing the Min value of the Absolute reference level amperes can be set.
        /// </summary>
        public const double RefLevelAbsoluteMinA = -99;
        /// <summary>
        /// Double value representing the Max value of the Absolute reference level amperes can be set.
        /// </summary>
        public const double RefLevelAbsoluteMaxA = 99;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference level amperes can be set.
        /// </summary>
        public const double RefLevelAbsoluteResA = 0.0001;
        /// <summary>
        /// Double value representing the deafult Value to be set for the reference level amperes. 
        /// </summary>
        public const double RefLevelAbsoluteDefA = 5;  
        /// <summary>
        /// Double value representing the individual deafult Value to be set for the reference level amperes. 
        /// </summary>
        public const double RefLevelAbsDefA = 0;

        /// <summary>
        /// Double value representing the Min value of the Absolute hysterasis amperes can be set.
        /// </summary>
        public const double HysterasisAbsoluteMinA = 0;
        /// <summary>
        /// Double value representing the Max value of the Absolute hysterasis amperes can be set.
        /// </summary>
        public const double HysterasisAbsoluteMaxA = 50;
        /// <summary>
        /// Double value representing the Resolution of the Absolute hysterasis amperes can be set.
        /// </summary>
        public const double HysterasisAbsoluteResA = 0.001;
        /// <summary>
        /// Double value representing the deafult Value to be set for the hysterasis amperes. 
        /// </summary>
        public const double HysterasisAbsoluteDefA = 0.15;
        /// <summary>
        /// Double value representing the individual deafult Value to be set for the hysterasis amperes. 
        /// </summary>
        public const double HysterasisAbsDefA = 0;

        #endregion COMMON Autoset Limit Constants

        #region I-AMP and I-VOLT Limit Constants

        /// <summary>
        /// Double value representing the Min value of the Absolute reference level amplitude can be set.
        /// </summary>
        public const double RefLevelAbsoluteAmplitudeMin = -5990;
        /// <summary>
        /// Double value representing the Max value of the Absolute reference level amplitude can be set.
        /// </summary>
        public const double RefLevelAbsoluteAmplitudeMax = 5990;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference level amplitude can be set.
        /// </summary>
        public const double RefLevelAbsoluteAmplitudeRes = 0.001;
        /// <summary>
        /// Double value representing the deafult Value to be set for the reference level amplitude.  
        /// </summary>
        public const double RefLevelAbsoluteAmplitudeDef = 0;

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the reference level amplitude. 
        /// </summary>
        public const double RefLevelPercentAmplitudeMin = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the reference level amplitude. 
        /// </summary>
        public const double RefLevelPercentAmplitudeMax = 99;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the reference level amplitude. 
        /// </summary>
        public const double RefLevelPercentAmplitudeRes = 0.1;
        /// <summary>
        /// Double value representing the default value of the percentage reference level to be shown in the UI.
        /// </summary>
        public const double RefLevelPercentAmplitudeDef = 50;

        /// <summary>
        /// Double value representing the Min value of the Absolute hysterasis amplitude can be set.
        /// </summary>
        public const double HysteresisAbsoluteAmplitudeMin = 0;
        /// <summary>
        /// Double value representing the Max value of the Absolute hysterasis amplitude can be set.
        /// </summary>
        public const double HysteresisAbsoluteAmplitudeMax = 3000;
        /// <summary>
        /// Double value representing the Resolution of the Absolute hysterasis amplitude can be set.
        /// </summary>
        public const double HysteresisAbsoluteAmplitudeRes = 0.01;
        /// <summary>
        /// Double value representing the deafult Value to be set for the hysterasis amplitude.  
        /// </summary>
        public const double HysteresisAbsoluteAmplitudeDef = 1;

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the hysterasis amplitude. 
        /// </summary>
        public const double HysteresisPercentAmplitudeMin = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the hysterasis amplitude. 
        /// </summary>
        public const double HysteresisPercentAmplitudeMax = 50;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the hysterasis amplitude. 
        /// </summary>
        public const double HysteresisPercentAmplitudeRes = 0.1;
        /// <summary>
        /// Double value representing the default value of the percentage hysterasis to be shown in the UI.
        /// </summary>
        public const double HysteresisPercentAmplitudeDef = 5;

        #endregion I-AMP and I-VOLT Limit Constants

        #region RDS ON Limit Constants

        /// <summary>
        /// Double value representing the Min value of the Absolute reference high level can be set.
        /// </summary>
        public const double RefHandLAbsoluteMin = 1;
        /// <summary>
        /// Double value representing the Max value of the Absolute reference high level can be set.
        /// </summary>
        public const double RefHandLAbsoluteMax = 10;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference high level can be set.
        /// </summary>
        public const double RefHandLAbsoluteRes = 0.001;

        #endregion RDS ON Limit Constants

        #region Ref High Low Constants

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the reference high voltage. 
        /// </summary>
        public const double RefHighPercentageMinV = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the reference high voltage. 
        /// </summary>
        public const double RefHighPercentageMaxV = 99;
        /// <summary>
        /// Double value representing the default percentage value which can be set as the reference high voltage. 
        /// </summary>
        public const double RefHighPercentageDefV = 90;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the reference high voltage. 
        /// </summary>
        public const double RefHighPercentageResV = 0.01;
        /// <summary>
        /// Double value representing the Min value of the Absolute reference high voltage can be set.
        /// </summary>
        public const double RefHighAbsoluteMinV = -5990;
        /// <summary>
        /// Double value representing the Max value of the Absolute reference high voltage can be set.
        /// </summary>
        public const double RefHighAbsoluteMaxV = 5990;
        /// <summary>
        /// Double value representing the Absolute High Level deafult value to be set and to be displayed.
        /// </summary>
        public const double RefHighAbsoluteDefV = 10;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference high voltage can be set.
        /// </summary>
        public const double RefHighAbsoluteResV = 0.001;

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the reference low voltage. 
        /// </summary>
        public const double RefLowPercentageMinV = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the reference low voltage. 
        /// </summary>
        public const double RefLowPercentageMaxV = 99;
        /// <summary>
        /// Double value representing the default percentage value which can be set as the reference low voltage. 
        /// </summary>
        public const double RefLowPercentageDefV = 10;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the reference low voltage. 
        /// </summary>
        public const double RefLowPercentageResV = 0.01;
        /// <summary>
        /// Double value representing the Min value of the Absolute reference low voltage can be set.
        /// </summary>
        public const double RefLowAbsoluteMinV = -5990;
        /// <summary>
        /// Double value representing the Max value of the Absolute reference low voltage can be set.
        /// </summary>
        public const double RefLowAbsoluteMaxV = 5990;
        /// <summary>
        /// Double value representing the deafult Value to be set for the reference low voltage.  
        /// </summary>
        public const double RefLowAbsoluteDefV = 1;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference low voltage can be set.
        /// </summary>
        public const double RefLowAbsoluteResV = 0.001;

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the reference high current.
        /// </summary>
        public const double RefHighPercentageMinA = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the reference high current.
        /// </summary>
        public const double RefHighPercentageMaxA = 99;
        /// <summary>
        /// Double value representing the default percentage value which can be set as the reference high current.
        /// </summary>
        public const double RefHighPercentageDefA = 90;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the reference high current.
        /// </summary>
        public const double RefHighPercentageResA = 0.01;
        /// <summary>
        /// Double value representing the Min value of the Absolute reference high current can be set.
        /// </summary>
        public const double RefHighAbsoluteMinA = -99;
        /// <summary>
        /// Double value representing the Max value of the Absolute reference high current can be set.
        /// </summary>
        public const double RefHighAbsoluteMaxA = 99;
        /// <summary>
        /// Double value representing the Absolute High Level deafult value to be set and to be displayed.
        /// </summary>
        public const double RefHighAbsoluteDefA = 5;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference high current can be set.
        /// </summary>
        public const double RefHighAbsoluteResA = 0.001;

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the reference low current.
        /// </summary>
        public const double RefLowPercentageMinA = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the reference low current.
        /// </summary>
        public const double RefLowPercentageMaxA = 99;
        /// <summary>
        /// Double value representing the default percentage value which can be set as the reference low current.
        /// </summary>
        public const double RefLowPercentageDefA = 10;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the reference low current.
        /// </summary>
        public const double RefLowPercentageResA = 0.01;
        /// <summary>
        /// Double value representing the Min value of the Absolute reference low current can be set.
        /// </summary>
        public const double RefLowAbsoluteMinA = -99;
        /// <summary>
        /// Double value representing the Max value of the Absolute reference low current can be set.
        /// </summary>
        public const double RefLowAbsoluteMaxA = 99;
        /// <summary>
        /// Double value representing the deafult Value to be set for the reference low current. 
        /// </summary>
        public const double RefLowAbsoluteDefA = 1;
        /// <summary>
        /// Double value representing the Resolution of the Absolute reference low current can be set.
        /// </summary>
        public const double RefLowAbsoluteResA = 0.001;

        #endregion

        #region Ref High and Low Measurement Constants

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the reference high voltage. 
        /// </summary>
        public const double RefHandLPercentageMin = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the reference high voltage. 
        /// </summary>
        public const double RefHandLPercentageMax = 90;
        /// <summary>
        /// Double value representing the default percentage value which can be set as the reference high voltage. 
        /// </summary>
        public const double RefHandLPercentageDef = 10;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the reference high voltage. 
        /// </summary>
        public const double RefHandLPercentageRes = 0.1;

        #endregion

        #region IN RUSH CURRENT Constants

        /// <summary>
        /// Double value representing the Min value of the Max inrush config window.
        /// </summary>
        public const double RefAbsoluteMinInRushA = -100;
        /// <summary>
        /// Double value representing the Max value of the Max inrush config window.
        /// </summary>
        public const double RefAbsoluteMaxInRushA = 100;
        /// <summary>
        /// Double value representing the Default value of the Max inrush config window.
        /// </summary>
        public const double RefAbsoluteDefInRushA = 1;
        /// <summary>
        /// Double value representing the Resolution of the Max inrush config window.
        /// </summary>
        public const double RefAbsoluteResInRushA = 0.001;

        /// <summary>
        /// Double value representing the Min value of the Max inrush hysterasis.
        /// </summary>
        public const double HysteresisAbsoluteMinInRushA = 0;
        /// <summary>
        /// Double value representing the Max value of the Max inrush hysterasis.
        /// </summary>
        public const double HysteresisAbsoluteMaxInRushA = 100;
        /// <summary>
        /// Double value representing the Default value of the Max inrush hysterasis.
        /// </summary>
        public const double HysteresisAbsoluteDefInRushA = 0;
        /// <summary>
        /// Double value representing the Resolution of the Max inrush hysterasis.
        /// </summary>
        public const double HysteresisAbsoluteResInRushA = 0.001;

        #endregion
        
        #region Multiple Pulse Constants

        /// <summary>
        /// Double value representing the Min percentage value which can be set as the multiple pulse reference level. 
        /// </summary>
        public const double MPRefLevelPercentageMin = 1;
        /// <summary>
        /// Double value representing the Max percentage value which can be set as the multiple pulse reference level. 
        /// </summary>
        public const double MPRefLevelPercentageMax = 99;
        /// <summary>
        /// Double value representing the Resolution of the percentage value which can be set as the multiple pulse reference level. 
        /// </summary>
        public const double MPRefLevelPercentageRes = 0.1;
        /// <summary>
        /// Overall description
        /// Double value representing the default value of the multiple pulse reference level to be shown in the UI.
        /// </summary>
        public const double MPRefLevelPercetageDef = 50;
        /// <summary>
        /// Double value representing the Min value of the multiple pulse Absolute reference level can be set.
        /// </summary>
        public const double MPRefLevelAbsMin = -5990;
        /// <summary>
        /// Double value representing the Max value of the multiple pulse Absolute reference level can be set.
        /// </summary>
        public const double MPRefLevelAbsMax = 5990;
        /// <summary>
        /// Double value representing the Resolution of the multiple pulse Absolute reference level can be set.
        /// </summary>
        public const double MPRefLevelAbsRes = 0.001;
        /// <summary>
        /// Double value representing the default value of the multiple pulse Absolute reference level has to be displayed in UI.
        /// </summary>
        public const double MPRefLevelAbsDef = 50;
        /// <summary>
        /// Double value representing the Min value of the multiple pulse Absolute Hysterasis can be set.
        /// </summary>
        public const double MPHysterasisAbsMin = 0;
        /// <summary>
        /// Double value representing the Max value of the multiple pulse Absolute Hysterasis can be set.
        /// </summary>
        public const double MPHysterasisAbsMax = 3000;
        /// <summary>
        /// Double value representing the Resolution of the multiple pulse Absolute Hysterasis can be set.
        /// </summary>
        public const double MPHysterasisAbsRes = 0.01;
        /// <summary>
        /// Double value representing the deafult Value of the multiple pulse Absolute Hysterasis to be set.
        /// </summary>
        public const double MPHysterasisAbsDef = 10;
        /// <summary>
        /// Double value representing the Min Hysterasis percentage value can be set.
        /// </summary>
        public const double MPHysterasisPercentageMin = 1;
        /// <summary>
        /// Double value representing the Max Hysterasis percentage value can be set.
        /// </summary>
        public const double MPHysterasisPercentageMax = 50;
        /// <summary>
        /// Double value representing the Resolution of the Hysterasis percentage value can be set.
        /// </summary>
        public const double MPHysterasisPercentageRes = 1;
        /// <summary>
        /// Double value representing the deafult Value to be set for the multiple pulse Hysterasis percentage.
        /// </summary>
        public const double MPHysterasisPercentageDef = 10;

        #endregion Multiple Pulse Constants

        #region Physical Character Constants

        /// <summary>
        /// String array representing the Sources available to setup the source for source in Physical Character configuration (Single Winding) 
        /// </summary>
        public static string[] PhyCharSource = {"Ch1", "Ch2", "Ch3", "Ch4" };
        /// <summary>
        /// String array representing the Sources available to setup the source for source in Physical Character configuration (More than Two Winding) 
        /// </summary>
        public static string[] PhyCharSourceForMore = { "Ch1", "Ch2", "Ch3", "Ch4" };
        /// <summary>
        /// String representing the Source which has to be setup in the configuration by default
        /// </summary>
        public const string PhyCharSourceDefault = "Ch1";
        /// <summary>
        /// String representing the Fixed frequency whether duty or non-duty
        /// </summary>
        public const string PhyCharFreqAndDuty = "Fixed";
        /// <summary>
        /// String array representing the Units available in Physical Character configuration section.
        /// </summary>
        public static string[] PhyCharUnit = { "SI", "CGS" };
        /// <summary>
        /// String representing the Default Unit which has to be setup in the configuration 
        /// </summary>
        public const string PhyCharUnitDefault = "SI";
        /// <summary>
        ///  Double value representing the Max Cross Section Area of the object 
        /// </summary>
        public const double PhyCharCrossSecAreaMax = 1000000; //SIUnits
        /// <summary>
        ///  Double value representing the Min Cross Section Area of the object 
        /// </summary>
        public const double PhyCharCrossSecAreaMin = 0.000000001;//SIUnits
        /// <summary>
        ///  Double value representing the Default Cross Section Area of the object 
        /// </summary>
        public const double PhyCharCrossSecAreaDef = 1;//SIUnits
        /// <summary>
        /// Double value representing the Resolution of the Cross Section Area of the object 
        /// </summary>
        public const double PhyCharCrossSectionRes = 0.000000001;
        /// <summary>
        ///  Double value representing the Max Magnetic Length of the object 
        /// </summary>
        public const double PhyCharMagneticLenMax = 1000000;//SIUnits
        /// <summary>
        ///  Double value representing the Min Magnetic Length of the object 
        /// </summary>
        public const double PhyCharMagneticLenMin = 0;//SIUnits
        /// <summary>
        ///  Double value representing the Default Magnetic Length of the object 
        /// </summary>
        public const double PhyCharMagneticLenDef = 1;//SIUnits
        /// <summary>
        /// Double value representing the Resolution of the Magnetic Length of the object 
        /// </summary>
        public const double PhyCharMagneticLenRes = 0.000000001;//SIUnits
        /// <summary>
        ///  String value representing the number of windings in the object 
        /// </summary>
        public const string PhyCharNoOfWinding = "Single";
        /// <summary>
        ///  Double value representing the Max number of turns in the Single winding configuration
        /// </summary>
        public const double PhyCharNoOfTurnsMax = 1000000;
        /// <summary>
        ///  Double value representing the Min number of turns in the Single winding configuration
        /// </summary>
        public const double PhyCharNoOfTurnsMin = 1;
        /// <summary>
        ///  Double value representing the Default number of turns in the Single winding configuration
        /// </summary>
        public const double PhyCharNoOfTurnsDef = 1;
        /// <summary>
        /// Double value representing the Resolution of the number of turns in the Single winding configuration
        /// </summary>
        public const double PhyCharNoOfTurnsRes = 10;
        /// <summary>
        /// String array representing the number of winding in Multi Winding configuration section.
        /// </summary>
        public static string[] PhyCharMultiNoOfWinding = { "Two", "More" };
        /// <summary>
        /// String representing the Default Multiple no of winding in the configuration 
        /// </summary>
        public const string PhyCharMultiNoOfWindingDefault = "Two";
        /// <summary>
        /// String array representing the Sources available to setup for magnetizing current 
        /// </summary>
        public static string[] PhyCharMagnetisingCurrent = { "Math1", "Math2", "Math3", "Math4" };
        /// <summary>
        /// String representing the Default magnetizing current source in the configuration 
        /// </summary>
        public const string PhyCharMagnetisingCurrentDef = "Math1";
        /// <summary>
        /// String array representing the Sources to setup for winding 2 value connected to a voltage source.
        /// </summary>
        public static string[] PhyCharWinding2Source = { "Ch1", "Ch2", "Ch3", "Ch4", "Ref1", "Ref2", "Ref3", "Ref4" };
        /// <summary>
        /// String representing the Default Winding 2 source
        /// </summary>
        public const string PhyCharWinding2SourceDef = "Ch3";
        /// <summary>
        /// String array representing the Sources to setup for winding 3 value connected to a voltage source.
        /// </summary> 
        public static string[] PhyCharWinding3Source = { "Ch1", "Ch2", "Ch3", "Ch4", "Ref1", "Ref2", "Ref3", "Ref4", "Unused" };
        /// <summary>
        /// String representing the Default Winding 3 source
        /// </summary>
        public const string PhyCharWinding3SourceDef = "Unused";
        /// <summary>
        ///  Double value representing the Source number of turns
        /// </summary>
        public const double PhyCharSourceNoOfTurnsDef = 1;
        /// <summary>
        /// String value representing the Source Default value to be setup for Multi winding current configuration.
        /// </summary>
        public const string PhyCharMultiWindingCurrentSourceDef = "Ch4";

        #endregion

        #region Current Inrush Constants

        /// <summary>
        /// String value representing the Source Type as Current.
        /// </summary>
        public const string MeasSourceType_Current = "I";
        /// <summary>
        /// String value representing the Source Type as Voltage
        /// </summary>
        public const string MeasSourceType_Voltage = "V";
        /// <summary>
        /// String value representing the Source Type as Gate Voltage.
        /// </summary>
        public const string MeasSourceType_Gate = "Vg";
 
        /// <summary>
        /// Double value representing the Min Current in In Rush Current Measurement.
        /// </summary>
        public const double InRushCurrMin = -100;
        /// <summary>
        /// Double value representing the Max Current in In Rush Current Measurement.
        /// </summary>
        public const double InRushCurrMax = 100;
        /// <summary>
        /// Double value representing the Reference Resolution In Rush Current Measurement.
        /// </summary>
        public const double InRushCurrRes = 0.01;
        /// <summary>
        /// Double value representing the Default Current in In Rush Current Measurement.
        /// </summary>
        public const double InRushCurrDef = 1;

        #endregion

        #region Hi-Power Finder Constants

        /// <summary>
        /// String value representing the PWM Type Fixed .
        /// </summary>
        public const string PwmType = "Fixed";
        /// <summary>
        /// String value representing the Device Type.
        /// </summary>
        public const string DeviceType = "N-Channel";
        /// <summary>
        /// String value representing the Units.
        /// </summary>
        public const string Units = "Percentage";
        /// <summary>
        /// Double value representing the Min On-Off Voltage Level Percentage.
        /// </summary>
        public const double VLevelPercentageMin = 0.0001;
        /// <summary>
        /// Double value representing the Max On-Off Voltage Level Percentage.
        /// </summary>
        public const double VLevelPercentageMax = 90;
        /// <summary>
        /// Double value representing the On-Off Voltage Level Percentage Resolution.
        /// </summary>
        public const double VLevelPercentageRes = 0.1;
        /// <summary>
        /// Double value representing the On-Off Voltage Level Percentage Default.
        /// </summary>
        public const double VLevelPercentageDef = 5;

        /// <summary>
        /// Double value representing the Min On-Off Voltage Level Absolute.
        /// </summary>
        public const double VLevelAbsMin = -5990;
        /// <summary>
        /// Double value representing the Max On-Off Voltage Level Absolute.
        /// </summary>
        public const double VLevelAbsMax = 5990;
        /// <summary>
        /// Double value representing the On-Off Voltage Level Absolute Resolution.
        /// </summary>
        public const double VLevelAbsRes = 0.001;
        /// <summary>
        /// Double value representing the On-Off Voltage Level Absolute Default.
        /// </summary>
        public const double VLevelAbsDef = 5;

        /// <summary>
        /// Double value representing the Min On-Off Current Level Absolute.
        /// </summary>
        public const double ILevelAbsMin = -100;
        /// <summary>
        /// Double value representing the Max On-Off Current Level Absolute.
        /// </summary>
        public const double ILevelAbsMax = 100;
        /// <summary>
        /// Double value representing the On-Off Current Level Absolute Resolution.
        /// </summary>
        public const double ILevelAbsRes = 0.001;
        /// <summary>
        /// Double value representing the On-Off Current Level Absolute Default.
        /// </summary>
        public const double ILevelAbsDef = 1;

        /// <summary>
        /// Double value representing the Min On-Off Current Level Percentage.
        /// </summary>
        public const double ILevelPercentageMin = 0.0001;
        /// <summary>
        /// Double value representing the Max On-Off Current Level Percentage.
        /// </summary>
        public const double ILevelPercentageMax = 90;
        /// <summary>
        /// Double value representing the On-Off Current Level Percentage Resolution.
        /// </summary>
        public const double ILevelPercentageRes = 1;
        /// <summary>
        /// Double value representing the On-Off Current Level Percentage Default.
        /// </summary>
        public const double ILevelPercentageDef = 5;
        /// <summary>
        /// Double value representing the minimum reference level percentage for hi power.
        /// </summary>
        public const double HiPowerRefLvlPercMin = 10;
        /// <summary>
        /// Double value representing the maximum reference level percentage for hi power.
        /// </summary>
        public const double HiPowerRefLvlPercMax = 90;
        /// <summary>
        /// Double value representing the On-Off Hysterasis maximum Percentage for Hi power.
        /// </summary>
        public const double HiPowerHysterasisPercMax = 40;

        #endregion

        #region  Current Harmonics Constants

        /// <summary>
        /// Represents BooleanValues for filtered measurement
        /// </summary>
        public const bool FilterCurrentDef = true;

        /// <summary>
        /// String array representing the Standard Type LIst in Current Harmonics measurement.
        /// </summary> 
        public static string[] CurrHarmType = { "61000-3-2", "AM14", "MIL 1399" };
        /// <summary>
        /// String array representing the Frequency Type LIst in Current Harmonics measurement.
        /// </summary> 
        public static string[] CurrHarmFreqType = { "Fixed", "Custom", "Auto" };
        /// <summary>
        /// Current Harmonics Table text.
        /// </summary>
        public const string CurrHarmTableStandard = "Standard";
        /// <summary>
        /// Current Harmonics Customer Modified Table text.
        /// </summary>
        public const string CurrHarmTableModified = "Modified";

        /// <summary>
        ///  String value representing the deafult value for Standard Type in Current Harmonics measurement
        /// </summary>
        public const string CurrHarmTypeDefault = "61000-3-2";
        /// <summary>
        /// String value representing the deafult value for Frequency Type in Current Harmonics measurement
        /// </summary>
        public const string CurrHarmFreqTypeDefault = "Auto";
        /// <summary>
        /// Double value representing the deafult value for Line Frequency in Current Harmonics measurement
        /// </summary>
        public const double CurrHarmLineFrequencyDefault = 50;
        /// <summary>
        /// Double value representing the deafult value for Line Frequency(400 Hz) in Current Harmonics measurement
        /// </summary>
        public const double CurrHarmMILLineFrequencyDefault = 400;
        /// <summary>
        /// Double value representing the deafult number of Harmonics in Current Harmonics measurement
        /// </summary>
        public const double CurrHarmMILHarmonicsDefault = 50;

        //File Format of the MHT file to be generated.
        public const string HarmonicsString = "Harmonics";
        /// <summary>
        /// Label for the pass/fail column in the harmonics report. It is a const, so other
        /// assemblies copy its value in when they compile. Changing the text means rebuilding every
        /// assembly that uses it, or old labels stay in place.
        /// </summary>
        public const string StatusString = "Status";
        /// <summary>
        /// Label for the margin column in the harmonics report. Report text and any code that looks
        /// for this exact word must stay in step, because a const is compared by value, not by
        /// reference.
        /// </summary>
        public const string MarginString = "Margin"; 
        /// <summary>
        /// Kept on its own so callers can wrap a value or unit in brackets after a label, with no
        /// bracket text repeated in each place. It must stay paired with CloseParen, or the
        /// brackets in the report will not match.
        /// </summary>
        public const string OpenParen = "(";
        /// <summary>
        /// Closes what OpenParen opens, so the two must always change together.
        /// </summary>
        public const string CloseParen = ")";
        
        /// <summary>
        /// File dialog filter in the standard "description|pattern" form used by the .NET file
        /// dialogs. The text before the pipe is shown to the user, and the text after it decides
        /// which files are listed. Removing the pipe, or adding an odd number of pipe-separated
        /// parts, makes the dialog throw when the filter is assigned.
        /// </summary>
        public const string CSVFileFilter = "CSV files (*.csv)|*.csv";
        /// <summary>
        /// Title text for the dialog that saves table data. The trailing period is part of the
        /// shown text.
        /// </summary>
        public const string SaveTableDataString = "Save Table Data.";

        /// <summary>
        /// Current Harmonics configuration window impedance group constants to identified the user setting 
        /// </summary>
        public const bool CurrHarmUseImpedanceTable = false;
        /// <summary>
        /// String array representing the Impedance Table name string list in Current Harmonics Configuration.
        /// </summary> 
        public static string[] CurrHarmImpTables = { "Table 1", "Table 2", "Table 3", "Table 4", "Table 5", "Table 6", "Table 7", "Table 8", "Table 9", "Table 10" };
        /// <summary>
        /// String array representing the Class name string list in Current Harmonics Configuration.
        /// </summary> 
        public static string[] CurrHarmClasses = { "Class A", "Class B", "Class C", "Class D" };
        /// <summary>
        /// String value representing the Impedance Table default setting in Current Harmonics Configuration.
        /// </summary>
        public const string CurrHarmImpTableDefault = "Table 1";
        /// <summary>
        /// String value representing the Class default setting in Current Harmonics Configuration.
        /// </summary>
        public const string CurrHarmClassDefault = "Class A";
        /// <summary>
        /// String array representing the Harmonics Table name string list in Current Harmonics Configuration.
        /// </summary> 
        public static string[] CurrHarmHarmonicsTable = { "Table 1", "Table 2", "Table 3", "Table 4", "Table 5", "Table 6", "Table 7", "Table 8", "Table 9", "Table 10" };
        /// <summary>
        /// String value representing the HarmonicsTable default setting in Harmonics Configuration.
        /// </summary>
        public const string CurrHarmHarmonicsTableDefault = "Table 1";
        /// <summary>
        /// Double value representing the deafult User Freq value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmUserFreqDefault = 50;
        /// <summary>
        /// Double value representing the maximum User Freq value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmUserFreqMax = 4000;
        /// <summary>
        /// Double value representing the minimum User Freq value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmUserFreqMin = 1;
        /// <summary>
        /// Double value representing the User Freq value Resolution in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmUserFreqRes = 0.00001;
        /// <summary>
        /// Integer value representing the default number of harmonics in Current Harmonics Configuration
        /// </summary>
        public const int CurrHarmNumDefault = 40;
        /// <summary>
        /// Double value representing the maximum number of harmonics in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmNumMax = 100;
        /// <summary>
        /// Double value representing the minimum number of harmonics in Current Harmonics Configuration
        /// </summary>
        public const double CurrHarmNumMin = 40;
        /// <summary>
        /// Double value representing the resolution of the number of harmonics in Current Harmonics Configuration
        /// </summary>
        public const double CurrHarmNumRes = 1;
        /// <summary>
        /// Double value representing the default number of harmonics for the MIL standard in Current Harmonics Configuration
        /// </summary>
        public const double CurrHarmNumMILDefault = 50;
        /// <summary>
        /// Double value representing the minimum number of harmonics for the MIL standard in Current Harmonics Configuration
        /// </summary>
        public const double CurrHarmNumMILMin = 50;

        /// <summary>
        /// Min limit of X-scale for SOA Mask
        /// </summary>
        public const double SOAMaskXscaleMinLinear = -40000.000000;
        /// <summary>
        /// Max limit of X-scale for SOA Mask
        /// </summary>
        public const double SOAMaskXscaleMaxLinear = 40000.000000;
        /// <summary>
        /// Min limit of Y-scale for SOA Mask
        /// </summary>
        public const double SOAMaskYscaleMinLinear = -5000.000000;
        /// <summary>
        /// Max limit of Y-scale for SOA Mask
        /// </summary>
        public const double SOAMaskYscaleMaxLinear = 5000.000000;
        /// <summary>
        /// Min limit of X-scale for SOA Mask
        /// </summary>
        public const double SOAMaskXscaleMinLinearDefault = -1.000000;
        /// <summary>
        /// Max limit of X-scale for SOA Mask
        /// </summary>
        public const double SOAMaskXscaleMaxLinearDefault = 10.000000;
        /// <summary>
        /// Min limit of Y-scale for SOA Mask
        /// </summary>
        public const double SOAMaskYscaleMinLinearDefault = -0.1;
        /// <summary>
        /// Max limit of Y-scale for SOA Mask
        /// </summary>
        public const double SOAMaskYscaleMaxLinearDefault = 1.000000;

        /// <summary>
        /// Min limit of X-scale for SOA Mask
        /// </summary>
        public const double SOAMaskXscaleMinLog = .000001;
        /// <summary>
        /// Max limit of X-scale for SOA Mask
        /// </summary>
        public const double SOAMaskXscaleMaxLog = 40000.000000;
        /// <summary>
        /// Min limit of Y-scale for SOA Mask
        /// </summary>
        public const double SOAMaskYscaleMinLog = 0.000001;
        /// <summary>
        /// Max limit of Y-scale for SOA Mask
        /// </summary>
        public const double SOAMaskYscaleMaxLog = 5000.000000;
        /// <summary>
        ///Decimal Precision of SOA Mask
        /// </summary>
        public const int SOAMaskDecimalPrecision = 6;

        /// <summary>
        /// Double value representing the deafult input power value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmInputPowerDefault = 100;
        /// <summary>
        /// Double value representing the maximum input power value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmInputPowerMax = 600;
        /// <summary>
        /// Double value representing the minimum input power value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmInputPowerMin = 0;
        /// <summary>
        /// Double value representing the input power value resolution in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmInputPowerRes = 0.1;
        /// <summary>
        /// Double value representing the deafult power factor value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmPowerFactorDefault = 1;
        /// <summary>
        /// Double value representing the maximum power factor value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmPowerFactorMax = 1;
        /// <summary>
        /// Double value representing the minimum power factor value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmPowerFactorMin = 0;
        /// <summary>
        /// Double value representing the power factor value resolution in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmPowerFactorRes = 0.1;
        /// <summary>
        /// Double value representing the default fundamental current value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmFundCurrentDefault = 15;
        /// <summary>
        /// Double value representing the maximum fundamental current value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmFundCurrentMax = 16;
        /// <summary>
        /// Double value representing the minimum fundamental current value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmFundCurrentMin = 0;
        /// <summary>
        /// Double value representing the fundamental current value resolution in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmFundCurrentRes = 0.1;
        /// <summary>
        /// Double value representing the number of tables in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmNumberOfTable = 40;
        /// <summary>
        /// Double value representing the default impedance ratio value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmImpRatioDefault = 1;
        /// <summary>
        /// Double value representing the maximum impedance ratio value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmImpRatioMax = 2;
        /// <summary>
        /// Double value representing the minimum impedance ratio value in Current Harmonics Configuration.
        ///</summary>
        public const double CurrHarmImpRatioMin = 0.001;
        /// <summary>
        /// Double value representing the impedance ratio value resolution in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmImpRatioRes = .01;
        /// <summary>
        /// Double value representing the default amplitude ratio value in Current Harmonics Configuration.
        /// </summary>
        public const double CurrHarmAmpsRatioDefault = 0;
        /// <summary>
        /// Double value representing the maximum amplitude ratio value in Current Harmonics Configuration
        ///</summary>
        public const double CurrHarmAmpsRatioMax = 10;
        /// <summary>
        /// Double value representing the minimum amplitude ratio value in Current Harmonics Configuration
        ///</summary>
        public const double CurrHarmAmpsRatioMin = 0.0000;
        /// <summary>
        /// Double value representing the amplitude ratio value resolution in Current Harmonics Configuration
        ///</summary>
        public const double CurrHarmAmpsRatioRes = 0.0001;

        /// <summary>
        ///Maximum number of tables for Current Harmonics
        ///</summary>
        public const int CurrHarmMaxTableSize = 10;
        /// <summary>
        ///Maximum number of entries for a table in Current Harmonics
        ///</summary>
        public const int CurrHarmMaxTableEntry = 100;

        /// <summary>
        /// Since we use doubles for all of the calculations, we add a small 
        /// error (on the order of 1E-15 - 1E-16) that prevents the total frequency
        /// from matching the end frequency when the calculation has been happening.
        /// 
        /// This causes you to occasionally end up with one less harmonic than expected,
        /// so we artificially add 1E-15 to any of those calculations now to make sure
        /// we stop appropriately.
        ///</summary>
        public const double DOUBLE_DELTA = 1.0e-15;

        /// <summary>
        ///Default value for Use Filter checkbox in Current Harmonics measurement
        ///</summary>
        public const bool CurrHarmFilterDefault = true;

        #endregion

        #region Turn On Time Constants

        /// <summary>
        /// A double value representing the minimum value of the percentage range
        /// </summary>
        public const double EndRangeMin = 1;

        /// <summary>
        /// A double value representing the max value of the percentage range 
        /// </summary>
        public const double EndRangeMax = 98;
        /// <summary>
        /// A double value representing the resolution of the percentage range
        /// </summary>
        public const double EndRangeRes = 0.01;
        /// <summary>
        /// A double value representing the default value of the percentage range
        /// </summary>
        public const double EndRangeDef = 1;

        /// <summary>
        /// A string value indicating the edge type property 
        /// </summary>
        public const string EdgeType = "Rise";
        /// <summary>
        /// A string value indicating the polarity type property 
        /// </summary>
        public const string Polarity = "Positive";
        /// <summary>
        /// A string value indicating the edge type property name
        /// </summary>
        public const string EdgeTypePropertyName = "EdgeType";
        /// <summary>
        /// A string value indicating the polarity property name
        /// </summary>
        public const string PolarityPropertyName = "Polarity";

        /// <summary>
        /// A double value representing the minimum value of the percentage range
        /// </summary>
        public const double StartRangeMin = 1;
        /// <summary>
        /// A double value representing the max value of the percentage range 
        /// </summary>
        public const double StartRangeMax = 98;
        /// <summary>
        /// A double value representing the resolution of the percentage range
        /// </summary>
        public const double StartRangeRes = 0.01;
        /// <summary>
        /// A double value representing the default value of the percentage range
        /// </summary>
        public const double StartRangeDef = -1;

        /// <summary>
        /// A boolean value representing the default value for the zoom in turn on time
        /// </summary>
        public const bool ZoomDef = false;

        #endregion

        #region SKEW CONSTANTS

        /// <summary>
        /// Stores the String representing the AC OR SIGNAL Type
        /// </summary>
        public const string SignalTypeAC = "AC";
        /// <summary>
        /// Stores the String representing the DC Type
        /// </summary>
        public const string SignalTypeDC = "DC";
        /// <summary>
        /// Stores the String representing the Default String of the From Edge in skew window
        /// </summary>
        public const string DefaultFromEdge = "Rise";
        /// <summary>
        /// Stores the String representing the Default String of the To Edge in skew window
        /// </summary>
        public const string DefaultToEdge = "Same as From";
        /// <summary>
        /// Stores the String representing the STRING OF THE SAME AS THE FROM EDGE
        /// </summary>
        public const string SameAsFromEdge = "Same as From";
        /// <summary>
        /// Stores the String representing the STRING OF THE OPPOSITE DIRECTION
        /// </summary>
        public const string InverseOfFromEdge = "Inverse    of From";
        /// <summary>
        /// Stores the String representing the Default String of the Rising Edge
        /// </summary>
        public const string RisingEdge = "Rise";
        /// <summary>
        /// Stores the String representing the Default String of the Falling Edge
        /// </summary>
        public const string FallingEdge = "Fall";
        /// <summary>
        /// Stores the String representing the Both Edges
        /// </summary>
        public const string BothEdges = "Both";

        /// <summary>
        /// A string value indicating the fromedge property 
        /// </summary>
        public const string FromEdgePropertyName = "FromEdge";
        /// <summary>
        /// A string value indicating the toedge property 
        /// </summary>
        public const string ToEdgePropertyName = "ToEdge";
        /// <summary>
        /// A string value indicating the signaltype property 
        /// </summary>
        public const string SignalTypePropertyName = "SignalType";

        #endregion

        #region COMMON Constants
        
        /// <summary>
        ///  Contains the notification string shown when Ref sources are not applicable.
        /// </summary>
        public const string refNANotification = "Ref Sources not applicable for this measurement";
        /// <summary>
        /// Contains the Switching Loss option string.
        /// </summary>
        public const string SwitchingLoss = "Switching Loss";
        /// <summary>
        /// Contains the Hi Power Finder option string.
        /// </summary>
        public const string HiPowerFinder = "Hi-Power Finder";
        /// <summary>
        /// Contains the Safe Operating Area option string.
        /// </summary>
        public const string SOA = "SOA";
        /// <summary>
        /// Contains the RDS_On option string.
        /// </summary>
        public const string RDS_On = "RDS(on)";
        /// <summary>
        /// Contains the di/dt option string.
        /// </summary>
        public const string di_dt = "di/dt";
        /// <summary>
        /// Contains the dv/dt option string.
        /// </summary>
        public const string dv_dt = "dv/dt";
        /// <summary>
        /// Contains the SOA (DPX) option string.
        /// </summary>
        public const string SOA_XY = "SOA X-Y (DPX)";
        /// <summary>
        /// Contains the Modulation option string.
        /// </summary>
        public const string Modulation = "Modulation";
        /// <summary>
        /// Contains the Duty_Cycle option string.
        /// </summary>
        public const string Duty_Cycle = "Duty Cycle";
        /// <summary>
        /// Contains the Pulse_Width option string.
        /// </summary>
        public const string Pulse_Width = "Pulse Width";
        /// <summary>
        /// Contains the Period option string.
        /// </summary>
        public const string Period = "Period";
        /// <summary>
        /// Contains the Frequency option string.
        /// </summary>
        public const string Frequency = "Frequency";
        /// <summary>
        /// Contains the Skew option string.
        /// </summary>
        public const string Skew = "Skew";
        /// <summary>
        /// Contains the Inductance option string.
        /// </summary>
        public const string Inductance = "Inductance";
        /// <summary>
        /// Contains the Magnetic Property option string.
        /// </summary>
        public const string MagneticProperty = "Magnetic Property";
        /// <summary>
        /// Contains the Magnetic_Loss option string.
        /// </summary>
        public const string Magnetic_Loss = "Magnetic Loss";
        /// <summary>
        /// Contains the I vs Integral V option string.
        /// </summary>
        public const string IvaIntergralV = "I vs ∫V";
        /// <summary>
        /// Contains the PowerQuality option string.
        /// </summary>
        public const string PowerQuality = "Power Quality";
        /// <summary>
        /// Contains the Current Harmonics option string.
        /// </summary>
        public const string CurrentHarmonics = "Current Harmonics";
        /// <summary>
        /// Contains the Total Power Quality option string.
        /// </summary>
        public const string TotalPowerQuality = "Total Power Quality";
        /// <summary>
        /// Contains the InrushCurrent option string.
        /// </summary>
        public const string InRushCurrent = "In Rush Current";
        /// <summary>
        /// Contains the Input Capacitance option string.
        /// </summary>
        public const string InputCapacitance = "Input Capacitance";
        /// <summary>
        /// Contains the Voltage Harmonics option string.
        /// </summary>
        public const string VoltageHarmonics = "Voltage Harmonics";
        /// <summary>
        /// Contains the LineRipple option string.
        /// </summary>
        public const string LineRipple = "Line Ripple";
        /// <summary>
        /// Contains the SwitchingRipple option string.
        /// </summary>
        public const string SwitchingRipple = "Switching Ripple";
        /// <summary>
        ///  Contains the Spectral Analysis PoE filter folder path.
        /// </summary>
        public const string PoEFilterPath = "C:\\Users\\Public\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\SpectralPoEFilters\\";
        /// <summary>
        ///  Contains the Spectral Analysis option string.
        /// </summary>
        public const string SpectralAnalysis = "Spectral Analysis";
        /// <summary>
        ///  Contains the Turn On Time option string.
        /// </summary>
        public const string TurnOnTime = "Turn On Time";
        /// <summary>
        ///  Contains the Max Spectral analysis RL Support.
        /// </summary>
        public const double MaxSpeRLSupport = 12.5e6;
        /// <summary>
        ///  Contains the Max number of sorted peaks.
        /// </summary>
        public const int MaxNoOfSortedPeaks = 500;


        #endregion COMMON Constants

        #region Source Auto Set Constants / Cycle based option strings

        /// <summary>
        /// Contains the string source to define  
        /// </summary>
        public const string SourceAutoset = "Source Autoset";
        /// <summary>
        /// Contains the string High for defining the amplitude 
        /// </summary>
        public const string HighMeas = "High";
        /// <summary>
        /// Contains the string Low for defining the amplitude 
        /// </summary>
        public const string LowMeas = "Low";
        /// <summary>
        /// Contains the string High Low for defining the amplitude 
        /// </summary>
        public const string HighLowMeas = "High Low";
        /// <summary>
        /// Contains the string Cycle Min for defining the amplitude 
        /// </summary>
        public const string CycleMin = "Cycle Min";
        /// <summary>
        /// Contains the string Cycle Max for defining the amplitude 
        /// </summary>
        public const string CycleMax = "Cycle Max";
        /// <summary>
        /// Contains the string Cycle Pk-Pk for defining the amplitude 
        /// </summary>
        public const string CyclePkPk = "Cycle PkPk";
        #endregion

        #region Amplitude Center Percentage Constants

        /// <summary>
        /// Double value representing the Amplitude Center % in AC/DC, DC/DC Dual shunt configuration
        /// </summary>
        public const double AmplitudeCenterPerDefault = 10;
        /// <summary>
        /// Double value representing the Max Amplitude Center % in AC/DC, DC/DC Dual shunt configuration
        /// </summary>
        public const double AmplitudeCenterPerMax = 100;
        /// <summary>
        /// Double value representing the Min Amplitude Center % in AC/DC, DC/DC Dual shunt configuration
        /// </summary>
        public const double AmplitudeCenterPerMin = 1;
        /// <summary>
        /// Double value representing the Resolution in AC/DC, DC/DC Dual shunt configuration
        /// </summary>
        public const double AmplitudeCenterPerRes = 1;


        //Constants for the Max Spectral plots 
        public const string MaximumPlotsInfoMsg = "Maximum number of plots allowed are 4.";

        #endregion

        #region Gate Levels Constants

        /// <summary>
        /// Gate Levels Max voltage from the Spec 
        /// </summary>
        public const double GateLevelMax = 100;
        /// <summary>
        /// Gate Levels Min voltage from the Spec 
        /// </summary>
        public const double GateLevelMin = -100;
        /// <summary>
        /// Gate Levels Default voltage 
        /// </summary>
        public const double GateLevelDefault = 1.5;
        /// <summary>
        /// Gate Levels Resolution voltage  
        /// </summary>
        public const double GateLevelRes = 0.001;

        #endregion

        #region TransferImpedance
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double TransferImpedanceMax = 10;
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double TransferImpedanceMin = 0.001;
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double TransferImpedanceDefault = 0.2;
        /// <summary>
        /// Resolution
        /// </summary>
        public const double TransferImpedanceRes = 0.01;
        #endregion

        #region Probe Scale Factors
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double ScaleFactorMax = 10000000000;
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double ScaleFactorMin = 0.0000000001;
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double ScaleFactorDefault = 1;
        /// <summary>
        /// Resolution
        /// </summary>
        public const double ScaleFactorRes = 1E-12;
        #endregion

        #region Propagation Delay Constants

        /// <summary>
        /// This will have the max prop delay.
        /// </summary>
        public const double PropDelayMax = 0.00000015;
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double PropDelayMin = 0;
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double PropDelayRes = 0.000000005;
        /// <summary>
        /// From the Spec.
        /// </summary>
        public const double PropDelayDefalut = 0;
        #endregion



        #region Autoset Constants

        /// <summary>
        /// Voltage Gate Enable
        /// </summary>
        public const string VgEnablePropertyName = "VoltageGateEnable";
        /// <summary>
        /// Voltage Gate Level
        /// </summary>
        public const string VgLevelPropertyName = "VoltageGateLevel";
        /// <summary>
        /// Autolevel Property
        /// </summary>
        public const string AutoLevelPropertyName = "AutoLevel";

        /// <summary>
        /// Average acis Coupling.
        /// </summary>
        public static readonly string AC_COUPLING = "AC";
        /// <summary>
        /// Average acis Coupling.
        /// </summary>
        public static readonly string DC_COUPLING = "DC";

        /// <summary>
        /// Average acis Bandwidth.
        /// </summary>
        public static readonly string BANDWIDTH_20MHZ = "20MHz";
        /// <summary>
        /// Average acis Bandwidth.
        /// </summary>
        public static readonly string BANDWIDTH_250MHZ = "250MHz";
        /// <summary>
        /// Average acis Bandwidth.
        /// </summary>
        public static readonly string BANDWIDTH_FULL = "Full";

        /// <summary>
        /// Average acis acquisition mode.
        /// </summary>
        public static readonly string ACQUISITION_MODE_PEAK_TO_PEAK = "Pk Detect";
        /// <summary>
        /// Average acis acquisition mode.
        /// </summary>
        public static readonly string ACQUISITION_MODE_AVERAGE = "Average";
        /// <summary>
        /// Average acis acquisition mode.
        /// </summary>
        public static readonly string ACQUISITION_MODE_HIGH_RESOLUTION = "Hi Res";
        /// <summary>
        /// Average acis acquisition mode.
        /// </summary>
        public static readonly string ACQUISITION_MODE_SAMPLE = "Sample";

        /// <summary>String array representing the source channels</summary>
        public static string[] sourceChannels = { "Ch1", "Ch2", "Ch3", "Ch4" };

        /// <summary>Horizontal gating is set to ON</summary>
        public static readonly string CURSORGATING_ON = "On";
        /// <summary>Horizontal gating is set to OFF</summary>
        public static readonly string CURSORGATING_OFF = "Off";

        ///<summary>Channel list to be reset in the Autoset.</summary>
        public static string[] channelList = { "WFMch1", "WFMch2", "WFMch3", "WFMch4", "WFMref1", "WFMref2", "WFMref3", "WFMref4", "WFMmath1", "WFMmath2", "WFMmath3", "WFMmath4" };
        ///<summary>Bandwidth list.</summary>
        public static string[] bandwidth = { "20M", "250M", "1000T" };
        ///<summary>Acquisition mode list.</summary>
        public static string[] acquisitionMode = { "DIGhiRes", "DIGaverage", "DIGsample" };
        ///<summary>Cursor Gating list list.</summary>
        public static string[] cursorGating = { "OFF", "ON" };
        ///<summary>Coupling list.</summary>
        public static string[] coupling = { "VERTac", "VERTdc" };
        #endregion

        /// <summary>Setup Temporary folder path</summary>
        public const string CommonUserPath = "C:\\Users\\Public\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\";

        /// <summary>Setup SOA Mask folder path</summary>
        public const string MaskPath = "C:\\Users\\Public\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\SOA Mask\\";

        /// <summary>Setup current harmonic file</summary>
        public const string CurrHarmFilePath = "C:\\\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\CurrentHarmonics\\";

        /// <summary>Location of autoset history file.</summary>
        public const string AutosetDirectory = "C:\\\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Autoset\\";

        /// <summary>Data log file location.</summary>
        public const string DataLogPath = "C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Logs\\";
        /// <summary>Measurement Data file location.</summary>
        public const string MeasurementDataPath = "C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\MeasurementData\\";
        /// <summary>Deskew data file location.</summary>
        public const string DeskewDataPath = "C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Deskew\\";

        /// <summary>
        /// Default source channel used for deskew in realtime (manual configuration).
        /// </summary>
        public const string DeskewRealTimeFromSrcDefault = "Ch1";

        /// <summary>
        /// Default destination channel used for deskew in realtime (manual configuration).
        /// </summary>
        public const string DeskewRealTimeToSrcDefault = "Ch2";

        /// <summary>
        /// Minimum and Maximum ranges are defined between 0 to 100.
        /// </summary>
        public const double DeskewRealTimeFromRefLevelMin = 0;
        /// <summary>
        /// Minimum and Maximum ranges are defined between 0 to 100.
        /// </summary>
        public const double DeskewRealTimeFromRefLevelMax = 100;
        /// <summary>
        /// Default value defined for the Skew from Source Reference level in realtime is 50%.
        /// </summary>
        public const double DeskewRealTimeFromRefLevelDefault = 50;
        /// <summary>
        /// Resolution value 1.0
        /// </summary>
        public const double DeskewRealTimeFromRefLevelRes = 1;


        /// <summary>
        /// Minimum and Maximum hysteresis values are defined between 0 to 25.
        /// </summary>
        public const double DeskewRealTimeFromHysteresisMin = 0;
        /// <summary>
        /// Minimum and Maximum hysteresis values are defined between 0 to 25.
        /// </summary>
        public const double DeskewRealTimeFromHysteresisMax = 25;
        /// <summary>
        /// Default value defined for the Skew from Source hysteresis value in realtime is 5.
        /// </summary>
        public const double DeskewRealTimeFromHysteresisDefault = 5;
        /// <summary>
        /// Resolution value 1.0
        /// </summary>
        public const double DeskewRealTimeFromHysteresisRes = 1;

        /// <summary>
        ///  Minimum and Maximum ranges are defined between 0 to 100.
        /// </summary>
        public const double DeskewRealTimeToRefLevelMin = 0;
        /// <summary>
        ///  Minimum and Maximum ranges are defined between 0 to 100.
        /// </summary>
        public const double DeskewRealTimeToRefLevelMax = 100;
        /// <summary>
        /// Default value defined for the Skew to Source Reference level in realtime is 50%.
        /// </summary>
        public const double DeskewRealTimeToRefLevelDefault = 50;
        /// <summary>
        /// Resolution value 1.0
        /// </summary>
        public const double DeskewRealTimeToRefLevelRes = 1;

        /// <summary>
        ///  Minimum and Maximum hysteresis values are defined between 0 to 25.
        /// </summary>
        public const double DeskewRealTimeToHysteresisMin = 0;
        /// <summary>
        /// Minimum and Maximum hysteresis values are defined between 0 to 25.
        /// </summary>
        public const double DeskewRealTimeToHysteresisMax = 25;
        /// <summary>
        /// Default value defined for the skew to Source hysteresis value in realtime is 5.
        /// </summary>
        public const double DeskewRealTimeToHysteresisDefault = 5;
        /// <summary>
        /// Resolution value 1.0
        /// </summary>
        public const double DeskewRealTimeToHysteresisRes = 1;

        /// <summary>
        /// Minimum and Maximum Edge values are defined between 1 to 100.
        /// </summary>
        public const int DeskewRealTimeEdgeMin = 1;
        /// <summary>
        /// Minimum and Maximum Edge values are defined between 1 to 100.
        /// </summary>
        public const int DeskewRealTimeEdgeMax = 100;
        /// <summary>
        /// Default value defined for the edge number to be selected in realtime is 1 (default).
        /// </summary>
        public const int DeskewRealTimeEdgeDefalut = 1;
        /// <summary>
        /// Resolution value is defined as 1.
        /// </summary>
        public const int DeskewRealTimeEdgeRes = 1;

        /// <summary>
        /// Default value defined for the slope to be selected in realtime is rising edge.
        /// </summary>
        public const string DeskewRealTimeSlopeDefault = "Rise";

        /// <summary>
        /// Default value defined for the Deskew source type.
        /// </summary>
        public const string DeskewRealTimeSourceTypeDefault = "External";

        /// <summary>
        /// Report generation file filter
        /// </summary>
        public const string MHT_FileFilter = "Report files (*.mht)|*.mht";

        /// <summary>
        /// String value to display the Linear
        /// </summary>
        public const string LinearLogDefault = "Linear";

        /// <summary> 
        /// Maximum value in the Log type in the X co-ordinate.
        /// </summary>
        public const double LogXCoOrdinateMax = 40000;
        /// <summary>
        /// Minimum value in the Log type in the X co-ordinate.
        /// </summary>
        public const double LogXCoOrdinateMin = 0.000001;
        /// <summary>
        /// Resolution in the Log type in the X co-ordinate.
        /// </summary>
        public const double LogXCoOrdinateRes = 0.000001;
        /// <summary>
        /// Initial value in the Log type in the X co-ordinate.
        /// </summary>
        public const double LogXCoOrdinateDefault = 1;

        /// <summary> 
        /// Maximum value in the Log type in the Y co-ordinate.
        /// </summary>
        public const double LogYCoOrdinateMax = 5000;
        /// <summary>
        /// Minimum value in the Log type in the Y co-ordinate.
        /// </summary>
        public const double LogYCoOrdinateMin = 0.000001;
        /// <summary>
        /// Resolution value in the Log type in the Y co-ordinate.
        /// </summary>
        public const double LogYCoOrdinateRes = 0.000001;
        /// <summary>
        /// Initial value in the Log type in the Y co-ordinate.
        /// </summary>
        public const double LogYCoOrdinateDefault = 1;

        /// <summary> 
        /// Maximum value in the Linear type in the X co-ordinate.
        /// </summary>
        public const double LinearXCoOrdinateMax = 40000;
        /// <summary>
        /// Minimum value in the Linear type in the X co-ordinate.
        /// </summary>
        public const double LinearXCoOrdinateMin = -40000;
        /// <summary>
        /// Resolution value in the Linear type in the X co-ordinate.
        /// </summary>
        public const double LinearXCoOrdinateRes = 0.001;
        /// <summary>
        /// Initial value in the Linear type in the X co-ordinate.
        /// </summary>
        public const double LinearXCoOrdinateDefault = 0;

        /// <summary> 
        /// Maximum value in the Linear type in the Y co-ordinate.
        /// </summary>
        public const double LinearYCoOrdinateMax = 5000;
        /// <summary>
        /// Minimum value in the Linear type in the Y co-ordinate.
        /// </summary>
        public const double LinearYCoOrdinateMin = -5000;
        /// <summary>
        /// Resolution value in the Linear type in the Y co-ordinate.
        /// </summary>
        public const double LinearYCoOrdinateRes = 0.001;
        /// <summary>
        /// Initial value in the Linear type in the Y co-ordinate.
        /// </summary>
        public const double LinearYCoOrdinateDefault = 0;
        #region Channel Conifg/Description Strings 

        /// <summary>Current harmonics table view plot</summary>
        public const string CHDetailsResultsOverviewTable="ResultsOverviewTable";

        /// <summary>Current harmonics view</summary>
        public const string CHDetailsHarmonicsView="HarmonicsView";

        /// <summary>Represents the Inductance Type And Edge Source</summary>
        public const string InductanceTypeAndEdgeSource = "InductanceTypeAndEdgeSource";

        /// <summary>MagneticLossPropertysource constants</summary>
        public const string MagneticProperty_Config_Src = "Magnetic PropertySource";

        /// <summary>MagneticLossPropertyPhysicalCharacter1 constants</summary>
        public const string MagneticProperty_Config_Chars1 = "Magnetic PropertyPhysicalChars1";

        /// <summary>MagneticLossPropertyPhysicalCharacter2 constants</summary>
        public const string MagneticProperty_Config_Chars2 = "Magnetic PropertyPhysicalChars2";

        /// <summary> MagneticPropertyOptions constants</summary>
        public const string MagneticProperty_Config_Options = "Magnetic PropertyMagneticPropertyOptions";

        /// <summary> Total Power Quality Standard</summary>
        public const string TotalPowerQualityStandard = "Total Power QualityStandard";

        /// <summary> Total Power Quality IProbe Impedance </summary>
        public const string TotalPowerQualityIProbeImpedance = "Total Power QualityIProbeImpedance";

        /// <summary> Total Power Quality Harmonics Table </summary>
        public const string TotalPowerQualityHarmonicsTable = "Total Power QualityHarmonicsTable";

        /// <summary> Current Harmonics Standard </summary>
        public const string CurrentHarmonicsStandard = "Current HarmonicsStandard";

        /// <summary> Current Harmonics IProbe Impedance </summary>
        public const string CurrentHarmonicsIProbeImpedance = "Current HarmonicsIProbeImpedance";

        /// <summary> Current Harmonics Harmonics Table </summary>
        public const string CurrentHarmonicsHarmonicsTable = "Current HarmonicsHarmonicsTable";

        /// <summary> Line Ripple - Line Ripple Frequency </summary>
        public const string LineRippleLineRippleFreq = "Line RippleLineRippleFreq";

        /// <summary> Switching Ripple - Switching Ripple Frequency </summary>
        public const string SwitchingRippleSwitchingRippleFreq = "Switching RippleSwitchingRippleFreq";

        /// <summary> Spectral Analysis - Spectral Analysis Input</summary>
        public const string SpectralAnalysisSpectralAnalysisInput = "Spectral AnalysisSpectralAnalysisInput";

        /// <summary> Turn On Time - Input</summary>
        public const string TurnOnTimeInput = "Turn On TimeInput";

        /// <summary> In Rush Current - In Rush Current</summary>
        public const string InRushCurrentInRushCurrent = "In Rush CurrentInRushCurrent";

        /// <summary> Input Capacitance - In Rush Current</summary>
        public const string InputCapacitanceInRushCurrent = "Input CapacitanceInRushCurrent";

        /// <summary> Voltage Harmonics - Line Frequency</summary>
        public const string VoltageHarmonicsLineFrequencyConfig = "Voltage HarmonicsLineFrequencyConfig";

        /// <summary> Magnetic_Loss_Config</summary>
        public const string Magnetic_Loss_Config = "Magnetic_Loss_Config";

        /// <summary> IvsIntgV_Config</summary>
        public const string IvaIntergralV_Config = "IvaIntergralV_Config";

        /// <summary> Global - Common Channel parameters stored </summary>
        public const string Global = "Global";

        /// <summary> Hi-Power Finder configuration page - On Off level </summary>
        public const string Hi_PowerFinderOnOffLevel = "Hi-Power FinderOnOffLevel";

        /// <summary> Hi-Power Finder configuration page - PWM Type </summary>
        public const string Hi_PowerFinderPWMType = "Hi-Power FinderPWMType";

        /// <summary> Switching Loss configuration page - PWM Device type </summary>
        public const string SwitchingLossPwmDeviceUserProfile = "Switching LossPwmDeviceUserProfile";

        /// <summary> Switching Loss configuration page - Switching Loss options </summary>
        public const string SwitchingLossSwitchingLossOptions = "Switching LossSwitchingLossOptions";

        /// <summary> SOA configuration page - SOA Mask settings </summary>
        public const string SOAMaskConfig = "SOAMaskConfig";

        /// <summary> RDS(on) configuration page - RDSOn method </summary>
        public const string RDS_on_RDSOnMethod = "RDS(on)RDSOnMethod";

        /// <summary> dv_dt configuration - dv/dt - options </summary>
        public const string dv_dtDvDtOptions = "dv/dtDvDtOptions";

        /// <summary> di_dt configuration - di/dt - options </summary>
        public const string di_dtDiDtOptions = "di/dtDiDtOptions";

        /// <summary> Pulse_Width configuration - Pulse width - Pulse width Edge </summary>
        public const string PulseWidthPulseWidthEdge = "Pulse WidthPulseWidthEdge";

        /// <summary> Pulse_Width configuration - Pulse width - Pulse width options </summary>
        public const string PulseWidthPulseWidthOptions = "Pulse WidthPulseWidthOptions";

        /// <summary> Duty_Cycle configuration - Duty cyclel - Duty cycle Edge </summary>
        public const string DutyCycleDutyCycleEdge = "Duty CycleDutyCycleEdge";

        /// <summary> Duty_Cycle configuration - Duty cycle - Duty cycle Options </summary>
        public const string DutyCycleDutyCycleOptions = "Duty CycleDutyCycleOptions";

        /// <summary> Pariod configuration - Period - Period Edge </summary>
        public const string PeriodPeriodEdge = "PeriodPeriodEdge";

        /// <summary> Pariod configuration - Period - Period Options </summary>
        public const string PeriodPeriodOptions = "PeriodPeriodOptions";

        /// <summary> Frequency configuration - Frequency - Frequency Edge </summary>
        public const string FrequencyFrequencyEdge = "FrequencyFrequencyEdge";

        /// <summary> Frequency configuration - Frequency - Frequency Options </summary>
        public const string FrequencyFrequencyOptions = "FrequencyFrequencyOptions";

        #region QA Test Results xml strings - For Test Automation

        /// <summary> Switching Loss - Detailed results tablular component </summary>
        public const string SwitchingLossDetailedResults = "Switching LossDetailedResults";

        /// <summary> Hi-Power Finder - Detailed results tablular component </summary>
        public const string Hi_PowerFinderDetailedResults = "Hi-Power FinderDetailedResults";

        /// <summary> SOA - Detailed results tablular component </summary>
        public const string SOADetailedResults = "SOADetailedResults";

        /// <summary> dv_dt - Detailed results tablular component </summary>
        public const string dv_dtDetailedResults = "dv/dtDetailedResults";

        /// <summary> di_dt - Detailed results tablular component </summary>
        public const string di_dtDetailedResults = "di/dtDetailedResults";

        /// <summary> Pulse_Width - Detailed results tablular component </summary>
        public const string PulseWidthDetailedResults = "Pulse WidthDetailedResults";

        /// <summary> Duty_Cycle - Detailed results tablular component </summary>
        public const string DutyCycleDetailedResults = "Duty CycleDetailedResults";

        /// <summary> Period - Detailed results tablular component </summary>
        public const string PeriodDetailedResults = "PeriodDetailedResults";

        /// <summary> Frequency - Detailed results tablular component </summary>
        public const string FrequencyDetailedResults = "FrequencyDetailedResults";

        /// <summary> SkewSkewEdge </summary>
        public const string SkewSkewEdge = "SkewSkewEdge";

        /// <summary> SkewSkewOptions </summary>
        public const string SkewSkewOptions = "SkewSkewOptions";

        /// <summary> LowAmplitudeEdge</summary>
        public const string LowAmplitudeEdge = "LowAmplitudeEdge";

        /// <summary> LowAmplitudeOptions</summary>
        public const string LowAmplitudeOptions = "LowAmplitudeOptions";

        /// <summary> HighAmplitudeEdge</summary>
        public const string HighAmplitudeEdge = "HighAmplitudeEdge";

        /// <summary> HighAmplitudeOptions</summary>
        public const string HighAmplitudeOptions = "HighAmplitudeOptions";

        /// <summary> HighLowAmplitudeEdge</summary>
        public const string HighLowAmplitudeEdge = "High LowAmplitudeEdge";

        /// <summary> HighLowAmplitudeOptions</summary>
        public const string HighLowAmplitudeOptions = "High LowAmplitudeOptions";

        /// <summary> CycleMinSignalType</summary>
        public const string CycleMinSignalType = "Cycle MinSignalType";

        /// <summary> CycleMinSignalOptions</summary>
        public const string CycleMinSignalOptions = "Cycle MinAmplitudeOptions";

        /// <summary> CycleMaxSignalType</summary>
        public const string CycleMaxSignalType = "Cycle MaxSignalType";

        /// <summary> CycleMaxSignalOptions</summary>
        public const string CycleMaxSignalOptions = "Cycle MaxAmplitudeOptions";

        /// <summary> CyclePkPkSignalType</summary>
        public const string CyclePkPkSignalType = "Cycle PkPkSignalType";

        /// <summary> CyclePkPkSignalOptions</summary>
        public const string CyclePkPkSignalOptions = "Cycle PkPkAmplitudeOptions";

        /// <summary> Inductance - Detailed results tablular component </summary>
        public const string InductanceDetailedResults = "InductanceDetailedResults";

        /// <summary> Magnetic_Property - Detailed results tablular component </summary>
        public const string MagneticPropertyDetailedResults = "Magnetic PropertyDetailedResults";

        /// <summary> Magnetic_Loss - Detailed results tablular component </summary>
        public const string MagneticLossDetailedResults = "Magnetic LossDetailedResults";

        /// <summary> V_Vs_INT_I - Detailed results tablular component </summary>
        public const string IvsINTGVDetailedResults = "I vs ∫VDetailedResults";

        /// <summary> Power Quality - Detailed results tablular component </summary>
        public const string PowerQualityDetailedResults = "Power QualityDetailedResults";

        /// <summary> Current Harmonics - Detailed results tablular component </summary>
        public const string CurrentHarmonicsDetailedResults = "Current HarmonicsDetailedResults";

        /// <summary> Line Ripple - Detailed results tablular component </summary>
        public const string LineRippleDetailedResults = "Line RippleDetailedResults";

        /// <summary> Switching Ripple - Detailed results tablular component </summary>
        public const string SwitchingRippleDetailedResults = "Switching RippleDetailedResults";

        /// <summary> Spectral Analysis - Detailed results tablular component </summary>
        public const string SpectralAnalysisDetailedResults = "Spectral AnalysisDetailedResults";

        /// <summary> Total Power Quality - Detailed results tablular component </summary>
        public const string TotalPowerQualityDetailedResults = "Total Power QualityDetailedResults";

        /// <summary> Switching Loss - Config wizard Onoff level</summary>
        public const string SwitchingLossSWLOnOffLevel = "Switching LossSWLOnOffLevel";

        /// <summary> Hi-Power Finder - Config wizard Edges</summary>
        public const string Hi_PowerFinderEdges = "Hi-Power FinderEdges";

        /// <summary> Voltage Harmonics - Detailed results tablular component </summary>
        public const string VoltageHarmonicsDetailedResults = "Voltage HarmonicsDetailedResults";
        #endregion

        #endregion


        #region Miscellaneous Constants
        /// <summary>
        /// This is used as the string name for the Autohistory panel
        /// </summary>
        public const string StandardTypeName = "StandardType";

        /// <summary>
        /// This is used as the line frequency type name for the Autohistory panel
        /// </summary>
        public const string LineFrequencyTypeName = "LineFrequencyType";

        /// <summary>
        /// Set the SWL plot vertical Drop Down Label.
        /// </summary>
        public const string SWLPlotVerticalDropDownLabel = "Plot View";
        /// <summary>
        /// Constant used for SWL plot Interaction with Mouse events.
        /// </summary>
        public const double plotClickRange = 2;

        /// <summary>
        /// String to hold Switching Loss App Name.
        /// </summary>
        public const string SWITCHING_LOSS = "";

        /// <summary>
        /// Constant used for minimum sampling rate
        /// </summary>
        public const double SwlMinSamplingRate = 10000000;
        /// <summary>
        /// Constant used for maximum record length
        /// </summary>
        public const double SwlMaxRecordLength =  500000;
        /// <summary>
        /// Constant used for minimum number of cycles key here SW cycles.
        /// </summary>
        public const double SwlMinCycles = 10;
        /// <summary>
        /// Constant used for AM503 Vertical Gain.
        /// </summary>
        public const double AM503SVerticalGain = 0.01;

        /// <summary>
        /// Array of channels list, to show in the sources and to setup.
        /// </summary>
        public static string[] CurrentSources = { "Ch1", "Ch2", "Ch3", "Ch4" };

        /// <summary>
        /// Array of channels list, to show in the sources and to setup.
        /// </summary>
        public static string[] DeskewSources = { "Ch1", "Ch2", "Ch3", "Ch4" };

        /// <summary>
        /// String array representing the Linear and Log scale list
        /// </summary> 
        public static string[] LinearLog = { "Linear", "Log" };
        /// <summary>
        /// String array representing the SWL plot vertical drop down items
        /// </summary> 
        public static string[] SWLPlotVerticalDropDownItems = { "All SW Cycles", "SW Cycle" };
        /// <summary>
        /// String array representing the Math channel list.
        /// </summary> 
        public static string[] MathChannels = { "Math1", "Math2", "Math3", "Math4" };

        /// <summary>
        /// Array of probe types list.
        /// </summary>
        public static string[] ProbeTypes = { "A63X2", "A6303/XL", "A6304/XL" };
        #endregion Miscellaneous Constants
    }
}
