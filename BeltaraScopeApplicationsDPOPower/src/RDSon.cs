/*
 * Computes the RDS(on) switching-analysis measurement. It feeds a voltage waveform and a current
 * waveform into DynamicResistanceAlgorithm and reports resistance in ohms. Execute fills a new
 * algorithm object, kept in measObj, with three things: the method choice from the
 * ResistanceConfig at MeasConfigurationData[0], cursor positions when gating is on, and probe
 * settings from the global configuration singleton. The output goes to mResult and the status to
 * mMeasurementStatus, which RunPlots checks before drawing measObj's plot arrays. One method panel
 * is cached and released in Dispose, while the global panel is fetched fresh on each request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Beltara.Scope.Applications.DPOPower
{
    using Beltara.Scope.Support;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower.SwitchingAnalysis;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
    using C = Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Beltara.Scope.Applications.DPOPower.PowerData;
    using Beltara.Scope.Applications.DPOPower.Controller;


    [Location(3, 0)]
    public class RDSOn : BaseBeltaraMeasurement
    {
        #region Data Members

        /// <summary>
        /// The method panel, its handle control and its control list are passed together by ref to
        /// the panel creator and disposed together.
        /// </summary>
        private UserControl m_methodPanel = null;
        private Control m_methodPanelControl = null;
        private List<Control> m_methodPanelControlsList;

        /// <summary>
        /// Replaced on every Execute. RunPlots reads its PlotDataX and PlotDataY.
        /// </summary>
        private DynamicResistanceAlgorithm measObj ;

        #endregion

        #region Constructor

        public RDSOn()
            : base()
        {
            mMeasurementName = "RDS(on)";
            mMeasurementPIName = "RDS(on)";
            mMeasurementCategory = MeasurementCategory.SwitchingAnalysis;
            // The plot list is not cleared, so the time-trend entry is added after anything the
            // base class registered.
            if (mSuportedPlotTypes != null)
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Time Trend"));

            // Execute, GetConfigPanel and the report code all expect this ResistanceConfig at
            // index 0.
            if (MeasConfigurationData != null)
                MeasConfigurationData.Add(new ResistanceConfig());

            // ActiveConfigIndex comes from IndexOf on this list, so this order sets each panel's
            // index.
            if (mSupportedConfigurations != null)
            {
                mSupportedConfigurations.Add(ConfigurationType.RDSOnMethod);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            mconfigpanelCreator = new BaseUICreator();
            // Only the control list is created here. m_methodPanel and m_methodPanelControl start
            // null and are first handed to the creator by ref.
            m_methodPanelControlsList = new List<Control>();
        }
        #endregion

        #region Public Methods
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // A new object on each run means the plot arrays always belong to the latest Execute.
            measObj = new DynamicResistanceAlgorithm();
            MeasurementGlobalConfiguration mGlobalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            ResistanceConfig resistanceConfig = MeasConfigurationData[0] as ResistanceConfig;

            // The voltage is expected at index 0 and the current at index 1. A shorter list throws
            // here, before the try block, so neither the status nor the results are updated.
            measObj.VoltageWaveform = inputWFMs[0];
            measObj.CurrentWaveform = inputWFMs[1];
            // ResistanceMethod is a bool. The report code treats true as Static and false as
            // Dynamic.
            measObj.StaticResistance = resistanceConfig.ResistanceMethod;

            // Cursor positions are read from the scope only when gating is on. Otherwise the
            // gating properties of the new object are left unset.
            if (mGlobalConfig.CursorGating.Equals(C.CursorGating.ON))
            {
                measObj.CursorGating = true;
                measObj.Cursor1Pos = ScopeUtility.GetCursor1Position();
                measObj.Cursor2Pos = ScopeUtility.GetCursor2Position();
            }

            // Probe settings are copied on every run, so a probe change takes effect at the next
            // Execute.
            measObj.ProbeType = mGlobalConfig.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = mGlobalConfig.ProbeSetting.TransferImpedance;
            measObj.ProbeScaleFactor = mGlobalConfig.ProbeSetting.ScaleFactor;
            measObj.Am503sType = mGlobalConfig.ProbeSetting.ProbeType;
            measObj.Am503sRange = mGlobalConfig.ProbeSetting.Range;
            measObj.CurrentChannel = mGlobalConfig.ProbeSetting.CurrentSource;
            status = ResultStatus.None;

            try
            {
                measObj.Execute();

                status = ResultStatus.Success;
            }
            catch (Exception e)
            {
                status = ResultStatus.Error;
                Trace.Write(e.Message);
                // A message holding no numeric error code is reported as the generic code 100.
                NotifyError(e);
            }
            finally
            {
                // A null output or a NaN mean forces Error and swaps in an empty collection, so
                // mResult is never null. Otherwise the status from the try or the catch stands, so
                // a caught exception still ends as Error.
                if (measObj.Output == null || Double.IsNaN(measObj.Output.Mean))
                {
                    DebugTracer.WriteDebug(GetType().Name, "Execute", "Measurement returned no results");
                    status = ResultStatus.Error;
                    measObj.Output = new ResultCollection();
                }
                else
                {
                    DebugTracer.WriteDebug(GetType().Name, "Execute", "Updating detailed results");
                }
                mResult = measObj.Output;
                // The unit is set to Ohm on every path, including the empty collection.
                mResult.VUnits = "Ohm";

                mMeasurementStatus = status;
                if (detailedStatus == null)
                {
                    detailedStatus = new MeasurementResultStateDetails();
                }
                // Only the overall result state is set here; the other detailed states keep their
                // values.
                detailedStatus.Result = mMeasurementStatus;
                UpdateExecutionResultSummary();
            }

            // The caller always receives null. The measured values are available through mResult,
            // which the finally block has already set.
            return null;
        }

        /// <summary>
        /// Method to set the default values using the autoset function
        /// This is to be used only for measurements where the equation is fixed
        /// </summary>
        /// <Returns></Returns>
        public override bool GetConfigsForAutoset()
        {
            // These values go into the shared AutosetFunction singleton and overwrite whatever an
            // earlier measurement set. The method reports true without checking anything.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().SampleRate = 1e7;
            AutosetFunction.GetInstance().MinSamplingRate = 1e7;
            AutosetFunction.GetInstance().MaxRecordLength = 500000.00;
            AutosetFunction.GetInstance().SamplingrateCheck = true;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }

        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base class clears first. Resetting the status to None then turns off RunPlots
            // until the next successful Execute.
            base.ClearResults(cleanUpType);
            try
            {

                mMeasurementStatus = ResultStatus.None;

                return true;
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(GetType().Name, "ClearResults", "Exception -\n" + e.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        /// <summary>
        /// Method to run plots
        /// </summary>
        /// <param name="plotInfo"></param>
        /// <returns></returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool plotsDrawn = false;
            if (plotInfo != null && mMeasurementStatus == ResultStatus.Success)
            {
                // Dispatch is by display name, not by PlotType. The name must equal "Time Trend",
                // the text registered in the constructor and returned by PlotMappedName.
                switch (plotInfo.DisplayName)
                {
                    case "Time Trend":
                        // The plot data comes from the last Execute and is valid only when that
                        // run ended with Success.
                        plotsDrawn = UpdatePlots(plotInfo.DisplayName, measObj.PlotDataX, measObj.PlotDataY, "Time", "Resistance", "s", "Ohm");
                        break;

                    default:
                        break;
                }
            }

            return plotsDrawn;
        }

         public override System.Windows.Forms.UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl panel = null;

            // The first request creates the method panel from the ResistanceConfig. Later requests
            // rebuild the cached panel through the same ref holders. Unsupported types return
            // null.
            switch (configType)
            {
                case ConfigurationType.RDSOnMethod:
                    {
                        if (m_methodPanel == null)
                        {
                            m_methodPanel = mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[0], ref m_methodPanel, ref m_methodPanelControlsList, ref m_methodPanelControl);
                        }
                        else
                        {
                            m_methodPanel = mconfigpanelCreator.RecreateConfigPanelUI(ref m_methodPanel, ref m_methodPanelControlsList, ref m_methodPanelControl);
                        }
                        panel = m_methodPanel;
                    }
                    break;

                case ConfigurationType.Global:
                    {
                        panel = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                    }
                    break;
                default :
                    break;
            }

            // This is set even when panel is null. An unsupported type gives -1.
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return panel;
        }
        #endregion
 
        #region Called Methods
        
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes a second call do nothing. Controls are released only when
            // disposing is true.
            if (!disposed)
            {
                if (disposing)
                {
                    DisposeUserControl(m_methodPanel);
                    DisposeUserControl(m_methodPanelControl);
                    DisposeUserControl(m_methodPanelControlsList);
                }
                base.Dispose(disposing);
            }
        }
		/// <summary>
		/// Appends the sources and a line naming the resistance method, then returns the builder's
		/// whole text. A null builder gives an empty string.
		/// </summary>
		protected override string PropertyValuesToString(System.Text.StringBuilder builder)
		{
 			if (builder != null)
			{
                UtilityClass.AddSourceForReport(builder, this, true) ;
				IConfiguration resistanceMethodConfig = UtilityClass.GetConfiguration("ResistanceMethod", MeasConfigurationData);
				// The property value is unboxed to bool: false reports Dynamic and true reports
				// Static.
				bool configValue = (bool)(resistanceMethodConfig.GetProperty("ResistanceMethod"));
				if (configValue == false)
				{
                    UtilityClass.AddContentForReport(builder, "ResistanceMethod : Dynamic");
				}
			    else
				{
					UtilityClass.AddContentForReport(builder, "ResistanceMethod : Static");
				}
			}

			string reportOutput = string.Empty;
			if (builder != null)
			{
				reportOutput = builder.ToString();
			}

			return (reportOutput);
		}
        public override string PlotMappedName(string plotname)
        {
            // The match is a case-insensitive substring test. For example, "TimeTrend1" lowers to
            // text containing "timetrend" and maps to "Time Trend", the name RunPlots matches. Any
            // other name maps to an empty string.
            if (plotname.ToLower().Contains("timetrend"))
            {
                return "Time Trend";
            }
            return String.Empty;
        }

        #endregion
    }
}
