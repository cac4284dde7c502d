/*
 * Holds the settings for a harmonic current limits check (class, table, input power, power factor,
 * fundamental current, filter flag, highest harmonic) and derives from them a DataTable of
 * per-harmonic limits. Each table build copies class, input power and power factor into a shared
 * limits-data object and asks a standard limits provider for one value per harmonic up to the
 * order. It then turns each value into a row with amperes and a dB value. The table is rebuilt on
 * construction, when HarmonicOrder is set, and in LoadProperties; setting the other properties
 * alone does not rebuild it.
 */
using System;
using System.Linq;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.Data;


namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class HarmonicsTableConfig : BaseMeasurementConfiguration
    {
        // Conversion of the Ln to log. 
        private double LN_2_LOG = 1 / Math.Log(10);
        /// <summary>
        /// Field initializers run before the constructor body, so the default build in
        /// RestoreToDefault already uses 40 harmonics.
        /// </summary>
        private int m_harmonicOrder = 40;

        /// <summary>
        /// A single limits-data object is reused and overwritten by every table build, so its
        /// fields reflect the inputs of the latest build.
        /// </summary>
        private CHLimitsFileData CHLimitsFileDataobj = new CHLimitsFileData();

        public HarmonicsTableConfig()
        {
            RestoreToDefault();
        }
        
        #region Configurable Properties
        [UserAttribute("Class", "")]
        public string Class
        {
            get { return m_strClass; }
            set { m_strClass = value; }
        }

        [UserAttribute("HarmonicTable", "")]
        public string HarmonicTable
        {
            get { return m_strTable; }
            set { m_strTable = value; }
        }

        [UserAttribute("InputPower", "W")]
        public double InputPower
        {
            get { return m_dInputPower; }
            set { m_dInputPower = value; }
        }

        [UserAttribute("PowerFactor", "")]
        public double PowerFactor
        {
            get { return m_dPowerFactor; }
            set { m_dPowerFactor = value; }
        }

        [UserAttribute("FundamentalCurrent", "Amp")]
        public double FundamentalCurrent
        {
            get { return m_dFundamentalCurrent; }
            set { m_dFundamentalCurrent = value; }
        }

        public DataTable LimitsDataTable
        {
            get { return m_dtLimitsDataTable; }
            set { m_dtLimitsDataTable = value; }
        }

        [UserAttribute("Filter", "")]
        public bool Filter
        {
            get { return m_boolFilter; }
            set
            {
                m_boolFilter = value;
            }
        }

        public string StanderdSelected
        {
            get { return m_strStandersSelected; }
            set { m_strStandersSelected = value; }
        }

        [UserAttribute("HarmonicOrder", "")] 
        public int HarmonicOrder
        {
            get { return m_harmonicOrder; }
            // Setting the order rebuilds the table at once from the current class, input power and
            // power factor. To get a table that matches all of them, set those properties first
            // and HarmonicOrder last.
            set 
            { 
                m_harmonicOrder = value;

                RestoreTables();
            }
        }

        #endregion
        #region Private Variables
        private string m_strClass;
        private string m_strTable;
        private double m_dInputPower;
        private double m_dPowerFactor;
        private double m_dFundamentalCurrent;
        private DataTable m_dtLimitsDataTable;
        private bool m_boolFilter;

        private string m_strStandersSelected;


        #endregion
        #region Implementation
        private void RestoreToDefault()
        {
            DebugTracer.WriteDebug("HarmonicsTableConfig", "RestoreToDefault", "setting the default value for the data of the harmonic table value");

            m_strClass = "Class A";
            m_strTable = "Table 1";
            m_dInputPower = 100;
            m_dPowerFactor = 1;
            m_dFundamentalCurrent = 15;
            m_boolFilter = true;
            m_strStandersSelected = "61000-3-2";

            // Writes shared state on the SupportingClass singleton, so constructing any instance
            // changes CHLimitsTableState for every reader. RestoreTables and LoadProperties do not
            // set it.
            SupportingClass.Instance.CHLimitsTableState = "Standard";
            CHLimitsFileDataobj.InputPower = m_dInputPower;
            CHLimitsFileDataobj.PowerFactor = m_dPowerFactor;
            CHLimitsFileDataobj.Class = m_strClass;
            CHStandardLimitsProvider CHStandardLimitsProviderObj = new CHStandardLimitsProvider(HarmonicOrder);
            double[] limitsTable = CHStandardLimitsProviderObj.GenerateLimitTable(CHLimitsFileDataobj);
            m_dtLimitsDataTable = CreateLimitsDataTable(limitsTable);
        }


        /// <summary>
        /// Copies the current Class, InputPower and PowerFactor into the limits data before the
        /// table is built.
        /// </summary>
        private void RestoreTables()
        {
            CHLimitsFileDataobj.InputPower = m_dInputPower;
            CHLimitsFileDataobj.PowerFactor = m_dPowerFactor;
            CHLimitsFileDataobj.Class = m_strClass;
            CHStandardLimitsProvider CHStandardLimitsProviderObj = new CHStandardLimitsProvider(HarmonicOrder);
            double[] limitsTable = CHStandardLimitsProviderObj.GenerateLimitTable(CHLimitsFileDataobj);
            m_dtLimitsDataTable = CreateLimitsDataTable(limitsTable);
        }

         /// <summary>
         /// @object created the data table that for the limit
         /// </summary>
         /// <param name="limitsTable"></param>
         /// <returns></returns>
        private DataTable CreateLimitsDataTable(double[] limitsTable)
        {
            //creare the data table that will be used for the binding of the table with the datagrid
             DataTable dt = new DataTable();

            //create the column for the binding of the datatable
            dt.Columns.Add("Harmonic", typeof(int));
            // Column order matters: rows are added positionally as harmonic, ampere, dB.
            dt.Columns.Add("Ampere", typeof(double));
            dt.Columns.Add("dBuA", typeof(double));

            // Reads limitsTable[harmonic - 1] for harmonics 1 through HarmonicOrder, so the
            // provider's array must hold at least HarmonicOrder entries or this loop throws
            // IndexOutOfRangeException.
            for (int harmonic = 1; harmonic <=  HarmonicOrder; harmonic++)
            {
                int harmonicIndex = harmonic;
                double ampere = limitsTable[harmonic - 1];
                double dbuA;

                // Class C values get no logarithm: the dB column holds amperes times 100, so 0.3
                // becomes 30 after rounding.
                if (m_strClass == "Class C")
                {
                    dbuA = ampere * 100;   
                }
                else
                {   //if the class is Class A, D, B the calculate the dBuA
                    // Math.Log is the natural log and LN_2_LOG is 1/ln 10, so this is 20·log10(A)
                    // + 120, the current in dB relative to one microamp. For example, 1 A gives
                    // 120 and 0.001 A gives 60. Currents at or below 1 µA, including 0 (where
                    // Math.Log gives negative infinity), come out at or below 0 and are clamped to
                    // 0 next.
                    dbuA = 20 * Math.Log(ampere) * LN_2_LOG + 120;
                    
                    //the dBua is always in positive for this harmonic table
                    dbuA = Math.Max(0, dbuA);
                }

                //Round the value to the sencond position after the decimal point
                dbuA = Math.Round(dbuA, 2);

                //now add the row in the data table. 
                dt.Rows.Add( new object[] { harmonicIndex, ampere, dbuA});
            }

            //return the data table
            return dt;
        }



        /// <summary>
        /// Saves the six scalar settings as strings. HarmonicOrder, StanderdSelected and the limits
        /// table are not written, so after a recall the table is rebuilt from whatever order is
        /// current.
        /// </summary>
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("HarmonicsTableConfig", "SetProperties", "entry ");

            //get Section
            XmlNodeList xmlSectionNodes = srXmlDocument.GetElementsByTagName("section");
            // Same precondition as the other configurations: with no section element, Item(-1) is
            // null and the next line throws.
            XmlNode lastNode = xmlSectionNodes.Item(xmlSectionNodes.Count - 1);
            String sectionName = lastNode.Attributes.Item(0).Value;

            XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);

            //save each value
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Class", Convert.ToString(Class));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "HarmonicTable", Convert.ToString(HarmonicTable));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "InputPower", Convert.ToString(InputPower));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "PowerFactor", Convert.ToString(PowerFactor));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "FundamentalCurrent", Convert.ToString(FundamentalCurrent));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Filter", Convert.ToString(Filter));

            DebugTracer.WriteDebug("HarmonicsTableConfig", "SetProperties", "Exit ");
        }

        /// <summary>
        /// Builds the table from the current field values, not from values in the XML, so those
        /// fields must already hold the recalled settings. The result is handed to the base
        /// SetProperty under the name LimitsDataTable instead of being assigned to the field.
        /// </summary>
        public override void LoadProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("HarmonicsTableConfig", "LoadProperties", "entry ");
            XmlElement currentSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "CurrentMeasuremnt");
            
            //now generate the limit table for the harmonics with the provired details
            CHLimitsFileDataobj.InputPower = m_dInputPower;
            CHLimitsFileDataobj.PowerFactor = m_dPowerFactor;
            CHLimitsFileDataobj.Class = m_strClass;
            CHStandardLimitsProvider CHStandardLimitsProviderObj = new CHStandardLimitsProvider(HarmonicOrder);
            double[] limitsTable = CHStandardLimitsProviderObj.GenerateLimitTable(CHLimitsFileDataobj);

            //Now add the limits derta to the Data grid ( so this will be reflected in the UI)
            DataTable harmonicsData = CreateLimitsDataTable(limitsTable);
            SetProperty("LimitsDataTable", harmonicsData);
             
            DebugTracer.WriteDebug("HarmonicsTableConfig", "LoadProperties", "exit ");
        }
        #endregion
    }
}
