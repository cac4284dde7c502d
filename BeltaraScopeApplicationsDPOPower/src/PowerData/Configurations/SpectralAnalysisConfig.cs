/*
 * Holds spectral-analysis settings: start, stop and maximum frequency, window type, resolution
 * bandwidth (RBW) and a list of RBW values, plus auto-setup, DC-block, log, filter,
 * reference-source and math-destination options. The defaults set both stop and maximum frequency
 * from the scope bandwidth reported by UtilityClass. ValidateValue rejects an RBW equal to the
 * current one, and setting IsRefSource to true turns AutoSetup off. SetProperties writes most
 * settings plus the RBW list as a count and indexed keys, and LoadProperties reads that list back.
 */
using System;
using Beltara.Scope.Applications.Common;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;


namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
   public class SpectralAnalysisConfig : BaseMeasurementConfiguration
    {

        #region private members

          double m_frequencyStart;
          double m_frequencyStop;
          double m_frequencyMax;
          string m_windowType;
          double m_RBW;
          Boolean m_boolAutoSetup;
          Boolean m_boolDCBlock;
          bool isLog;
          bool filter;
          bool isRefSource;
        /// <summary>
        /// Saved and loaded as RBWValueListCount plus one key per element; it is not marked with
        /// UserAttribute.
        /// </summary>
        double[] m_dRBWValueList;
        string m_strMathDestination;
        string m_strFilterType;
        #endregion
        #region public Properties
        [UserAttribute("IsRefSource", "")]
        public bool IsRefSource
        {
            get { return isRefSource; }
            set { isRefSource = value;
                // Only a true value touches AutoSetup; setting IsRefSource back to false leaves
                // AutoSetup off until it is set again.
                if (isRefSource)
                {
                    AutoSetup = false;
                }
            }
        }
        [UserAttribute("StartFrequency", "Hz")]
        public double FrequencyStart
        {
            get { return m_frequencyStart; }
            set { m_frequencyStart = value; }
        }
        [UserAttribute("StopFrequency", "Hz")]
        public double FrequencyStop
        {
            get { return m_frequencyStop; }
            set { m_frequencyStop = value; }
        }
        [UserAttribute("FrequencyMax", "Hz")]
        public double FrequencyMax
        {
            get { return m_frequencyMax; }
            set { m_frequencyMax = value; }
        }
        [UserAttribute("WindowType", "Hz")]
        public string WindowType
        {
            get { return m_windowType; }
            set { m_windowType = value; }
        }
        [UserAttribute("RBW", "Hz")]
        public double RBW
        {
            get { return m_RBW; }
            set { m_RBW = value; }
        }
        [UserAttribute("AutoSetup", "")]
        public Boolean AutoSetup
        {
            get { return m_boolAutoSetup; }
            set { m_boolAutoSetup = value; }
        }
        [UserAttribute("DCBlock", "")]
        public Boolean DCBlock
        {
            get { return m_boolDCBlock; }
            set { m_boolDCBlock = value; }
        }
        [UserAttribute("IsLog", "")]
        public bool IsLog
        {
            get { return isLog; }
            set { isLog = value; }
        }

        public double[] RBWValueList
        {
            get { return m_dRBWValueList; }
            set { m_dRBWValueList = value; }
        }
        [UserAttribute("SpectralFilter", "")]
        public bool SpectralFilter
        {
            get { return filter; }
            set { filter = value; }
        }
        [UserAttribute("SpectralFilterType", "")]
        public string SpectralFilterType
        {
            get { return m_strFilterType; }
            set { m_strFilterType = value; }
        }
        [UserAttribute("MathDestination", "")]
        public string MathDestination
        {
            get { return m_strMathDestination; }
            set { m_strMathDestination = value; }
        }
        #endregion
        #region Constructor
        public SpectralAnalysisConfig()
        {
            RestoreToDefault();
        }
        #endregion

        private void RestoreToDefault()
        {
            m_frequencyStart = 50;
            // FindScopeBandwidth is called once for each field; both start equal to the bandwidth
            // it reports at construction time.
            m_frequencyStop = UtilityClass.FindScopeBandwidth();
            m_frequencyMax = UtilityClass.FindScopeBandwidth();
            m_windowType = "Rectangular";
            // RBW starts at 0 and the list holds one element of 0, so a save right after
            // construction writes RBWValueListCount 1 and RBWValueList0 0.
            m_RBW = 0;
            m_boolAutoSetup = true;
            this.isLog = true;
            this.filter = false;
            m_strMathDestination = SourceName.Math4.ToString();
            m_strFilterType = "POEFilter";
            m_boolDCBlock = false;
            m_dRBWValueList = new double[1];     
        }


        /// <summary>
        /// Validation for RBW setting.
        /// </summary>
        protected override bool ValidateValue(string propertyName, object value)
        {
            //For RBW the current value is compared with the new RBW given by user.
            if (propertyName == "RBW")
            {
                // GetProperty supplies the current RBW, and both casts unbox to double, so a value
                // boxed as another type such as int throws InvalidCastException. Example: with
                // current RBW 100, a new value of 100.0 returns false and 200.0 returns true.
                double dblRBW = (Double)GetProperty(propertyName);
                double dblNewRBW = (Double)value;
                if (dblRBW == dblNewRBW)
                {
                    return false;
                }
            }

            // Every property other than RBW is accepted without checking.
            return true;
        }

        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("SpectralAnalysisConfig", "SetProperties", "entry ");

            XmlNodeList nodeList = srXmlDocument.GetElementsByTagName("section");
            // The target section is named by the first attribute of the last section element, so
            // such an element must exist before the call.
            XmlNode node = nodeList.Item(nodeList.Count - 1);
            string name = node.Attributes.Item(0).Value;
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, name);

            // FrequencyMax, IsLog and IsRefSource are not among the keys written here, and doubles
            // are converted with the current culture.
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "FrequencyStart", Convert.ToString(FrequencyStart));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "FrequencyStop", Convert.ToString(FrequencyStop));            
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "WindowType", WindowType);           
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "RBW", Convert.ToString(RBW));           
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "AutoSetup", Convert.ToString(AutoSetup));            
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "DCBlock", Convert.ToString(DCBlock));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "SpectralFilter", Convert.ToString(SpectralFilter));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "SpectralFilterType", SpectralFilterType.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "MathDestination", MathDestination.ToString());
            // The count is written before the elements so a reader knows how many indexed keys to
            // fetch; RBWValueList must not be null here.
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "RBWValueListCount", Convert.ToString(RBWValueList.Length));

            int index = 0;
            foreach (double data in RBWValueList)
            {
                Double arrayData = (Double)data;
                // index++ is postfix, so keys run RBWValueList0, RBWValueList1 and so on; a list
                // [10, 100] writes RBWValueListCount 2, RBWValueList0 10 and RBWValueList1 100.
                SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "RBWValueList" + index++, Convert.ToString(arrayData));
            }
            DebugTracer.WriteDebug("SpectralAnalysisConfig", "SetProperties", "Exit ");
           
        }

        public override void LoadProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("SpectralAnalysisConfig", "LoadProperties", "entry ");
            // Reads from the fixed section name "CurrentMeasuremnt" rather than from the last
            // section element used when saving; the list is found only in a section of exactly
            // that name.
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, "CurrentMeasuremnt");

            String count = SaveRecallXmlUtility.GetValue(xmlElement, "RBWValueListCount");
            // Convert.ToInt32 returns 0 for a null string, so a missing count key yields an empty
            // array; a non-numeric count throws FormatException.
            int arrayLength = Convert.ToInt32(count);
            double[] dblArray = new double[arrayLength];
            for (int i1 = 0; i1 < arrayLength; i1++)
            {
                String data = SaveRecallXmlUtility.GetValue(xmlElement, "RBWValueList" + i1);
                dblArray[i1] = Convert.ToDouble(data);
            }
            // This override restores only the RBW list and passes it through SetProperty instead
            // of assigning the field.
            SetProperty("RBWValueList", dblArray);
            DebugTracer.WriteDebug("SpectralAnalysisConfig", "LoadProperties", "exit ");
        }
        
    }
}
