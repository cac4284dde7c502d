#region Using
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Beltara.Scope.Support;


using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.UserInterface;

using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.InputAnalysis;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.Plots;
using Beltara.Scope.Applications.DPOPower.UIFactory;
using Beltara.Scope.Applications.DPOPower.Magnetics;
#endregion
namespace Beltara.Scope.Applications.DPOPower
{
    #region class IvsV : BaseBeltaraMeasurement
    /// <summary>
    /// This is the I vs Integral V Measurement Class.
    /// This class is inherited from BaseBeltaraMeasurement.
    /// It contains all the methods needed to compute the I vs Integral V measurement.
    /// </summary>
    [Location(15)]
    public class IvsV : BaseBeltaraMeasurement
    {
        #region private members

        #region Detail Results panel vars
        System.Windows.Forms.UserControl mMeasResMoreUC;
        List<System.Windows.Forms.Control> listResultsPanelControlsMore = null;
        System.Windows.Forms.Control _mHandleResultsMorePanel;
        #endregion Detail Results panel vars

        IvsIntegralVAlgorithmClass measObj;        
        #endregion private members
        #region IvsV constructor
        /// <summary>
        /// Constructor for the class.
        /// This method performs the following steps:
        /// 1.  Adds all the supported configuration options and
        ///     results panels.
        /// 2. Instantiates BaseUICreator to create the config and results panels.
        /// </summary>
        public IvsV():base()//
        {
            #region Measurement Base settings
            // The display name and the PI name are kept the same.
            mMeasurementName = "I vs ∫V";
            mMeasurementPIName = "I vs ∫V";
            #region For Composite category
            // Composite measurements take two sources. After this step the list holds voltage then
            // current, matching the input order used by Execute.
            mMeasurementCategory = MeasurementCategory.Magnetics;

			if ( null != mSelectedSources )
			{
				mSelectedSources.Clear();
				//Adds the voltage and current sources for the measurement.
				SetVoltageAndCurrentSources ( MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList ) ;
			}

			if ( null != mSuportedPlotTypes )
			{
				mSuportedPlotTypes.Clear ();
				// Add plots supported by this measurement.
				mSuportedPlotTypes.Add ( new PlotTypeClass ( PlotType.XY, Constants.IvsIntVPlot ) );
            }
            #endregion
            #endregion

            #region Configuration Options 	1.Adds all the supported configuration options
            mconfigpanelCreator = new BaseUICreator();
            // Global is the only configuration type added, since this measurement has no options
            // panel of its own.
            mSupportedConfigurations.Add(ConfigurationType.Global);
            #endregion
			#region Add supported result types
			if ( null != mSupportedResults )
			{
				mSupportedResults.Add ( ResultsType.DetailedResults );
				mSupportedResults.Add ( ResultsType.More );
			}

			if ( null != MeasResultData )
			{
				// The generic result object sits at index 0 and is the data source for the results
				// panel.
				MeasResultData.Add ( new BaseMeasurementResult () );
			}
			///2.  Add all the supported result panels.
			listResultsPanelControlsMore = new List<System.Windows.Forms.Control>();
			// The panel list and handle exist before the first GetResultsPanel call, which passes
			// them by ref.
			_mHandleResultsMorePanel = new System.Windows.Forms.Control();
			#endregion
        }
        #endregion IvsV constructor

        #region implementation of IMeasurement

        #region GetConfigPanel
        /// <summary>
        /// Overridden to return the Measurement specific config panel.
        /// </summary>
        /// <param name="configType">Configuration type required.</param>
        /// <returns>Required config panel.</returns>
		public override System.Windows.Forms.UserControl GetConfigPanel ( ConfigurationType configType )
		{
			System.Windows.Forms.UserControl panelToReturn = null;
			switch ( configType )
			{
				// Global returns a newly created global panel; there is no panel of its own.
				case ConfigurationType.Global:
					{
						panelToReturn = mconfigpanelCreator.CreateGlobalConfigpanelUI();
					}
					break;
			}
			// Update the active config index.
			ActiveConfigIndex = mSupportedConfigurations.IndexOf ( configType );
			return panelToReturn;
		}
        #endregion GetConfigPanel

        #region GetConfigsForAutoset
        public override bool GetConfigsForAutoset()
        {
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            // The autoset asks for a 10 MS/s sample rate and allows no less than that, with a
            // record of at most 500000 points and at least 10 cycles. Both checks are enabled.
            AutosetFunction.GetInstance().SampleRate = 10000000;
            AutosetFunction.GetInstance().MinSamplingRate = 10000000;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().SamplingrateCheck = true;
            AutosetFunction.GetInstance().RecordLengthCheck = true;

            return true;
        }
        #endregion GetConfigsForAutoset

        #region GetResultsPanel
        /// <summary>
        /// Overridden method to return the Measurement specific result panel.
        /// </summary>
        /// <param name="resultsType">Required type of result panel</param>
        /// <returns>Returns requested type of result panel.</returns>
		public override System.Windows.Forms.UserControl GetResultsPanel ( ResultsType resultsType )
		{
			#region Sanity check
			// Check if the measurement status is valid.
			// If the status check fails, return null.
			if ( ResultStatus.Success != mMeasurementStatus )
			{
				return null;
			}
			#endregion Sanity check
			// Declare a return value variable.
			System.Windows.Forms.UserControl UcToReturn = null;

			#region Switch based on result panel type
			switch ( resultsType )
			{
				#region GENERAL and DETAILED
				// DetailedResults and More share one cached panel, which is always built with the
				// More layout.
				case ResultsType.DetailedResults: // General results panel
				case ResultsType.More: // Detailed results panel
					{
						// Check if panel is not yet created.
						if ( null == mMeasResMoreUC )
						{
							// Create the panel.
							mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI ( ResultsType.More,
								MeasResultData[0],
								ref mMeasResMoreUC, 
								ref listResultsPanelControlsMore,
								ref _mHandleResultsMorePanel );
						}
						else
						{
							// Recreate the panel.
							mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI ( ref mMeasResMoreUC,
								ref listResultsPanelControlsMore,
								ref _mHandleResultsMorePanel );
						}

						// Assigned the created panel to the variable to return.
						UcToReturn = mMeasResMoreUC;
					}
					break;
				#endregion GENERAL and DETAILED
			}
			#endregion Switch based on result panel type
			// Return the panel.
			return UcToReturn;
		}
        #endregion GetResultsPanel

        #region Execute
        /// <summary>
        /// Inherited from IMeasurement
        /// This function is to be called each time a Results data synchronization is required.
        /// It takes in the source waveform, and other config/results data types required to
        /// calculate some data which is presented in the results return type.
        /// </summary>
        /// <param name="inputWFMs">List of input waveform.</param>
        /// <param name="status">Indicates the status of the returned results.</param>
        /// <returns>An IResultCollection.</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            measObj = new IvsIntegralVAlgorithmClass();
            Settings setting = new Settings();
            Range rr = new Range();            
            // Input order is fixed: waveform 0 is voltage and waveform 1 is current.
            measObj.VoltageWaveform = inputWFMs[0];
            measObj.CurrentWaveform = inputWFMs[1];

			MeasurementGlobalConfiguration measurementGlobalCofig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
			// With gating on, the cursor positions are read live from the scope rather than from
			// the global configuration. With gating off, the algorithm keeps its own defaults.
			if ( measurementGlobalCofig.CursorGating.Equals ( CursorGating.ON ) )
			{
				measObj.CursorGating = true;

				measObj.Cursor1Pos = ScopeUtility.GetCursor1Position();
				measObj.Cursor2Pos = ScopeUtility.GetCursor2Position();

			}

			// Probe settings are copied so the algorithm can scale the current channel for the
			// probe type, shunt impedance and range.
			measObj.ProbeType = measurementGlobalCofig.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = measurementGlobalCofig.ProbeSetting.TransferImpedance;
			measObj.ProbeScaleFactor = measurementGlobalCofig.ProbeSetting.ScaleFactor;
			measObj.Am503sType = measurementGlobalCofig.ProbeSetting.ProbeType;
			measObj.Am503sRange = measurementGlobalCofig.ProbeSetting.Range;
			measObj.CurrentChannel = measurementGlobalCofig.ProbeSetting.CurrentSource;
            // Set the default status
            status = ResultStatus.None;
			try
            {
                setting["srcchannel"] = inputWFMs[0].SourceName;
                measObj.Execute();

                // Set the status after computation is complete successfully
                status = ResultStatus.Success;
            }
            catch (Exception ex)
            {               
                status = ResultStatus.Error;
				DebugTracer.WriteDebug ( typeof ( IvsV ).ToString () , "Execute" , ex.ToString () );
				// Display an error dialog to notify the user about this error condition.
				NotifyError ( ex );
            }
            finally
            {
                //Check if the measurement failed to generate any results
                if ((null == measObj.Output) || (double.IsNaN(measObj.Output.Mean)))
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Measurement returned no results");
                    status = ResultStatus.None;
                    measObj.Output = new ResultCollection();
                }
                else
                {
                    status = ResultStatus.Success;
                }
                DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");

                //Finally update the global status and output variables
                mMeasurementStatus = status;
                
                mResult = measObj.Output;
                if (null == detailedStatus)
                {
                    detailedStatus = new MeasurementResultStateDetails();
                }
                // Std and peak-to-peak do not apply to this measurement and are marked NotAvailable.
                detailedStatus.Std = ResultStatus.NotAvailable;
                detailedStatus.PktoPk = ResultStatus.NotAvailable;
                detailedStatus.Result = status;

                //Update the execution summary
                UpdateExecutionResultSummary();
            }

            //Return the results
            return mResult;
        }
        #endregion Execute

        #region ClearResults
        public override bool ClearResults(ClearType cleanUpType)
        {
            base.ClearResults(cleanUpType);
            try
            {
                mMeasurementStatus = ResultStatus.None; 
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
            
        }

        #endregion ClearResults

    #region RunPlots
        /// <summary>
        /// Function to run plot function for the measurement for the supported plot types.
        /// </summary>
        /// <param name="plotInfo">Plot name which is to be plotted.</param>
        /// <returns>Returns True on success else false.</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool retStatus = false;
            if ((null != plotInfo) && (mMeasurementStatus == ResultStatus.Success))
            {
                // X is current and Y is integrated voltage, taken from the last run. Success status
                // ensures that run produced output.
                retStatus = UpdatePlots(plotInfo.DisplayName, measObj.getXAxisData, measObj.getIntVData,
                            "Current", "Voltage", "A", "V");
            }
            return retStatus;            
        }
        #endregion RunPlots                   
        #endregion implementation of IMeasurement

        #region overridden from basetekmeasurement

        #region GetPlotDetailsPanel
        public override System.Windows.Forms.UserControl GetPlotDetailsPanel ( IPlotInfo plotInfo )
        {
            // A new data-handling object is made for each request, bound to the plot's axes.
            return BasePlotUICreator.GetPlotDetailsPanel(plotInfo , 
											new IvsVPlotDataHandling ( plotInfo.X_Axis, plotInfo.Y_Axis ), 
											PlotDetailedPalnels.IvsIntVPlot , null );            
        }
        #endregion GetPlotDetailsPanel

        #region isPlotDetailsPanelAvailable
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool retStatus = false;

            if (null != plotInfo)
            {
                switch (plotInfo.PlotType)
                {
                    // Only the XY plot type has a details panel.
                    case PlotType.XY:
                        {
                            retStatus = true;
                            break;
                        }
                }
            }
            return retStatus;
           
        }
        #endregion isPlotDetailsPanelAvailable

        #region Dispose
        /// <summary>
        /// This function is used to free up the listed controls of the results panel.
        /// It will also free up the parents control list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            // If disposing is true, dispose all managed
            // and unmanaged resources.
            if (disposing)
            {
                #region Results Panels
                // Only the results panel is released. The global config panel is not cached by
                // this class.
                base.DisposeUserControl(mMeasResMoreUC);
                base.DisposeUserControl(listResultsPanelControlsMore);
                base.DisposeUserControl(_mHandleResultsMorePanel);

                #endregion Results Panels

            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Property for plot name mapping
        /// <summary>
        /// overriding function to map display name of a plot to the plot name defined in constants.
        /// </summary>
        /// <param name="plotname">string with the display name of the plot</param>
        /// <returns>returns the string of plot name defined in constants </returns>
        public override string PlotMappedName(string plotname)
        {
            string Str = string.Empty;
            // The match is a substring test that ignores case. Any name without "ivplot" maps to
            // an empty string.
            if (plotname.ToLower().Contains("ivplot"))
            {
                Str = Constants.IvsIntVPlot;
            }
            return Str;
        }
        #endregion

        #endregion overridden from basetekmeasurement

    }
    #endregion class IvsV : BaseBeltaraMeasurement
}
