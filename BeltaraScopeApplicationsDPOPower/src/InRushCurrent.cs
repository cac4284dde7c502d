#region Using
using System;
using System.Text;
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
#endregion
namespace Beltara.Scope.Applications.DPOPower
{

	#region class InRushCurrent : BaseBeltaraMeasurement
	/// <summary>
	/// This is the InRushCurrent Measurement Class.
	/// This class is inherited from BaseBeltaraMeasurement.
	/// It contains all the methods needed to compute In-Rush Current measurement.
	/// </summary>
	[Location(19)]
	public class InRushCurrent : BaseBeltaraMeasurement
	{
		const string CLASS_NAME = "InRushCurrent";
		#region private members
		System.Windows.Forms.UserControl _mInRushCurrentUc;
		#region Detail Results panel vars
		System.Windows.Forms.UserControl mMeasDetailResUC;
		List<System.Windows.Forms.Control> mlistDetailResultsPanelControls = null;
		System.Windows.Forms.Control mHandleDetailResultsPanel;
		#endregion Detail Results panel vars

		#region More Results panel vars
		System.Windows.Forms.UserControl mMeasMoreResUC;
		List<System.Windows.Forms.Control> mlistMoreResultsPanelControls = null;
		System.Windows.Forms.Control mHandleMoreResultsPanel;
		#endregion More Results panel vars

		private InrushCurrrentData dataObj;
		private InrushCurrentAlgorithmClass measObj;


		#endregion private members
		#region InRushCurrent constructor
		/// <summary>
		/// Constructor for the class.
		/// This method performs the following steps:
		/// 1.  Adds all the supported configuration options and
		///     results panels.
		/// 2. Instantiates BaseUICreator to create the config and results panels.
		/// </summary>
		public InRushCurrent()
		{
			// Batch sequencing is taken off the list of applicable modes, so this measurement is
			// offered only in the remaining sequence modes.
			ApplicableSeqModes.Remove(SequenceMode.FreeRun);

			#region Measurement Base settings
			mMeasurementName = "In Rush Current";
			mMeasurementPIName = "In Rush Current";
			#region For Fixed Function category
			mMeasurementCategory = MeasurementCategory.InputAnalysis;
            #endregion

			// Sources are rebuilt only when the base list exists. After this step the list holds
			// the current probe from the global deskew probe list, and PreExecute and the cursor
			// code read it at index 0.
			if (null != mSelectedSources)
			{
				mSelectedSources.Clear();
				//Adds the current source for the fixed function measurements.
				SetCurrentSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList); ;
			}
			#endregion
			#region Configuration Options 	1.Adds all the supported configuration options
			if (null != mSupportedConfigurations)
			{
				mSupportedConfigurations.Add(ConfigurationType.InRushCurrent);
				mSupportedConfigurations.Add(ConfigurationType.Global);
			}
			// RunPlots draws the per-cycle current.
			if (null != mSuportedPlotTypes)
			{
				mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Current Waveform"));
			}
			if (null != MeasConfigurationData)
			{
				// Index 0 of MeasConfigurationData must stay the InRushCurrentConfig, because
				// GetConfigPanel, Execute and PreExecute all read it by position.
				MeasConfigurationData.Add(new InRushCurrentConfig(ConfigurationType.InRushCurrent));
			}
			#endregion

			#region Instantiate BaseUICreator to create config panel.
			mconfigpanelCreator = new BaseUICreator();
			mlistPanelControls = new List<System.Windows.Forms.Control>();
			mHandleConfigPanel = new System.Windows.Forms.Control();
			#endregion

			#region Add supported result types
			if (null != mSupportedResults)
			{
				mSupportedResults.Add(ResultsType.DetailedResults);
				mSupportedResults.Add(ResultsType.More);
			}
			if (null != MeasResultData)
			{
				// Index 0 of MeasResultData must stay the InRushCurrentResults, because Execute
				// casts it back to that type.
				MeasResultData.Add(new InRushCurrentResults());
			}
			///2.  Add all the supported result panels.
			mlistDetailResultsPanelControls = new List<System.Windows.Forms.Control>();
			mHandleDetailResultsPanel = new System.Windows.Forms.Control();
			mlistMoreResultsPanelControls = new List<System.Windows.Forms.Control>();
			mHandleMoreResultsPanel = new System.Windows.Forms.Control();

			#endregion
		}
		#endregion InRushCurrent constructor

		#region implementation of IMeasurement

		#region GetConfigPanel
		/// <summary>
		/// Overridden to return the Measurement specific config panel.
		/// </summary>
		/// <param name="configType">Configuration type required.</param>
		/// <returns>Required config panel.</returns>
		public override System.Windows.Forms.UserControl GetConfigPanel(ConfigurationType configType)
		{
			// Null is returned when the panel list or handle is missing, or when the type is not
			// one of the cases below.
			System.Windows.Forms.UserControl panelToReturn = null;
			// Check if the panel list and the handled control is not null.
			if ((null != mlistPanelControls) && (null != mHandleConfigPanel))
			{
				switch (configType)
				{
					// The panel is cached, so the first call builds it and later calls only
					// rebuild its controls.
					case ConfigurationType.InRushCurrent:
						// Check if the panel is not yet created.
						if (null == _mInRushCurrentUc)
						{
							// Create the config panel.
							_mInRushCurrentUc = mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[0],
																					ref _mInRushCurrentUc,
																					ref mlistPanelControls,
																					ref mHandleConfigPanel);

						}
						else
						{
							// Recreate the panel.
							_mInRushCurrentUc = mconfigpanelCreator.RecreateConfigPanelUI(ref _mInRushCurrentUc,
																				ref mlistPanelControls,
																				ref mHandleConfigPanel);
						}
						// Return the created/recreated panel.
						panelToReturn = _mInRushCurrentUc;
						break;
					case ConfigurationType.Global:
						// The global panel is created fresh on every call and is not cached.
						panelToReturn = mconfigpanelCreator.CreateGlobalConfigpanelUI();
						break;
				}
			}
			// Update the active config index.
			ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
			return panelToReturn;
		}
		#endregion GetConfigPanel

		#region GetResultsPanel
		/// <summary>
		/// Overridden method to return the Measurement specific result panel.
		/// </summary>
		/// <param name="resultsType">Required type of result panel</param>
		/// <returns>Returns requested type of result panel.</returns>
		public override System.Windows.Forms.UserControl GetResultsPanel(ResultsType resultsType)
		{
			#region Sanity check
			// Check if the measurement status is valid.
			// If the status check fails, return null.
			if (ResultStatus.Success != mMeasurementStatus)
			{
				// No panel is handed out unless the last Execute ended Success. Results that are
				// None or Error give null.
				return null;
			}
			#endregion Sanity check
			// Declare a return value variable.
			System.Windows.Forms.UserControl UcToReturn = null;

			#region Switch based on result panel type
			switch (resultsType)
			{
				#region GENERAL
				case ResultsType.DetailedResults: // General results panel
					{
						// Check if the panel is not yet created.
						if (null == mMeasDetailResUC)
						{
							// Create the panel.
							mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_IRC,
																	MeasResultData[0],
																	ref mMeasDetailResUC,
																	ref mlistDetailResultsPanelControls,
																	ref mHandleDetailResultsPanel);
						}
						else
						{
							// Check if the panel list and the handled control is not null.
							if ((null != mHandleDetailResultsPanel) && (null != mlistDetailResultsPanelControls))
							{
								// Recreate the panel.
								mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC,
																					ref mlistDetailResultsPanelControls,
																					ref mHandleDetailResultsPanel);
							}
							// Only a reused panel is told that results changed. A newly created
							// panel is built from the current data.
							MeasResultData[0].ResultsUpdated();
						}
						// Assigned the created panel to the variable to return.
						UcToReturn = mMeasDetailResUC;

					}
					break;
				#endregion GENERAL
				#region DETAILED
				case ResultsType.More: // Normal detail results panel
					{
						// Check if panel is not yet created.
						if (null == mMeasMoreResUC)
						{
							// Create the panel.
							mMeasMoreResUC = mconfigpanelCreator.CreateResultspanelUI(resultsType,
									MeasResultData[0], ref mMeasMoreResUC,
									ref mlistMoreResultsPanelControls,
									ref mHandleMoreResultsPanel);
						}
						else
						{
							// Check if the panel list and the handled control is not null.
							if ((null != mHandleMoreResultsPanel) && (null != mlistMoreResultsPanelControls))
							{
								// Recreate the panel.
								mMeasMoreResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasMoreResUC,
																					ref mlistMoreResultsPanelControls,
																					ref mHandleMoreResultsPanel);
							}
							MeasResultData[0].ResultsUpdated();
						}

						// Assigned the created panel to the variable to return.
						UcToReturn = mMeasMoreResUC;
					}
					break;
				#endregion DETAILED
			}
			#endregion Switch based on result panel type
			// Return the panel.
			return UcToReturn;
		}
		#endregion GetResultsPanel

		#region Execute
		/// <summary>
		/// Inherited from IMeasurement
		/// This function is to be called each time a Results data syncronisation is required.
		/// It takes in the source waveform, and other config/results data types required to
		/// calculate some data which is presented in the results return type.
		/// </summary>
		/// <param name="inputWFMs">List of input waveform.</param>
		/// <param name="status">Indicates the status of the returned results.</param>
		/// <returns>An IResultCollection.</returns>
		public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
		{
            // Fresh data and algorithm objects are made on each run, so start and stop indexes and
            // plot data from the previous run are dropped even when this run fails.
            dataObj = new InrushCurrrentData(0);
            measObj = new InrushCurrentAlgorithmClass();
			//Get the InRushCurrentConfig instance
			InRushCurrentConfig irc = MeasConfigurationData[0] as InRushCurrentConfig;
            MeasurementGlobalConfiguration measurementGlobalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            // Gating and cursor positions come from the global configuration, not from the scope.
            if (measurementGlobalConfig.CursorGating == CursorGating.ON)
            {
                measObj.CursorGating = true;
            }
            else
            {
                measObj.CursorGating = false;
            }

            measObj.Cursor1Pos = measurementGlobalConfig.Cursor1Position;
            measObj.Cursor2Pos = measurementGlobalConfig.Cursor2Position;

			if (null != irc)
			{
				//Create Setting collection
				Settings settings = new Settings();				
				// Only the first input waveform is used, and it must be the current source.
				dataObj.CurrentWaveform = inputWFMs[0];
				// Both percentage and absolute levels are always passed. Presumably EdgeRefUnits
				// selects which of them applies.
				measObj.EdgeRefUnits = irc.EdgeSourceUnit;
				measObj.Reference_pct = irc.RefLevelPercentage;
				measObj.Reference_abs = irc.RefLevelAbsolute;
				measObj.Hysterisys_pct = irc.HysteresisValuePercentage;
				measObj.Hysteresys_abs = irc.HysteresisValueAbsolute;
				// Set the default status
				status = ResultStatus.None;

				try
				{
					//Execute the Algorithm
					measObj.RunInrush(dataObj);

					//Set the status
					status = ResultStatus.Success;
				}
				catch (Exception ex)
				{
					status = ResultStatus.Error;
					dataObj.Output = null;
					DebugTracer.WriteDebug(CLASS_NAME, "Execute", ex.ToString());
					// The exception message is read as a numeric error code for NotifyError.
					NotifyError(ex);
				}
				finally
				{
					//Check if the measurement failed to generate any results
					if ((null == dataObj.Output) || (double.IsNaN(dataObj.Output.Mean)))
					{
						DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Measurement returned no results");
						dataObj.Output = new ResultCollection();
						status = ResultStatus.None;
					}
					else
					{
						DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                        status = ResultStatus.Success;
						InRushCurrentResults irrs = MeasResultData[0] as InRushCurrentResults;
						irrs.MeasurementName = this.MeasurementDisplayName;
                        // The peak table is added with "A" as its unit, because the source is a
                        // current waveform.
                        irrs.AddPeakResultsInrush(dataObj.getResultTableInrush(), "A");                        
     
					}

					//Finally update the global status and output variables
					mMeasurementStatus = status;

                    mResult = dataObj.Output;
                    if (null == detailedStatus)
                    {
                        detailedStatus = new MeasurementResultStateDetails();
                    }
                   
                    // Mean is NotAvailable, since only the peak results apply to this measurement.
                    detailedStatus.Mean = ResultStatus.NotAvailable;
                    detailedStatus.Result = mMeasurementStatus;

					//Update the execution summary
					UpdateExecutionResultSummary();
                    // This runs after every execution, including failed ones. LinkCursorOnScope
                    // reads dataObj, so it must follow the algorithm run.
                    InitiateCursorLinking(inputWFMs);
				}


				//Return the results
				return mResult;
			}
			else
			{
				// Without an InRushCurrentConfig at index 0 nothing is computed and the stored
				// status is left unchanged.
				status = ResultStatus.Error;
			    return null;
			}
		}
		#endregion Execute

        #region LinkCursorOnScope
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink)
        {
            // The scope cursors and zoom are driven only in SingleRun and FreeRun modes. In
            // other modes the call does nothing.
            if (measSequnceMode == SequenceMode.SingleRun || measSequnceMode == SequenceMode.FreeRun)
            {
                // Unlinking happens only when a link was made earlier. A remove request with no
                // active link falls through to the linking branch, which returns at once when the
                // arrays are null.
                if (removeLink == true && cursorLinked == true)
                {
                    ScopeUtility.SetCursorStatus("OFF");
                    cursorLinked = false;
                    if (cursorZoomed == true)
                    {

                        ScopeUtility.SetZoomState("OFF");
                        cursorZoomed = false;

                    }
                }
                else
                {
                    if (cursors == null || sources == null || positions == null)
                        return;

                    double verticalCursor1PosCur = 0;
                    double verticalCursor2PosCur = 0;

                    double horzPosCur = 0;
                    // This value is replaced below before it is used.
                    double horzScaleCur = 100;

                    // positions[0] is truncated to an int and used as the row of the selected
                    // result in the start and stop index tables.
                    double startIndexCur = dataObj.StartIndexes[(int)positions[0]];
                    double stopIndexCur = dataObj.StopIndexes[(int)positions[0]];

                    // Retrieve the vertical cursor position in absolute units
                    verticalCursor1PosCur = GetVerticalCursorPosition(startIndexCur, 0);
                    // The cursors are set on waveform 0 from the sample indexes converted to
                    // absolute units.
                    verticalCursor2PosCur = GetVerticalCursorPosition(stopIndexCur, 0);


                    // calculate horizontal and vertical positions and scale for ZOOM as follows:
                    // Store the horizontal cursor position in percent for the Zoom functionality
                    startIndexCur = startIndexCur * 100 / recordLengths[0];
                    // Indexes become percent of record length. For example, a record of 1000
                    // samples with start 100 and stop 300 gives 10 and 30.
                    stopIndexCur = stopIndexCur * 100 / recordLengths[0];

                    // The zoom is centred on the midpoint of the span. In the example this is 20
                    // %.
                    horzPosCur = (startIndexCur + stopIndexCur) / 2;
                    // With the example numbers the scale is 100 / 20 / 2 = 2.5.
                    horzScaleCur = 100 / (stopIndexCur - startIndexCur) / 2;


                    ScopeUtility.SetCursorStatus("ON");
                    ScopeUtility.SetCursorSources(this.WFMsources[0], true, true);
                    // Split cursors are used so each cursor can sit on its own edge of the span.
                    ScopeUtility.SetCursorFunction("CURSORsplit");
                    ScopeUtility.SetCursor1Position(verticalCursor1PosCur);
                    ScopeUtility.SetCursor2Position(verticalCursor2PosCur);
                    // This flag is what allows a later remove request to turn the cursors off.
                    this.cursorLinked = true;

                    if (zoom == true)
                    {
                        ScopeUtility.SetZoomState("ON");
                        ScopeUtility.SetZoomHorPositionPerc(horzPosCur);
                        ScopeUtility.SetZoomHorScale(horzScaleCur);
                        // Get the channel units and populate the Vertical units
                        // Just pass 1 as the scale as no default scaling factor should be used
                        ScopeUtility.StZoomVerticalScale((int)this.mSelectedSources[0].SourceName, 1);

                        // Set the zoom vertical position based on the source type
                        ScopeUtility.SetZoomVertPosition(0, (int)this.mSelectedSources[0].SourceName);
                        // This flag lets the remove path switch the zoom off as well.
                        this.cursorZoomed = true;
                    }
                }
            }

        }

        public override void ClearScopeParameters()
        {
            // The scope cursors and zoom are turned off if they were linked. Null arrays are safe
            // because the remove path does not read them.
            LinkCursorOnScope(null, null, null, false, true);
            return;
        }

        #endregion LinkCursorOnScope

        #region GetConfigsForAutoset
        public override bool GetConfigsForAutoset()
        {
            // The autoset limits are at least 10 cycles and no more than 500000 points of record
            // length, and the record length check is enabled.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;

            return true;
        }        	
        #endregion
        
        #region PreExecute


        public override bool PreExecute()
        {
            bool status = true;

            // In FreeRun mode no scope autoset is done and true is returned.
            if (PowerMeasurementManager.Instance.SeqMode != SequenceMode.FreeRun.ToString())
            {
                InRushCurrentConfig irc = MeasConfigurationData[0] as InRushCurrentConfig;

                SourceAutoSet SourceAutosetWnd;

                // Only a live channel is autoset; a reference or math source makes PreExecute fail.
                if (mSelectedSources[0].SourceType == SourceChannelType.Live)
                { 
                    // SourceName is used as an index into the channel name table.
                    string sourceName = DPOPWRConstants.sourceChannels[Convert.ToInt16(mSelectedSources[0].SourceName)];

                    SourceAutosetWnd = new SourceAutoSet();

                    status = SourceAutosetWnd.CurrentInrushAutoset(sourceName, irc.ExpInRushCurrent);
                }
                else
                {
                    status = false;                
                }
            }
            return status;
        }
        #endregion
        
        #region Clear results
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base class clears its state first. Status is then None, not Success, so the result
            // panels and plots stay unavailable until the next Execute.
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

        #endregion Clear results        

        #region RunPlot
        /// <summary>
        /// Function to run plot function for the measurement for the supported plot types.
        /// </summary>
        /// <param name="plotInfo">Plot name which is to be plotted.</param>
        /// <returns>Returns True on success else false.</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool retStatus = false;
            //Plot only if the result status is valid.
            if ((null != plotInfo) && (mMeasurementStatus == ResultStatus.Success))
            {
                switch (plotInfo.DisplayName)
                {
                    // Only the "Current Waveform" plot is supported. Any other name returns false.
                    case "Current Waveform":
                        retStatus = UpdatePlots(plotInfo.DisplayName, dataObj.PlotDataX, dataObj.PlotDataY, 
                                                "Time", "Current", "s", "A");
                        break;                    
                }
                
            }
            return retStatus;
        }
        #endregion RunPlot
        #endregion implementation of IMeasurement

        #region overridden from basetekmeasurement


        #region Dispose
        /// <summary>
        /// This function is used to free up the listed controls of the configpanel.
        /// It will also free up the parents control list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (this.disposed)
                return;

            // If disposing is true, dispose all managed
            // and unmanaged resources.
            if (disposing)
            {
                #region easy freeup dispose functions
                // Dispose managed resources.

                #region Config Panel
                // free up the specific config panel controls if created
                base.DisposeUserControl(_mInRushCurrentUc);
                #endregion Config Panel

                #region Results Panels
                base.DisposeUserControl(mMeasDetailResUC);
                base.DisposeUserControl(mlistDetailResultsPanelControls);
                base.DisposeUserControl(mHandleDetailResultsPanel);

                base.DisposeUserControl(mMeasMoreResUC);
                base.DisposeUserControl(mlistMoreResultsPanelControls);
                base.DisposeUserControl(mHandleMoreResultsPanel);
                #endregion Results Panels

                // Scope cursors and zoom linked by this measurement are released when it is
                // disposed.
                ClearScopeParameters();
                #endregion easy freeup dispose function

            }

            base.Dispose(disposing);
        }
        #endregion Dispose

        #region  property values to string for report generation.
        /// <summary>
        /// This is the report generation function. This function should be implemented in each of
        /// the measurement class. This collects required data for the well formed report.
        /// </summary>
        /// <returns></returns>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            if (null != builder)
            {
                UtilityClass.AddSourceForReport(builder, this, true);

                // The expected inrush configuration is looked up by name. The unit and level
                // values below are read from the same object.
                IConfiguration expInRushCurrent = UtilityClass.GetConfiguration("ExpInRushCurrent", MeasConfigurationData);                                
                UtilityClass.AddConfigForReport(builder, expInRushCurrent , "ExpInRushCurrent", true);

                IConfiguration config = UtilityClass.GetConfiguration("EdgeSourceUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, config, "EdgeSourceUnit", true);
                string currUnit = (expInRushCurrent.GetProperty("EdgeSourceUnit") as string);
                // Level and hysteresis rows are reported only for the percentage or absolute unit.
                // Any other unit adds no level rows.
                if (currUnit.Equals(Constants.Percentage))
                {
                    UtilityClass.AddConfigForReport(builder, expInRushCurrent, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, expInRushCurrent, "HysteresisValuePercentage", false);
                }
                else if (currUnit.Equals(Constants.Absolute))
                {
                    UtilityClass.AddConfigForReport(builder, expInRushCurrent, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, expInRushCurrent, "HysteresisValueAbsolute", false);
                }
                

            }     
            // A null builder gives an empty string.
            string returnString = string.Empty;            

            if (null != builder)
            {
                returnString = builder.ToString();
            }
            return returnString;
        }
        #endregion
        public override bool HasDetailedResults()
        {
            // A detailed results panel is always offered.
            return true;
        }
     

        #endregion overridden from basetekmeasurement

    }
    #endregion class InRushCurrent : BaseBeltaraMeasurement
}
