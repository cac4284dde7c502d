/*
 * Keeps a set of edge-level settings (a unit string, hysteresis and reference level each as a
 * percentage and as a volt value, and a current-filter flag) and writes them into a save/recall
 * XML document. The constructor that takes a ConfigurationType fills the fields from a
 * per-measurement defaults table. A derived class adds reference-high and reference-low pairs on
 * top of the same defaults. Initialize overwrites every base field at once, and SetProperties
 * writes the values into the section named by the last section element already in the document, so
 * that section must exist before saving.
 */
using System;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
/// <summary>
/// Base settings type. The parameterless constructor leaves every field at its language default
/// (null unit, zero levels, FilterCurrent false) until Initialize or the setters fill them.
/// </summary>
public class OptionConfig : BaseMeasurementConfiguration
{
    public OptionConfig()
    {
        
    }

    /// <summary>
    /// RestoreToDefaults is virtual, so a subclass that chains to this constructor runs its
    /// override here, before its own constructor body.
    /// </summary>
    public OptionConfig(ConfigurationType configuration)
    {
        RestoreToDefaults(configuration);
    }
   

    #region Configurable Properties
    [UserAttribute("EdgeSource Unit", "")]
    public string EdgeSourceUnit 
    {
        get { return m_strEdgeSourceUnit; }
        set { m_strEdgeSourceUnit = value; }
    }


    [UserAttribute("Hysteresis", "%")]
    public double HysteresisValuePercentage
    {
        get { return m_dHysteresisPercentage; }
        set { m_dHysteresisPercentage = value; }
    }

    [UserAttribute("Hysteresis", "V")]
    public double HysteresisValueAbsolute
    {
        get { return m_dHysteresisAbsolute; }
        set { m_dHysteresisAbsolute = value; }
    }

    [UserAttribute("RefLevel", "%")]
    public double RefLevelPercentage
    {
        get { return m_dRefLevelPercentage; }
        set { m_dRefLevelPercentage = value; }
    }

    [UserAttribute("RefLevel", "V")]
    public double RefLevelAbsolute
    {
        get { return m_dRefLevelAbsolute; }
        set { m_dRefLevelAbsolute = value; }
    }

    [UserAttribute("Filter Current", "")]
    public bool FilterCurrent
    {
        get { return m_boolFilterCurr; }
        set { m_boolFilterCurr = value; }
    }
    #endregion
    #region Private Variables

    public const string PropFilterCurrent = "FilterCurrent";


    private string m_strEdgeSourceUnit;
    private double m_dRefLevelPercentage;
    private double m_dRefLevelAbsolute;
    private double m_dHysteresisPercentage;
    private double m_dHysteresisAbsolute;
    private bool m_boolFilterCurr;
    #endregion

    #region Implementation

    /// <summary>
    /// Most types get 5% hysteresis and a 50% reference level. Frequency and Period get 10%
    /// hysteresis and a 50 V absolute reference, and only InductanceOptions turns FilterCurrent on.
    /// A type not listed falls to default and changes nothing, so a new instance keeps null and
    /// zero values. Example: PeriodOptions gives hysteresis 10% / 10 V and reference 50% / 50 V.
    /// </summary>
    protected virtual void RestoreToDefaults(ConfigurationType configuration)
    {
        switch (configuration) {
            case ConfigurationType.InRushCurrent:
            case ConfigurationType.DvDtOptions:
				m_strEdgeSourceUnit = "Percentage";
				m_dHysteresisPercentage = 5;
				m_dHysteresisAbsolute = 0;
				m_dRefLevelPercentage = 50;
				m_dRefLevelAbsolute = 0;
				break;
            case ConfigurationType.DiDtOptions:
				m_strEdgeSourceUnit = "Percentage";
				m_dHysteresisPercentage = 5;
				m_dHysteresisAbsolute = 0;
				m_dRefLevelPercentage = 50;
				m_dRefLevelAbsolute = 0;
				break;
            case ConfigurationType.FrequencyOptions:
				m_strEdgeSourceUnit = "Percentage";
				m_dHysteresisPercentage = 10;
				m_dHysteresisAbsolute = 5;
				m_dRefLevelPercentage = 50;
				m_dRefLevelAbsolute = 50;
				break;
            case ConfigurationType.PeriodOptions:
				m_strEdgeSourceUnit = "Percentage";
				m_dHysteresisPercentage = 10;
				m_dHysteresisAbsolute = 10;
				m_dRefLevelPercentage = 50;
				m_dRefLevelAbsolute = 50;
				break;
            case ConfigurationType.InductanceOptions:
				m_strEdgeSourceUnit = "Percentage";
				m_dHysteresisPercentage = 5;
				m_dHysteresisAbsolute = 0;
				m_dRefLevelPercentage = 50;
				m_dRefLevelAbsolute = 0;
				m_boolFilterCurr = true;
				break;
            case ConfigurationType.MagneticPropertyOptions:
				m_strEdgeSourceUnit = "Percentage";
				m_dHysteresisPercentage = 5;
				m_dHysteresisAbsolute = 6;
				m_dRefLevelPercentage = 50;
				m_dRefLevelAbsolute = 0;
				break;
            case ConfigurationType.Edges:
				m_strEdgeSourceUnit = "Percentage";
				m_dHysteresisPercentage = 5;
				m_dHysteresisAbsolute = 0;
				m_dRefLevelPercentage = 50;
				m_dRefLevelAbsolute = 1;
				break;
            default:
                break;
        }
    }
    /// <summary>
    /// Writes all six settings as strings, keyed by property name, into the section named by the
    /// first attribute of the last section element in the document.
    /// </summary>
    public override void SetProperties(XmlDocument srXmlDocument)
    {
        //TEST:Enter
        DebugTracer.WriteDebug("OptionsConfig", "SetProperties", "entry ");

        //get Section
        XmlNodeList xmlSectionNodes = srXmlDocument.GetElementsByTagName("section");
        // With no section elements, Item(Count - 1) is Item(-1), which returns null, so the
        // attribute lookup on the next line throws.
        XmlNode lastNode = xmlSectionNodes.Item(xmlSectionNodes.Count - 1);
        String sectionName = lastNode.Attributes.Item(0).Value;

        XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);

        //save each value
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "EdgeSourceUnit", EdgeSourceUnit);
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "HysteresisValuePercentage", HysteresisValuePercentage.ToString()); 
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "HysteresisValueAbsolute", HysteresisValueAbsolute.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "RefLevelAbsolute", RefLevelAbsolute.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "RefLevelPercentage", RefLevelPercentage.ToString());
        // FilterCurrent is keyed by the shared PropFilterCurrent constant while the other keys are
        // literals, so code that reads these values back must use the same key strings.
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, PropFilterCurrent, FilterCurrent.ToString());




        //TEST:Exit
        DebugTracer.WriteDebug("OptionsConfig", "SetProperties", "Exit ");
    }


    /// <summary>
    /// Sets all six fields in one call. The argument order differs from the property order:
    /// percentage reference, percentage hysteresis, absolute reference, absolute hysteresis.
    /// </summary>
    public void Initialize(string edgeSourceUnit, double refLevelPerValue, double hustersisPerValue,
                            double refLevelAbsValue, double hystersisAbsValue, bool filterCurrent)
	{
        m_strEdgeSourceUnit = edgeSourceUnit;
        m_dRefLevelPercentage = refLevelPerValue;
        m_dRefLevelAbsolute = refLevelAbsValue; 
        m_dHysteresisPercentage= hustersisPerValue;
        m_dHysteresisAbsolute = hystersisAbsValue;
        m_boolFilterCurr = filterCurrent;
       
    }
    #endregion

}

/// <summary>
/// Adds reference-high and reference-low values, each as a percentage and a volt value. Only the
/// dV/dt and di/dt types give them non-zero defaults.
/// </summary>
public class OptionConfigWithRefHighAndLow : OptionConfig
{
    public OptionConfigWithRefHighAndLow()
    {
        
    }
    /// <summary>
    /// This constructor chains to the empty base constructor, so defaults are applied here. The
    /// override below already runs the base switch first, so the base defaults are set twice with
    /// the same values before the high/low values are set.
    /// </summary>
    public OptionConfigWithRefHighAndLow(ConfigurationType configuration)
    {
        base.RestoreToDefaults(configuration);
        RestoreToDefaults(configuration);
    }

    #region Configurable Properties
    [UserAttribute("RefHigh", "%")]
    public double RefHighPercentageValue
    {
        get { return m_dRefHighPercentage; }
        set { m_dRefHighPercentage = value; }
    }

    [UserAttribute("RefHigh", "V")]
    public double RefHighAbsoluteValue
    {
        get { return m_dRefHighAbsolute; }
        set { m_dRefHighAbsolute = value; }
    }

    [UserAttribute("RefLow", "%")]
    public double RefLowPercentageValue
    {
        get { return m_dRefLowPercentage; }
        set { m_dRefLowPercentage = value; }
    }

    [UserAttribute("RefLow", "V")]
    public double RefLowAbsoluteValue
    {
        get { return m_dRefLowAbsolute; }
        set { m_dRefLowAbsolute = value; }
    }
    #endregion
    #region Variable
    double m_dRefHighPercentage;
    double m_dRefHighAbsolute;
    double m_dRefLowPercentage;
    double m_dRefLowAbsolute;

    #endregion
    #region Implementation
    /// <summary>
    /// Runs the base defaults, then sets the high/low pairs: DvDtOptions gives 90% / 10 V high and
    /// 10% / 1 V low, and DiDtOptions gives 90% / 5 V high and 10% / 1 V low. Any other type leaves
    /// the four values at zero on a new instance.
    /// </summary>
    protected override void RestoreToDefaults(ConfigurationType configuration)
    {
        base.RestoreToDefaults(configuration);
        switch (configuration) {
            case ConfigurationType.DvDtOptions:
                m_dRefHighPercentage = 90;
                m_dRefHighAbsolute = 10;
                m_dRefLowPercentage = 10;
                m_dRefLowAbsolute = 1;
                break;
            case ConfigurationType.DiDtOptions:
                m_dRefHighPercentage = 90;
                m_dRefHighAbsolute = 5;
                m_dRefLowPercentage = 10;
                m_dRefLowAbsolute = 1;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Does not call the base version but repeats its keys before adding the four high/low keys, so
    /// a key added to the base method must also be added here. The same section precondition
    /// applies.
    /// </summary>
    public override  void SetProperties(XmlDocument srXmlDocument)
    {

        //TEST:Enter
        DebugTracer.WriteDebug("OptionConfigWithRefHighAndLowUserControl", "SetProperties", "entry ");

        //get Section
        XmlNodeList xmlSectionNodes = srXmlDocument.GetElementsByTagName("section");
        XmlNode lastNode = xmlSectionNodes.Item(xmlSectionNodes.Count - 1);
        String sectionName = lastNode.Attributes.Item(0).Value;

        XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);

        //save each value
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "EdgeSourceUnit", EdgeSourceUnit);
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "HysteresisValuePercentage", HysteresisValuePercentage.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "HysteresisValueAbsolute", HysteresisValueAbsolute.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "RefLevelAbsolute", RefLevelAbsolute.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "RefLevelPercentage", RefLevelPercentage.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "RefHighAbsoluteValue", RefHighAbsoluteValue.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "RefHighPercentageValue", RefHighPercentageValue.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "RefLowAbsoluteValue", RefLowAbsoluteValue.ToString());
        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "RefLowPercentageValue", RefLowPercentageValue.ToString());

        SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, PropFilterCurrent, FilterCurrent.ToString());





        //TEST:Exit
        DebugTracer.WriteDebug("OptionConfigWithRefHighAndLowUserControl", "SetProperties", "Exit ");
    }


    /// <summary>
    /// The six-argument call resolves to the base overload. The extra arguments come as high
    /// percentage, low percentage, high absolute, low absolute, which is not the order of the
    /// fields set below.
    /// </summary>
    public void Initialize(string edgeSourceUnit, double refLevelPerValue, double hustersisPerValue,
                            double refLevelAbsValue, double hystersisAbsValue, bool filterCurrent,
                            double refHighPerValue, double refLowPerValue, double refHighAbsValue, double refLowAbsValue)
	{
        // call the base Initilize method to set the data value
        Initialize(edgeSourceUnit, refLevelPerValue, hustersisPerValue, refLevelAbsValue, hystersisAbsValue, filterCurrent);

        //now set the value of Configuration data with the RefHigh and RefLow data value
        m_dRefHighPercentage= refHighPerValue;
        m_dRefHighAbsolute= refHighAbsValue;
        m_dRefLowPercentage = refLowPerValue;
        m_dRefLowAbsolute = refLowAbsValue;
       
    }
    #endregion
}
}
