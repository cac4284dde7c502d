/*
 * Holds the acquisition, cursor-gating and deskew settings shared by every power measurement, as
 * one lazily created instance. The constructor builds the probe, deskew and auto-zero sub-objects
 * before applying defaults, so later calls can use them without null checks. ApplyGlobalConfigs
 * and ApplyCursors push the stored enums to the scope through ScopeUtility, looking each one up in
 * a DPOPWRConstants table. SetProperties and LoadProperties write and read a "GlobalConfig" XML
 * section by enum name, then hand the same document to the probe and deskew sub-objects.
 * ReportOutConfigData builds a text summary whose probe lines depend on the selected probe.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.Constants;
using Beltara.Scope.Applications.Common.Utils;
using System.Text;


namespace Beltara.Scope.Applications.DPOPower
{
	/// <summary>
	///  Class to Store Global Configuration variables/States 
	/// </summary>
	[Serializable()]
	public sealed class MeasurementGlobalConfiguration : BaseMeasurementConfiguration, ISaveRecall
	{

		/// <summary>
		/// Created on the first call to GetMeasurementGlobalConfigurationInstance and returned by
		/// every later call, so all callers share one set of settings.
		/// </summary>
		static MeasurementGlobalConfiguration uniqueInstance;

		/// <summary>
		/// Starts true; RestoreToDefaults leaves it unchanged, and the XML save and load do not
		/// include it.
		/// </summary>
		private bool doAutoset = true;

		public bool DoAutoSet
		{
			get { return doAutoset; }
			set { doAutoset = value; }
		}
		#region Private Variables

		private CouplingType mCouplingType;
		private BandWidthLimitType mBWLimitType;
		private AcquisitionMode mAcquisitionMode;
		private CursorGating mCursorGating;
		/// <summary>
		/// Filled by ApplyCursors only while gating is ON; ApplyCursors keeps Cursor1Position less
		/// than or equal to Cursor2Position.
		/// </summary>
		private double mCursor1Position;
		private double mCursor2Position;

		private DeskewRealTime m_objDeskewRealTime;
		private IProbeConfig m_objProbeSetting;
		private DeskewStaticConfig m_objDeskeewStaticConfig;
		/// <summary>
		/// Name of the selected deskew source; RestoreToDefaults sets it to "IProbe", and it is
		/// saved and recalled as plain text.
		/// </summary>
		private string m_strDeskewSelected;

		private AutoZeroConfig m_objAutoZeroConfig;

		#endregion

		#region Public Variables
		[UserAttribute("Coupling Type", "")]
		public CouplingType CouplingType
		{
			get { return mCouplingType; }
			set { mCouplingType = value; }
		}

		[UserAttribute("Bandwidth Limit", "")]
		public BandWidthLimitType BWLimitType
		{
			get { return mBWLimitType; }
			set { mBWLimitType = value; }
		}


		[UserAttribute("Acquisition Mode", "")]
		public AcquisitionMode AcquisitionMode
		{
			get { return mAcquisitionMode; }
			set { mAcquisitionMode = value; }

		}




		public double Cursor1Position
		{
			get { return mCursor1Position; }
			set { mCursor1Position = value; }
		}

		public double Cursor2Position
		{
			get { return mCursor2Position; }
			set { mCursor2Position = value; }
		}


		[UserAttribute("Cursor Gating", "")]
		public CursorGating CursorGating
		{
			get { return mCursorGating; }
			set { mCursorGating = value; }
		}

		public DeskewRealTime ObjDeskewRealTime
		{
			get { return m_objDeskewRealTime; }
			set { m_objDeskewRealTime = value; }
		}

		public IProbeConfig ProbeSetting
		{
			get { return m_objProbeSetting; }
			set { m_objProbeSetting = value; }
		}

		public DeskewStaticConfig DeskewStaticConfig
		{
			get { return m_objDeskeewStaticConfig; }
			set { m_objDeskeewStaticConfig = value; }
		}

		public string DeskewSelected
		{
			get { return m_strDeskewSelected; }
			set { m_strDeskewSelected = value; }
		}

		public AutoZeroConfig AutoZeroConfig
		{
			get { return m_objAutoZeroConfig; }
			set { m_objAutoZeroConfig = value; }
		}

		#endregion

		# region Constructors

		/// <summary>
		/// Private, so the only way to get an instance is the static accessor. The sub-objects are
		/// created first because RestoreToDefaults sets only the enums and the deskew name, while
		/// the XML and report methods dereference ProbeSetting, ObjDeskewRealTime and
		/// DeskewStaticConfig.
		/// </summary>
		MeasurementGlobalConfiguration()
		{
			m_objProbeSetting = new IProbeConfig();
			m_objDeskeewStaticConfig = new DeskewStaticConfig();
			m_objDeskewRealTime = new DeskewRealTime();
			m_objAutoZeroConfig = new AutoZeroConfig();

			RestoreToDefaults();

		}

		/// <summary>
		/// Method to get the singleton instance 
		/// </summary>
		/// <returns></returns>
		public static MeasurementGlobalConfiguration GetMeasurementGlobalConfigurationInstance()
		{
			// The instance is built on the first request only; the constructor applies the
			// defaults once.
			if (uniqueInstance == null)
				uniqueInstance = new MeasurementGlobalConfiguration();
			return uniqueInstance;
		}

		#endregion

		#region class methods

		/// <summary>
		/// Method to restore the measurement global configuration to defaults 
		/// </summary>
		public void RestoreToDefaults()
		{
			// Defaults: DC coupling, full bandwidth, sample mode, gating off, deskew source
			// "IProbe".
			CouplingType = CouplingType.DC_COUPLING;
			BWLimitType = BandWidthLimitType.BANDWIDTH_FULL;
			AcquisitionMode = AcquisitionMode.ACQUISITION_MODE_SAMPLE;
			CursorGating = CursorGating.OFF;
			m_strDeskewSelected = "IProbe";
		}

		/// <summary>
		/// Method to apply global configuration needed for all the measurements
		/// </summary>
		public void ApplyGlobalConfigs()
		{
			// The enum's integer value indexes DPOPWRConstants.acquisitionMode, so the order of
			// the enum members must match that table's order.
			ScopeUtility.SetAcquisitionMode(DPOPWRConstants.acquisitionMode[(int)AcquisitionMode]);

			// Only the first active measurement is checked, so ActiveMeasurements needs at least
			// one entry. If that measurement's name contains "turn" in any case, the method
			// returns early and leaves roll mode as it is.
			if (PowerMeasurementManager.Instance.ActiveMeasurements[0].MeasurementName.ToLower().Contains("turn"))
				return;

			ScopeUtility.SetRollmode("OFF");
		}

		/// <summary>
		/// The sequencer flag is not used; this overload does exactly what the parameterless one
		/// does.
		/// </summary>
		public void ApplyGlobalConfigs(bool sequencer)
		{

			ApplyGlobalConfigs();
		}
		/// <summary>
		/// Method to apply global configuration needed for all the measureemnts reated to cursors
		/// </summary>
		public void ApplyCursors()
		{

			// The gating enum's integer value indexes DPOPWRConstants.cursorGating to get the
			// cursor state string.
			ScopeUtility.SetCursorStatus((DPOPWRConstants.cursorGating[(int)CursorGating]));
			if (CursorGating == CursorGating.ON)
			{
				// With gating ON, the cursors are switched to vertical bars and alert 1014 is
				// shown untimed. A Close answer stops processing, but the method still goes on to
				// read the cursor positions.
				ScopeUtility.SetCursorFunction("CURSORvbar");
				ScopeUtility.IsTimed(false);
				ErrorDialogResult result = ScopeUtility.Notifier(1014);
				ScopeUtility.IsTimed(true);
				if (result == ErrorDialogResult.Close)
					PowerMeasurementManager.Instance.StopProcessing();
			}
			if (CursorGating == CursorGating.ON)
			{
				double firstCursor = ScopeUtility.GetCursor1Position();
				double secondCursor = ScopeUtility.GetCursor2Position();
				// Sorts the two readings, so bars at 0.7 and 0.2 give Cursor1Position 0.2 and
				// Cursor2Position 0.7.
				Cursor1Position = Math.Min(firstCursor, secondCursor);
				Cursor2Position = Math.Max(firstCursor, secondCursor);
			}

		}

		/// <summary>
		/// Method to load global configuration from the xml based Recipe file.
		/// </summary>
		/// <param name="srXmlDocument">Reference to the XmlDocument object.</param>
		public override void LoadProperties(XmlDocument srXmlDocument)
		{
			// If the document has no "GlobalConfig" section, nothing is read and the current
			// values, including those in the sub-objects, stay as they are.
			XmlElement gblSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "GlobalConfig");
			if (gblSection != null)
			{
				string strValue = SaveRecallXmlUtility.GetValue(gblSection, "CouplingType");
				// Enum.Parse expects the member names that SetProperties writes with ToString and
				// is case-sensitive. An unknown name throws ArgumentException and a null value
				// throws ArgumentNullException, so stored names must match the current enum member
				// names.
				CouplingType coupling = (CouplingType)Enum.Parse(typeof(CouplingType), strValue);
				this.SetProperty("CouplingType", coupling);

				strValue = SaveRecallXmlUtility.GetValue(gblSection, "BWLimitType");
				BandWidthLimitType bandWidth = (BandWidthLimitType)Enum.Parse(typeof(BandWidthLimitType), strValue);
				this.SetProperty("BWLimitType", bandWidth);

				strValue = SaveRecallXmlUtility.GetValue(gblSection, "AcquisitionMode");
				AcquisitionMode acquisitionMode = (AcquisitionMode)Enum.Parse(typeof(AcquisitionMode), strValue);
				this.SetProperty("AcquisitionMode", acquisitionMode);

				strValue = SaveRecallXmlUtility.GetValue(gblSection, "CursorGating");
				CursorGating cursorGating = (CursorGating)Enum.Parse(typeof(CursorGating), strValue);
				this.SetProperty("CursorGating", cursorGating);


				strValue = SaveRecallXmlUtility.GetValue(gblSection, "DeskewSelected");
				DeskewSelected = strValue;
				this.SetProperty("DeskewSelected", DeskewSelected);

				// Each sub-object reads its own settings from the same document, and only when the
				// GlobalConfig section exists.
				ProbeSetting.LoadProperties(srXmlDocument);
				ObjDeskewRealTime.LoadProperties(srXmlDocument);
				DeskewStaticConfig.LoadProperties(srXmlDocument);
			}

		}

		/// <summary>
		/// Method to load the default configurations via the Recipe file.
		/// </summary>
		/// <param name="srXmlDocument">Reference to the XmlDocument object.</param>
		public override void SetDefaultProperties(XmlDocument srXmlDocument)
		{
			// The defaults are written from the object's current values, the same way
			// SetProperties writes them.
			SetProperties(srXmlDocument);
		}

		/// <summary>
		/// Method to save global configuration via the Recipe file.
		/// </summary>
		/// <param name="srXmlDocument">Reference to the XmlDocument object.</param>
		public override void SetProperties(XmlDocument srXmlDocument)
		{
			XmlElement gblSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "GlobalConfig");
			if (gblSection != null)
			{
				// Enums are stored by name, and LoadProperties parses these names back.
				SaveRecallXmlUtility.SetValue(srXmlDocument, gblSection, "CouplingType", CouplingType.ToString());
				SaveRecallXmlUtility.SetValue(srXmlDocument, gblSection, "BWLimitType", BWLimitType.ToString());
				SaveRecallXmlUtility.SetValue(srXmlDocument, gblSection, "AcquisitionMode", AcquisitionMode.ToString());
				SaveRecallXmlUtility.SetValue(srXmlDocument, gblSection, "CursorGating", CursorGating.ToString());

				SaveRecallXmlUtility.SetValue(srXmlDocument, gblSection, "DeskewSelected", DeskewSelected);

				ProbeSetting.SetProperties(srXmlDocument);
				ObjDeskewRealTime.SetProperties(srXmlDocument);
				DeskewStaticConfig.SetProperties(srXmlDocument);
			}
		}

		/// <summary>
		/// Method to generate the text output from the current configuration object.
		/// </summary>
		/// <returns>String message containing the configuration data.</returns>
		public override string ReportOutConfigData()
		{
			StringBuilder reportBuilder = new StringBuilder();
			if (reportBuilder != null)
			{
				UtilityClass.AddConfigForReport(reportBuilder, this, "CouplingType");
				UtilityClass.AddConfigForReport(reportBuilder, this, "BWLimitType");
				UtilityClass.AddConfigForReport(reportBuilder, this, "AcquisitionMode");
				UtilityClass.AddConfigForReport(reportBuilder, this, "CursorGating");

				// The probe source, probe and static deskew value are always reported; the lines
				// that follow add fields only for Shunt, Custom and AM503S probes, and other probe
				// types add nothing more.
				UtilityClass.AddConfigForReport(reportBuilder, ProbeSetting, "CurrentSource");
				UtilityClass.AddConfigForReport(reportBuilder, ProbeSetting, "CurrentProbe");
				UtilityClass.AddConfigForReport(reportBuilder, DeskewStaticConfig, "DeskewValue");

				if (ProbeSetting.CurrentProbe == IProbes.Shunt)
				{
					UtilityClass.AddConfigForReport(reportBuilder, ProbeSetting, "TransferImpedance");
				}
				else if (ProbeSetting.CurrentProbe == IProbes.Custom)
				{
					UtilityClass.AddConfigForReport(reportBuilder, ProbeSetting, "ScaleFactor");
					UtilityClass.AddConfigForReport(reportBuilder, ProbeSetting, "PropogationDelay");
				}
				else if (ProbeSetting.CurrentProbe == IProbes.AM503S)
				{
					UtilityClass.AddConfigForReport(reportBuilder, ProbeSetting, "ProbeType");
					UtilityClass.AddConfigForReport(reportBuilder, ProbeSetting, "Range");
				}
			}
			
			string reportString = string.Empty;
			if (reportBuilder != null) reportString = reportBuilder.ToString();
			return reportString;
		}


		#endregion
	}

}
