/*
 * Shared base for amplitude measurements that use an edge configuration. It seeds two
 * configuration objects and the supported panel and plot lists, builds and caches the
 * configuration panels on demand, and turns results into plots and report text.
 * MeasConfigurationData holds the edge configuration at index 0 and the options configuration at
 * index 1, and GetConfigPanel reads them by those fixed positions. measObj is never assigned here,
 * so a derived class must set it before calling ApplyPrefConfigs, and RunPlots draws only once it
 * holds result arrays. The panels and their control lists stay in fields until Dispose releases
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

namespace Beltara.Scope.Applications.DPOPower.Amplitude
{
    public class BaseAmplitudeHighLowMeas : BaseBeltaraMeasurement
    {
        /// <summary>
        /// Controls available and created in Main Edge Panel.
        /// </summary>
        UserControl m_amplitudeEdgePanel;

        /// <summary>
        /// List of controls available in Main Edge Panel.
        /// </summary>
        List<Control> m_amplitudeEdgePanelControlsList;

        /// <summary>
        /// Current control which is visible in Main Edge Panel.
        /// </summary>
        Control m_amplitudeEdgeControl;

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
        /// variabledecration
        /// </summary>        
        protected AmplitudeAlgorithm measObj;

        /// <summary>
        /// ctor
        /// </summary>
        public BaseAmplitudeHighLowMeas()
            : base()
        {
            // Setting default configuration
            if (MeasConfigurationData != null)
            {
                //First Configuration Panel
                MeasConfigurationData.Add (new AmplitudeEdgeConfig
                                                    ());


                //Second Configuration Panel
                OptionConfig optConfig = new OptionConfig(Common.ConfigurationType.AmplitudeOptions);

                // The unit string decides which pair of levels is in effect.
                // PropertyValuesToString reports only the percentage pair for "Percentage" and
                // only the absolute pair for "Absolute".
                optConfig.EdgeSourceUnit = "Percentage";

                // Both pairs get default values, so switching the unit later never leaves the
                // other pair unset.
                optConfig.RefLevelPercentage = 50;
                optConfig.HysteresisValuePercentage = 5;

                optConfig.RefLevelAbsolute = 0.0;
                optConfig.HysteresisValueAbsolute = 1.0;

                // Added second so it lands at index 1, the position GetConfigPanel reads for the
                // options panel.
                MeasConfigurationData.Add(optConfig);
            }
            // This order must match the panel cases in GetConfigPanel. ActiveConfigIndex is taken
            // from the position in this list: AmplitudeEdge is 0, AmplitudeOptions is 1, Global is 2.
            if (mSupportedConfigurations != null)
            {
                mSupportedConfigurations.Add (ConfigurationType.AmplitudeEdge);
                mSupportedConfigurations.Add(ConfigurationType.AmplitudeOptions);
                mSupportedConfigurations.Add(ConfigurationType.Global);
                
            }

            // RunPlots handles exactly these two plot types and returns false for any other.
            if (mSuportedPlotTypes != null)
            {
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend,
                                                         "Time Trend"));
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.Histogram,
                                                         "Histogram"));
            }

            // GetConfigPanel uses this creator for every panel, so it must exist before any panel
            // is requested.
            mconfigpanelCreator = new BaseUICreator();

            // GetConfigPanel skips all panel building while the edge list is null, so this
            // allocation enables every panel type, including Global.
            m_amplitudeEdgePanelControlsList = new List<Control>();
            m_amplitudeOptionsPanelControlsList = new List<Control>();
        }

        /// <summary>
        /// Copies the probe settings from the global configuration instance into measObj. measObj
        /// must already be assigned, since each line writes to it directly.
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
        public  override bool RunPlots(IPlotInfo plotInfo)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "RunPlots", "Entry");
            

            // Starts false, so a null plotInfo, an unhandled plot type or missing result arrays
            // all yield false.
            bool ok = false;

            if (null != plotInfo )
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        // Both arrays must be present; when the algorithm has not produced them,
                        // nothing is drawn and false is returned. The time trend plots seconds
                        // against volts.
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

        /// <summary>
        /// Gets the configuration for Autoset
        /// </summary>
        /// <returns></returns>
        public override bool GetConfigsForAutoset()
        {
                
        // The limits are written onto the instance returned by FastMeasAutoSet.GetInstance: at
        // least 10 cycles, a maximum record length of 500000, and the record length check turned
        // on.
        FastMeasAutoSet autoSetInstance = FastMeasAutoSet.GetInstance();
            autoSetInstance.MinNumberOfCycles = 10;
            autoSetInstance.MaxRecordLength = 500000;
          
            autoSetInstance.RecordLengthCheck = true;
            
        // Always returns true; nothing in this method reports failure.
        return (true);
        }

      
        /// <summary>
        /// Gets the configuration control creator.
        /// </summary>
        /// <param name="configType">Type of the config.</param>
        /// <returns></returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
          // Stays null for a configuration type not handled below.
          UserControl myPanel = null;
            // Only the edge list is checked. When it is null, no panel is built and null is
            // returned, yet ActiveConfigIndex is still updated.
            if(m_amplitudeEdgePanelControlsList != null)
            {
                switch(configType)
                {
                    case ConfigurationType.AmplitudeEdge:
                        {
                            // The first request builds the panel from the edge configuration at
                            // index 0. Later requests rebuild the cached panel and its controls
                            // through the same ref fields instead of creating a new one.
                            if(m_amplitudeEdgePanel == null)
                            {
                                m_amplitudeEdgePanel =
                                    mconfigpanelCreator.CreateConfigpanelUI(configType,
                                        MeasConfigurationData[0],
                                        ref m_amplitudeEdgePanel, 
                                        ref m_amplitudeEdgePanelControlsList, 
                                        ref m_amplitudeEdgeControl);
                            }
                            else
                            {
                                m_amplitudeEdgePanel = 
                                    mconfigpanelCreator.RecreateConfigPanelUI(ref m_amplitudeEdgePanel,
                                        ref m_amplitudeEdgePanelControlsList,
                                        ref m_amplitudeEdgeControl);
                            }
                            myPanel = m_amplitudeEdgePanel;
                            break;
                        }   
                    case ConfigurationType.AmplitudeOptions:
                        {
                            // The options panel follows the same build-once-then-recreate pattern,
                            // using the options configuration at index 1.
                            if(m_amplitudeOptionsPanel == null)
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
                         // The global panel is not cached; a new one is requested from the creator
                         // each time.
                         myPanel = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }  
               
            }
            // IndexOf gives the type's position in the supported list. For example,
            // AmplitudeOptions gives 1, and a type that was never added gives -1.
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return myPanel;
        }

        /// <summary>
        /// Disposes() this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing.
            if (!disposed)
            {
                // Controls are released only when disposing is true; otherwise only the base class
                // dispose runs.
                if (disposing)
                {
                    DisposeUserControl (m_amplitudeEdgePanel);
                    DisposeUserControl (m_amplitudeEdgeControl);
                    DisposeUserControl (m_amplitudeEdgePanelControlsList);
                    DisposeUserControl (m_amplitudeOptionsPanel);
                    DisposeUserControl (m_amplitudeOptionsControl);
                    DisposeUserControl (m_amplitudeOptionsPanelControlsList);
                    ClearScopeParameters();
                }
                base.Dispose(disposing);
            }
        }

        #region ClearResults
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base clear runs first and outside the try, so an exception from it reaches the
            // caller instead of setting Error.
            base.ClearResults(cleanUpType);

            try
            {
                // measObj stays null until a derived class assigns it, so it is cleared only when
                // present.
                if (measObj != null) { measObj.ClearResults(); }

                // On success the status goes back to None, the same state as a measurement that
                // has produced nothing.
                mMeasurementStatus = ResultStatus.None;
                ClearScopeParameters();
                return true;
            }
            catch (Exception exp)
            {
                DebugTracer.WriteDebug(this.GetType().Name,
                    "ClearResults", "Exception -\n" + exp.ToString());

                // If the algorithm's own clear fails, the measurement is marked Error and
                // false is returned.
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Data Values To String
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        protected override string PropertyValuesToString(System.Text.StringBuilder builder)
        {
            
            // Each section finds its configuration object by passing the property name and the
            // whole MeasConfigurationData list to GetConfiguration.
            if (builder != null)
            {
                //Add Source 
                UtilityClass.AddSourceForReport(builder, this, true);

                //Add Edge - Source
                IConfiguration edgeData = UtilityClass.GetConfiguration(
                    "EdgeSourceUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeData, "EdgeSourceUnit", true);

                //Add EdgeValue
                string edgeType = edgeData.GetProperty("EdgeSourceUnit") as string;
               // Only the level pair matching the unit is reported. A unit other than "Percentage"
               // or "Absolute" adds no level lines.
               if (edgeType.Equals("Percentage")) 
              {
                  //Add Edge - Percentage
                  UtilityClass.AddConfigForReport(builder, edgeData, "RefLevelPercentage", true);

                  //Add Edge - Percentage Mid
                  UtilityClass.AddConfigForReport(builder, edgeData, "HysteresisValuePercentage", true);
              }
              else if (edgeType.Equals("Absolute"))
              {
                  //Add Edge - Absolute
                  UtilityClass.AddConfigForReport(builder, edgeData, "RefLevelAbsolute", true);

                  //Add Edge - Absolute Mid
                  UtilityClass.AddConfigForReport(builder, edgeData, "HysteresisValueAbsolute", true);
              }

                //Add Method
                IConfiguration methodData = UtilityClass.GetConfiguration(
                    "Method", MeasConfigurationData);
                // Method and CenterInPercent are looked up the same way, by name, across all
                // configurations.
                UtilityClass.AddConfigForReport(builder, methodData, "Method", true);

                //Add Method configured
                IConfiguration methodCenterInPercent = UtilityClass.GetConfiguration(
                    "CenterInPercent", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, methodCenterInPercent, "CenterInPercent", true);
               
            }

            // Returns the builder's full text, including anything it held before this call, or an
            // empty string when builder is null.
            string retStr = string.Empty;
            if (builder != null)
            {
                retStr = builder.ToString();
            }
            return retStr;
        }
    }
}
