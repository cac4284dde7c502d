/*
 * Computes an inductance measurement in the Magnetics category. It feeds a voltage waveform and a
 * current waveform into inductanceAlgorithmPWR and plots the outcome as one time-trend curve. The
 * constructor adds two configuration objects that later code reads by position: index 0 is the
 * edge-source selection and index 1 is the option settings. Execute builds a new algorithm object
 * on each run and keeps it in measObj, and RunPlots draws that object's X and Y arrays.
 * Configuration and result panels are built on the first request, rebuilt on later ones, and
 * released in Dispose.
 */
using System ;
using System.Collections.Generic ;
using System.Text ;

using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils ;
using Beltara.Scope.Applications.DPOPower.Controller ;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Support ;
using Beltara.Scope.Applications.Common;

namespace Beltara.Scope.Applications.DPOPower
{
	[Location(12, 0)]
    public class Inductance : BaseBeltaraMeasurement
    {
        #region Private Members
		/// <summary>
		/// Used as both the measurement name and the PI name in the constructor.
		/// </summary>
		private const string CLASS_NAME = "Inductance";

		/// <summary>
		/// Each cached panel travels with its own control list and handle control. The three are
		/// passed together by ref to the panel creator on every build and rebuild, and they are
		/// disposed together.
		/// </summary>
		private UserControl mOptionsUC ;
		private UserControl mTypeAndEdgeSourceUC ;
		private List<System.Windows.Forms.Control> mlistTypeEdgeSourcePanelControls ;
		private System.Windows.Forms.Control mHandleTypeEdgeSourceConfigPanel ;
		private List<System.Windows.Forms.Control> mlistOptionPanelControls ;
		private System.Windows.Forms.Control mHandleOptionConfigPanel ;
		private UserControl mMeasResMoreUC ;
		private List<System.Windows.Forms.Control> listResultsPanelControlsMore ;
		private System.Windows.Forms.Control _mHandleResultsMorePanel ;
        /// <summary>
        /// Replaced on every Execute and null until the first one. RunPlots reads its XArray and
        /// YArray.
        /// </summary>
        private inductanceAlgorithmPWR measObj;

        #endregion

        #region Constructor

        public Inductance()
        {
			mMeasurementName = CLASS_NAME;
 			mMeasurementPIName = CLASS_NAME;
			mMeasurementCategory = MeasurementCategory.Magnetics ;
			// The plot list is cleared, so the inductance curve is the only plot this measurement
			// offers.
			if( mSuportedPlotTypes != null )
 			{
				mSuportedPlotTypes.Clear() ;
				mSuportedPlotTypes.Add( new PlotTypeClass(  PlotType.TimeTrend, "Inductance curve") ) ;
			}
			// Sources are cleared and then refilled from the probe list in the global
			// configuration singleton.
			if( mSelectedSources != null )
			{
				mSelectedSources.Clear() ;
				SetVoltageAndCurrentSources( MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList ) ;
			}
			// ActiveConfigIndex is later taken from IndexOf on this list, so the order of these
			// adds decides each panel's index.
			if( mSupportedConfigurations != null )
			{
 				mSupportedConfigurations.Add( ConfigurationType.TypeAndEdgeSource ) ;
 				mSupportedConfigurations.Add( ConfigurationType.InductanceOptions ) ;
  				mSupportedConfigurations.Add( ConfigurationType.Global ) ;
			}
			// GetResultsPanel builds the results panel from MeasResultData[0].
			if( MeasResultData != null )
			{
				MeasResultData.Add( new BaseMeasurementResult() ) ;
			}
			if( mSupportedResults != null )
			{
  				mSupportedResults.Add( ResultsType.DetailedResults ) ;
				mSupportedResults.Add( ResultsType.More ) ;
			}
 			// Execute, GetConfigPanel and SetSource read these by position. They expect the
 			// EdgeSourceSelectionConfig at index 0 and the OptionConfig at index 1.
 			if( MeasConfigurationData != null )
			{
				MeasConfigurationData.Add( new EdgeSourceSelectionConfig() ) ;
 				MeasConfigurationData.Add( new OptionConfig( ConfigurationType.InductanceOptions ) ) ;
   			}
			// The lists and handles are created here because GetConfigPanel builds panels only
			// when all four configuration holders are non-null.
			mconfigpanelCreator = new BaseUICreator() ;
			mlistOptionPanelControls = new List<Control>() ;
			mHandleOptionConfigPanel = new Control() ;
			mlistTypeEdgeSourcePanelControls = new List<Control>() ;
			mHandleTypeEdgeSourceConfigPanel = new Control() ;
			listResultsPanelControlsMore = new List<Control>() ;
			_mHandleResultsMorePanel = new Control() ;

        }
        #endregion

        #region Public Methods


        /// <summary>
        /// GetConfigPanel
        /// </summary>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl panel ;
            panel = null ;

			// If any holder is null, the method returns null for every type, Global included.
			if( mlistTypeEdgeSourcePanelControls != null &&
				mHandleTypeEdgeSourceConfigPanel != null &&
				mlistOptionPanelControls != null &&
				mHandleOptionConfigPanel != null )
			{
				switch( configType )
				{
					// The first request creates the panel from the OptionConfig at index 1. Later
					// requests rebuild the cached panel through the same ref holders.
					case ConfigurationType.InductanceOptions :
						if( mOptionsUC == null )
						{
							mOptionsUC = mconfigpanelCreator.CreateConfigpanelUI( configType , MeasConfigurationData[1], ref mOptionsUC, ref mlistOptionPanelControls, ref mHandleOptionConfigPanel ) ;
						}
						else
						{
							mOptionsUC = mconfigpanelCreator.RecreateConfigPanelUI( ref mOptionsUC, ref mlistOptionPanelControls, ref mHandleOptionConfigPanel ) ;
						}
						panel = mOptionsUC ;

						break ;
					case ConfigurationType.Global:
						// The global panel is not cached; each request returns whatever the
						// creator builds.
						panel = mconfigpanelCreator.CreateGlobalConfigpanelUI();
						break;
					case ConfigurationType.TypeAndEdgeSource:

						if( mTypeAndEdgeSourceUC == null )
						{
							mTypeAndEdgeSourceUC = mconfigpanelCreator.CreateConfigpanelUI( configType , MeasConfigurationData[0], ref mTypeAndEdgeSourceUC, ref mlistTypeEdgeSourcePanelControls, ref mHandleTypeEdgeSourceConfigPanel ) ;
						}
						else
						{
							mTypeAndEdgeSourceUC = mconfigpanelCreator.RecreateConfigPanelUI( ref mTypeAndEdgeSourceUC, ref mlistTypeEdgeSourcePanelControls, ref mHandleTypeEdgeSourceConfigPanel ) ;
						}
						panel = mTypeAndEdgeSourceUC ;

						break ;
					// Unsupported types return null.
					default :
						break ;
				}
			}

			// This is set even when panel is null. A type that is not in the supported list gives
			// -1.
			ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
			return panel ;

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

        /// <summary>
        /// GetResultsPanel
        /// </summary>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl panel = null;
            // ClearResults resets the status to None, so after a clear this returns null until the
            // next successful Execute.
            if ( mMeasurementStatus == ResultStatus.Success)
			{
 				switch( resultsType )
				{
					case ResultsType.DetailedResults:
					// Both result types share one panel, which is always built as More.
					case ResultsType.More:
						if( mMeasResMoreUC == null )
						{
							// The result panel follows the same create-then-rebuild pattern as the
							// configuration panels, using the single result at MeasResultData[0].
							mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI( ResultsType.More, MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel )    ;
						}
						else
						{
							mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI( ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel ) ;
						}
						panel = mMeasResMoreUC ;
						break;
					default :
						break  ;
				}
			}
            return panel;
        }
        /// <summary>
        /// After the base class records the source, the allowed inductance source list is replaced
        /// according to the source's enum name.
        /// </summary>
        public override void SetSource( int sourceIndex, SourceName sourceName )
        {
            base.SetSource( sourceIndex, sourceName ) ;

			EdgeSourceSelectionConfig mEdgeSourceSelectionConfig = MeasConfigurationData[ 0 ] as EdgeSourceSelectionConfig ;
			string[] sources ;

			string tempSource = Convert.ToString( sourceName );
			// A name containing "Ch" or "Math" gives the eight live channel and math sources, and
			// any other name gives the four references. For example, Ref2 contains neither, so the
			// list becomes Ref1 to Ref4.
			if (tempSource.Contains("Ch") || tempSource.Contains("Math"))
				sources = new string[] { "Ch1", "Ch2", "Ch3", "Ch4", "Math1", "Math2", "Math3", "Math4" };
			else
				sources = new string[] { "Ref1", "Ref2", "Ref3", "Ref4" };

			mEdgeSourceSelectionConfig.SetProperty("InductanceSources", sources);

        }

		/// <summary>
		/// Inductance Algorithm
		/// </summary>
		/// <param name="inputWFMs"></param>
		/// <param name="status"></param>
		/// <returns></returns>
       public override IResultCollection Execute( IList<INormalizedVector> inputWFMs, out ResultStatus status )
        {
			// The algorithm object is replaced before any check, so the plot arrays never come
			// from an earlier run.
			measObj = new inductanceAlgorithmPWR();
 				EdgeSourceSelectionConfig mEdgeSourceSelectionConfig = MeasConfigurationData[ 0 ] as EdgeSourceSelectionConfig ;
				OptionConfig mOptionConfigData = MeasConfigurationData[ 1 ] as OptionConfig  ;
  			status = ResultStatus.None ;

			// If either cast fails, the else branch returns null with Error. mMeasurementStatus
			// and mResult then keep their previous values.
			if( mEdgeSourceSelectionConfig != null  && mOptionConfigData != null )
			{

				string refUnit = mOptionConfigData.EdgeSourceUnit;
				double refLevel;
				double hystLevel;
				// The match is exact and case-sensitive. Any other unit, including null, selects
				// the absolute level and hysteresis.
				if (refUnit == "Percentage")
				{
					refLevel = mOptionConfigData.RefLevelPercentage;
					hystLevel = mOptionConfigData.HysteresisValuePercentage;
				}
				else
				{
					refLevel = mOptionConfigData.RefLevelAbsolute;
					hystLevel = (double)mOptionConfigData.HysteresisValueAbsolute;
				}
				string edgeSourceValue = mEdgeSourceSelectionConfig.EdgeSource;

				IResultCollection Result = new ResultCollection() ;
				ISettings settings = new Settings();
				// A null unit is stored as an empty string, so this setting is never null.
				settings["refLevelType"] = refUnit ?? "";
				settings["refLevel"] = refLevel;
				settings["hysteresis"] = hystLevel;

			 	// The voltage is expected at index 0 and the current at index 1. The voltage is
			 	// also passed as the reference waveform.
			 	INormalizedVector ivoltage   = inputWFMs[ 0 ];
  				INormalizedVector icurrent   = inputWFMs[ 1 ];
  				INormalizedVector refWfm = ivoltage;

				settings["srcchannel"] = inputWFMs[ 0 ].SourceName ;

				MeasurementGlobalConfiguration mGlobalConfigData = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

				// Probe settings are copied from the global singleton on every run, so a probe
				// change takes effect at the next Execute.
				measObj.ProbeType = mGlobalConfigData.ProbeSetting.CurrentProbe.ToString();
				measObj.ShuntTransferImpedence = mGlobalConfigData.ProbeSetting.TransferImpedance;
				measObj.ProbeScaleFactor = mGlobalConfigData.ProbeSetting.ScaleFactor;
				measObj.Am503sType = mGlobalConfigData.ProbeSetting.ProbeType;
				measObj.Am503sRange = mGlobalConfigData.ProbeSetting.Range;
				measObj.CurrentChannel = mGlobalConfigData.ProbeSetting.CurrentSource;

				try
				{

					// If the length or level check throws, the algorithm call is skipped and
					// control goes to the catch.
					CheckWfmLengths(inputWFMs);
					CheckLevels(settings, inputWFMs);

					// The algorithm writes its values into Result, which the finally block then
					// inspects.
					measObj.inductanceAlgorithm(settings, null, Result, ivoltage, icurrent, refWfm);

					status = ResultStatus.Success ;

				}
				catch( Exception e)
				{
				 	status = ResultStatus.Error ;
					DebugTracer.WriteDebug( typeof(Inductance).ToString(), "Execute", e.ToString() ) ;
    				// The exception message is expected to hold a numeric error code. A
    				// non-numeric message is reported as the generic code 100.
    				NotifyError(e);
				}
                finally
                {
					// The finally block decides the final status. A NaN mean gives Error, and a
					// valid mean gives Success even if an exception was caught. The stored result
					// is never null.
					if (Result == null || Double.IsNaN(Result.Mean))
					{
						DebugTracer.WriteDebug( typeof(Inductance).ToString(), "Execute",  "Measurement returned no results" ) ;
					   	status = ResultStatus.Error ;
						Result = new ResultCollection();
					}
					else
					{
						status = ResultStatus.Success;
					}

					DebugTracer.WriteDebug( GetType().Name, "Execute",  "Updating detailed results"  ) ;
					mMeasurementStatus = status ;
					// mResult and mMeasurementStatus are overwritten on every run that reaches the
					// try, so results from an earlier run do not survive.
					mResult = Result ;
					if( detailedStatus == null )
					{
						detailedStatus = new MeasurementResultStateDetails() ;
					}
					// Std and pk-pk statistics are always reported as NotAvailable for this measurement.
					detailedStatus.Std = ResultStatus.NotAvailable;
					detailedStatus.PktoPk = ResultStatus.NotAvailable;
					detailedStatus.Result = status;
				    // This runs last, after the status, result and detailed states have been
				    // updated.
				    UpdateExecutionResultSummary() ;
				}
				return Result ;

			}
			else
			{
				status = ResultStatus.Error ;
				return null ;
			}
        }

		/// <summary>
		/// Method to clear results
		/// </summary>
		/// <param name="cleanUpType"></param>
		/// <returns></returns>
		public override bool ClearResults( ClearType cleanUpType )
        {
			// The base class clears first. Resetting the status to None then turns off
			// GetResultsPanel and RunPlots until the next successful Execute.
			base.ClearResults( cleanUpType ) ;
			try
			{

 				mMeasurementStatus = ResultStatus.None ;

				return true ;
			}
			catch ( Exception e )
			{
				DebugTracer.WriteDebug( GetType().Name, "ClearResults", "Exception -\n" + e.ToString() ) ;
				mMeasurementStatus = ResultStatus.Error ;
				return false ;
			}
        }

		/// <summary>
		/// Method to run plots
		/// </summary>
		/// <param name="plotInfo"></param>
		/// <returns></returns>
        public override bool RunPlots( IPlotInfo plotInfo )
        {
 			bool plotsDrawn = false;

			if( plotInfo != null && mMeasurementStatus == ResultStatus.Success )
			{
				// Dispatch is by PlotType: TimeTrend draws, and any other type returns false.
				switch( plotInfo.PlotType )
				{
					case PlotType.TimeTrend:
						// The inductance curve is plotted from the arrays of the last Execute,
						// with units A and Vs. This depends on mMeasurementStatus being Success,
						// which only Execute sets.
						plotsDrawn = UpdatePlots( plotInfo.DisplayName, measObj.XArray, measObj.YArray, Constants.InductanceYaxislabel, Constants.InductanceXaxislabel, "A", "Vs" ) ;
						break;
					default:
						break;
				}
            }

			return plotsDrawn ;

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
				  	DisposeUserControl( mOptionsUC );
					DisposeUserControl( mTypeAndEdgeSourceUC );
					DisposeUserControl( mlistTypeEdgeSourcePanelControls );
					DisposeUserControl( mHandleTypeEdgeSourceConfigPanel );
					DisposeUserControl( mlistOptionPanelControls );
					DisposeUserControl( mHandleOptionConfigPanel );
					DisposeUserControl( mMeasResMoreUC );
					DisposeUserControl( listResultsPanelControlsMore );
					DisposeUserControl( _mHandleResultsMorePanel );
				}

                base.Dispose(disposing);
            }
        }
		/// <summary>
		/// Appends the sources, the unit, the level and hysteresis pair for that unit, and the edge
		/// source. It then returns the builder's whole text, including anything it already held. A
		/// null builder gives an empty string.
		/// </summary>
		protected override string PropertyValuesToString(System.Text.StringBuilder builder)
		{
			if (builder != null)
			{
                UtilityClass.AddSourceForReport(builder, this, true) ;
				IConfiguration edgeSourceUnitConfig = UtilityClass.GetConfiguration("EdgeSourceUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeSourceUnitConfig, "EdgeSourceUnit", true);
                String refUnit = edgeSourceUnitConfig.GetProperty("EdgeSourceUnit") as string;
                // A unit other than Percentage or Absolute adds no level or hysteresis lines.
                if (refUnit.Equals("Percentage") )
                {
                    UtilityClass.AddConfigForReport(builder, edgeSourceUnitConfig, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, edgeSourceUnitConfig, "HysteresisValuePercentage", true);
                }
                else if (refUnit.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, edgeSourceUnitConfig, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, edgeSourceUnitConfig, "HysteresisValueAbsolute", true);
                }

		  		IConfiguration edgeSourceConfig = UtilityClass.GetConfiguration("EdgeSource", MeasConfigurationData);
 				UtilityClass.AddConfigForReport(builder, edgeSourceConfig, "EdgeSource", true);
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
			// The match is a case-insensitive substring test. For example, "InductancePlot_1"
			// lowers to text containing "inductanceplot" and maps to the display name. Any other
			// name maps to an empty string.
			if (plotname.ToLower().Contains("inductanceplot"))
			{
				return  "Inductance curve";
			}
			return String.Empty;
		}
        #endregion
    }
}
