/*
 * Base for amplitude min/max measurements. It seeds a signal type configuration and an edge
 * options configuration, caches the configuration panels, tunes autoset, and turns results into
 * plots and report text. MeasConfigurationData must keep the signal type at index 0 and the
 * options at index 1, because GetConfigPanel, GetConfigsForAutoset and the derived Execute read
 * those positions. measObj is not assigned here, so a derived class must set it before
 * ApplyPrefConfigs runs. The panels and their control lists stay in fields until Dispose releases
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.Text;

namespace Beltara.Scope.Applications.DPOPower.Amplitude
{
    public class BaseAmplitudeminMaxMeas :BaseBeltaraMeasurement
    {
        /// <summary>
        /// Controls available and created in Signal Type Panel.
        /// </summary>
        UserControl m_amplitudeSignalTypePanel;

        /// <summary>
        /// variabledecration
        /// </summary>        
        protected AmplitudeMinMaxAlgorithm measObj;

        /// <summary>
        /// List of controls available in Signal Type Panel.
        /// </summary>
        List<Control> m_amplitudeSignalTypePanelControlsList;

        /// <summary>
        /// Current control which is visible in Signal Type Panel.
        /// </summary>
        Control m_amplitudeSignalTypeControl;

        /// <summary>
        /// Controls available and created in Options Panel.
        /// </summary>
        UserControl m_amplitudeOptionsPanel;

        /// <summary>
        /// List of controls available in Options Panel.
        /// </summary>
        List<Control> m_amplitudeOptionsPanelControlsList;

        /// <summary>
        /// Current control which is visible in Options Panel.
        /// </summary>
        Control m_amplitudeOptionsControl;

        /// <summary>
        /// Disposes() this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // Once disposed is set, repeated calls do nothing. Controls are released only when
            // disposing is true, and base.Dispose runs in both cases.
            if (!disposed)
            {
                if (disposing)
                {
                    DisposeUserControl(m_amplitudeSignalTypePanel);
                    DisposeUserControl(m_amplitudeSignalTypeControl);
                    DisposeUserControl(m_amplitudeSignalTypePanelControlsList);
                    DisposeUserControl(m_amplitudeOptionsPanel);
                    DisposeUserControl(m_amplitudeOptionsControl);
                    DisposeUserControl(m_amplitudeOptionsPanelControlsList);
                    ClearScopeParameters();
                }
                base.Dispose(disposing);

            }

        }
        /// <summary>
        /// ctor
        /// </summary>
        public BaseAmplitudeminMaxMeas()
            : base()
        {
            // Setting default configuration
            if (MeasConfigurationData != null)
            {
                //First Configuration Panel
                MeasConfigurationData.Add(new SignalTypeConfig());


                //Second Configuration Panel
                OptionConfig optConfig = new OptionConfig(Common.ConfigurationType.AmplitudeOptions);

                // Defaults are set for both the percentage pair and the absolute pair, and the
                // unit string chooses which pair the report shows.
                optConfig.EdgeSourceUnit = "Percentage";

                optConfig.RefLevelPercentage = 50;
                optConfig.HysteresisValuePercentage = 5;

                optConfig.RefLevelAbsolute = 0.0;
                optConfig.HysteresisValueAbsolute = 1.0;

                // Added second so it sits at index 1, where GetConfigPanel and the derived Execute
                // look for the options.
                MeasConfigurationData.Add(optConfig);
            }
            // This order sets ActiveConfigIndex: SignalType is 0, AmplitudeOptions is 1, Global is 2.
            if (mSupportedConfigurations != null)
            {
                mSupportedConfigurations.Add(Common.ConfigurationType.SignalType);
                mSupportedConfigurations.Add(ConfigurationType.AmplitudeOptions);
                mSupportedConfigurations.Add(ConfigurationType.Global);

            }

            // RunPlots handles exactly these two types.
            if (mSuportedPlotTypes != null)
            {
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend,
                                                         "Time Trend"));
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.Histogram,
                                                         "Histogram"));
            }

            // Every panel, including the global one, comes from this creator.
            mconfigpanelCreator = new BaseUICreator();
          
            // GetConfigPanel builds nothing while the signal type list is null.
            m_amplitudeSignalTypePanelControlsList = new List<Control>();
            m_amplitudeOptionsPanelControlsList = new List<Control>();
          
        }
        /// <summary>
        /// Gets the configuration control creator.
        /// </summary>
        /// <param name="configType">Type of the config.</param>
        /// <returns></returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            // Stays null for a type not handled below, or when the signal type list is null.
            UserControl myPanel = null;
            if (m_amplitudeSignalTypePanelControlsList != null)
            {
                switch (configType)
                {
                    case ConfigurationType.SignalType:
                        {
                            // Built once from the signal type configuration at index 0, then
                            // rebuilt in place through the ref fields on later requests.
                            if (m_amplitudeSignalTypePanel == null)
                            {
                                m_amplitudeSignalTypePanel =
                                    mconfigpanelCreator.CreateConfigpanelUI(configType,
                                        MeasConfigurationData[0],
                                        ref m_amplitudeSignalTypePanel,
                                        ref m_amplitudeSignalTypePanelControlsList,
                                        ref m_amplitudeSignalTypeControl);
                            }
                            else
                            {
                                m_amplitudeSignalTypePanel =
                                    mconfigpanelCreator.RecreateConfigPanelUI(ref m_amplitudeSignalTypePanel,
                                        ref m_amplitudeSignalTypePanelControlsList,
                                        ref m_amplitudeSignalTypeControl);
                            }
                            myPanel = m_amplitudeSignalTypePanel;
                            break;
                        }
                    case ConfigurationType.AmplitudeOptions:
                        {
                            // The options panel uses the same build-once pattern, with the
                            // configuration at index 1.
                            if (m_amplitudeOptionsPanel == null)
                            {
                                m_amplitudeOptionsPanel =
                                    mconfigpanelCreator.CreateConfigpanelUI(configType,
                                        MeasConfigurationData[1],
                                        ref m_amplitudeOptionsPanel,
                                        ref m_amplitudeOptionsPanelControlsList,
                                        ref m_amplitudeOptionsControl);
                            }
                            else
                            {
                                m_amplitudeOptionsPanel = mconfigpanelCreator.
                                    RecreateConfigPanelUI(ref m_amplitudeOptionsPanel,
                                        ref m_amplitudeOptionsPanelControlsList,
                                        ref m_amplitudeOptionsControl);
                            }
                            myPanel = m_amplitudeOptionsPanel;
                            break;
                        }
                    case ConfigurationType.Global:
                        // The global panel is created anew on each request.
                        myPanel = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }

            }
            // Set even when no panel was built. For example, SignalType gives 0, and a type
            // missing from the list gives -1.
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return myPanel;
        }
        /// <summary>
        /// Gets the configuration for Autoset
        /// </summary>
        /// <returns></returns>
        public override bool GetConfigsForAutoset()
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "GetConfigsForAutoset:", "Entry");
            // Index 0 is cast to SignalTypeConfig, and the text is lowercased before the test, so
            // "DC" and "dc" both select the vertical scale settings. Any other signal type goes
            // straight to the common limits below.
            if ((MeasConfigurationData[0] as SignalTypeConfig).SignalType.ToLower().Contains("dc"))
            {

                // A source other than Ch1 to Ch4 falls back to index 0, so the first channel's
                // settings are changed.
                int channelIndex = 0;
                // Only the first selected source is used; for example, Ch3 maps to channel index
                // 2.
                switch (mSelectedSources[0].SourceName)
                {
                    case SourceName.Ch1:
                        channelIndex = 0;
                        break;

                    case SourceName.Ch2:
                        channelIndex = 1;
                        break;

                    case SourceName.Ch3:
                        channelIndex = 2;
                        break;

                    case SourceName.Ch4:
                        channelIndex = 3;
                        break;
                }

                // The channel slot is created on demand so that the division limits can be set on
                // it.
                if (FastMeasAutoSet.GetInstance().channels[channelIndex] == null)
                {
                    FastMeasAutoSet.GetInstance().channels[channelIndex] = new Beltara.Scope.Applications.DPOPower.Channel();
                }

                // For this channel, the vertical scale limits are set to between 5.5 and 6.5
                // divisions.
                FastMeasAutoSet.GetInstance().channels[channelIndex].MinNumberOfDevisionsForVerticalScale = 5.5;
                FastMeasAutoSet.GetInstance().channels[channelIndex].MaxNumberOfDevisionsForVerticalScale = 6.5;    
            }
            // These limits apply to every signal type: a maximum record length of 500000, the
            // record length check on, and at least 10 cycles.
            FastMeasAutoSet autoSetInstance = FastMeasAutoSet.GetInstance();            
            autoSetInstance.MaxRecordLength = 500000;            
            autoSetInstance.RecordLengthCheck = true;
            FastMeasAutoSet.GetInstance().MinNumberOfCycles = 10;
            DebugTracer.WriteDebug(this.GetType().ToString(), "GetConfigsForAutoset:", "Exit");
            // Always returns true.
            return true;



        }

        /// <summary>
        /// Copies the probe settings from the global configuration instance into measObj. measObj
        /// must already be set, since each line writes to it directly.
        /// </summary>
        protected void ApplyPrefConfigs()
        {
            MeasurementGlobalConfiguration globalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            measObj.ProbeType = globalConfig.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = globalConfig.ProbeSetting.TransferImpedance;
            measObj.ProbeScaleFactor = globalConfig.ProbeSetting.ScaleFactor;
            measObj.Am503sType = globalConfig.ProbeSetting.ProbeType;
            measObj.Am503sRange = globalConfig.ProbeSetting.Range;
            measObj.CurrentChannel = globalConfig.ProbeSetting.CurrentSource;
        }

        /// <summary>
        /// Plots the time trend or histogram plot.
        /// </summary>
        /// <param name="plotInfo"></param>
        /// <returns></returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "RunPlots", "Entry");


            // Starts false, so a null plotInfo, another plot type or missing arrays all return
            // false.
            bool ok = false;

            if (null != plotInfo)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        // The time trend needs both arrays and plots seconds against volts.
                        if (measObj != null && measObj.PlotArrayX != null && measObj.PlotArrayY != null)
                            ok = this.UpdatePlots(plotInfo.DisplayName, measObj.PlotArrayX,
                                measObj.PlotArrayY, "Time", "Voltage", "s", "V");
                        break;

                    case PlotType.Histogram:
                        // The histogram plots amplitude in volts against a frequency axis that has
                        // no unit.
                        if (measObj != null && measObj.HistArrayX != null && measObj.HistArrayY != null)
                        {
                            ok = this.UpdatePlots(plotInfo.DisplayName, measObj.HistArrayX,
                                measObj.HistArrayY, "Amplitude Values", "Frequency", "V", "");
                        }

                        break;
                }
            }

            DebugTracer.WriteDebug(this.GetType().ToString(), "RunPlots", "Exit");
            return ok;
        }

        protected override string PropertyValuesToString(StringBuilder builder)
        {
            // Report lines are appended in order: source, signal type, edge unit, then the level
            // pair matching that unit. Unlike the edge-based base class, no Method or
            // CenterInPercent lines are added.
            if (builder != null)
            {
                //Add Source 
                UtilityClass.AddSourceForReport(builder, this, true);

               //Add Signal Type 
                IConfiguration signalType = UtilityClass.GetConfiguration(
                    "SignalType", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, signalType, "SignalType", true);
                
                //Add Edge - Source
                IConfiguration edgeData = UtilityClass.GetConfiguration(
                    "EdgeSourceUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeData, "EdgeSourceUnit", true);

                 //Add EdgeValue
                string edgeType = edgeData.GetProperty("EdgeSourceUnit") as string;
                // The hysteresis lines pass false as the last argument, where the reference lines
                // pass true. A unit other than the two checked adds no level lines.
                if (edgeType.Equals("Percentage")) 
                    {
                        //Add Edge - Percentage
                        UtilityClass.AddConfigForReport(builder, edgeData, "RefLevelPercentage", true);

                        //Add Edge - Percentage Mid
                        UtilityClass.AddConfigForReport(builder, edgeData, "HysteresisValuePercentage", false);
                    }
                else if (edgeType.Equals("Absolute"))
                {
                    //Add Edge - Absolute
                    UtilityClass.AddConfigForReport(builder, edgeData, "RefLevelAbsolute", true);

                    //Add Edge - Absolute Mid
                    UtilityClass.AddConfigForReport(builder, edgeData, "HysteresisValueAbsolute", false);
                }
            }

            // Returns the whole builder text, or an empty string for a null builder.
            string retStr = string.Empty;
            if (builder != null)
            {
                retStr = builder.ToString();
            }
            return retStr;
        }
    }

}
