/*
 * Holds the settings for applying an impedance table: an on/off flag, a table name such as "Table
 * 1", a harmonic count and a DataTable of per-harmonic ratios. UpdateDataTable turns the name into
 * an index, asks CHImpedanceTableSaveRecall to recall that table, and CreatDataTable converts the
 * returned array into rows. The constructor creates the save/recall helper first because
 * RestoreToDefault loads the default table through it straight away. SetProperties saves only the
 * flag and the table name. LoadProperties rebuilds the rows from the table name the object
 * currently holds.
 */
using System;
using System.Linq;
using System.Text;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using System.Data;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common.Utils;
using System.IO;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    /// <summary>
    /// Configuration for I-Probe Impedance.
    /// </summary>
    public class IProbeImpedanceConfig : BaseMeasurementConfiguration
    {
        /// <summary>
        /// ctor
        /// </summary>
        public IProbeImpedanceConfig()
        {
            // This must come before RestoreToDefault, which calls UpdateDataTable and so uses
            // tableSaveRecall. In the other order the call would find the field still null.
            tableSaveRecall = new CHImpedanceTableSaveRecall();
            RestoreToDefault();
        }

        /// <summary>
        /// Restore default configurations
        /// </summary>
        private void RestoreToDefault()
        {
            DebugTracer.WriteDebug("IProbeImpedanceConfig", "RestoreToDefault",
                "settiing up the default values");
            m_boolUseImpedance = false;
            m_strTable = "Table 1";
            DataTable table = UpdateDataTable(m_strTable);
            m_impedanceTable = table;
        }

        private bool m_boolUseImpedance;
        public bool UseImpedance
        {
            get
            {
                return m_boolUseImpedance;
            }
            set
            {
                m_boolUseImpedance = value;
            }
        }

        private string m_strTable;
        /// <summary>
        /// Getter/Setter of ChImpedance table.
        /// </summary>
        [UserAttribute("Impedance Table Used", "")]
        public string ImpedanceTable
        {
            get { return m_strTable; }
            set { m_strTable = value; }
        }

        private DataTable m_impedanceTable;
        public DataTable ImpedanceTableValues
        {
            get { return m_impedanceTable; }
            set { m_impedanceTable = value; }
        }

        /// <summary>
        /// CreatDataTable builds one row per harmonic, from 1 up to this value. The recalled array
        /// must hold at least this many entries, or ratio[i - 1] goes out of range.
        /// </summary>
        private int m_harmonicOrder = 40;
        [UserAttribute("HarmonicOrder", "")]
        public int HarmonicOrder
        {
            get { return m_harmonicOrder; }
            set { m_harmonicOrder = value; }
        }

        private CHImpedanceTableSaveRecall tableSaveRecall;


        /// <summary>
        /// Overrided SetProperties to set data to Configuration File
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("IProbeImedanceConfig", "SetProperties", "entry ");
            XmlNodeList listOfSection = srXmlDocument.GetElementsByTagName("section");
            XmlNode LastNode = listOfSection[listOfSection.Count - 1];
            string strSection = LastNode.Attributes[0].Value;
            XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, strSection);
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "UseImpedance",
                Convert.ToString(this.UseImpedance));
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "ImpedanceTable",
                Convert.ToString(this.ImpedanceTable));
            DebugTracer.WriteDebug("IProbeImedanceConfig", "SetProperties", "Exit ");
        }


        /// <summary>
        /// The value is 1 / ln 10, so multiplying a natural log by it gives the base-10 log used
        /// for the dB column. As a field initializer it is already set when the constructor calls
        /// RestoreToDefault.
        /// </summary>
        private double LN_2_LOG = 1d / Math.Log(10);
        public override void LoadProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("IProbeImedanceConfig", "LoadProperties", "entry ");

            // This reads from a fixed section name, not from the last section element as
            // SetProperties does.
            XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, "CurrentMeasuremnt");
            string strTable = SaveRecallXmlUtility.GetValue(ContainingElement, "ImpedanceTable");
            DataTable dt = UpdateDataTable(this.m_strTable);
            m_impedanceTable = dt;
            DebugTracer.WriteDebug("IProbeImedanceConfig", "LoadProperties", "exit ");

        }

        public DataTable UpdateDataTable(string table)
        {
            // Everything after the first six characters is taken, so "Table 1" gives "1" and
            // "Table 10" gives "10". A name shorter than six characters makes Substring throw
            // before the try block.
            string strTableIndex = table.Substring(6);//Get the numberic character of Table Name, from "Table 1" to "1"
            int tableIndex = 0;
            try
            {
                tableIndex = Convert.ToInt32(strTableIndex);
                // Only indexes 1 to 10 are accepted, but a failure is only logged and the method
                // carries on. A parse failure leaves tableIndex at 0, while an out-of-range number
                // such as 11 stays in tableIndex.
                if (tableIndex < 1 || tableIndex > 10)
                {

                    throw (new Exception());
                }
            }
            catch (Exception e)
            {
                DebugTracer.WriteError("InductanceTableEditorOCW", "EditInductanceTableEditorOCW", table + " is not currect");
                e.GetBaseException();

            }
            // The file name is built from the text suffix, not from the parsed index; for example,
            // "Table 3" gives ImpedanceTable3.imp in this folder.
            StringBuilder sb = new StringBuilder("C:\\\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\CurrentHarmonics\\");
            sb.Append("ImpedanceTable").Append(strTableIndex).Append(".imp");

            string strFile = sb.ToString();
            // An existing file for this table is deleted first. A failed delete is logged and the
            // method still goes on to the recall.
            if (File.Exists(new FileInfo(strFile).FullName))
            {
                try
                {
                    File.Delete(new FileInfo(strFile).FullName);
                }
                catch (Exception e)
                {
                    DebugTracer.WriteDebug(this.GetType().ToString(), "UpdateDataTable: ", e.Message);
                }
            }
            // The recall is keyed by the parsed index, and its DataArray becomes the returned
            // rows.
            tableSaveRecall.recallDataFromFile(tableIndex);

            return CreatDataTable(tableSaveRecall.DataArray);
        }

        private DataTable CreatDataTable(double[] ratio)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Harmonic", typeof(int));
            table.Columns.Add("Ratio", typeof(double));
            table.Columns.Add("dB", typeof(double));

            // Row i uses ratio[i - 1]. Its dB value is 20·log10(ratio), clamped at 0 and rounded
            // to four places: a ratio of 2 gives 6.0206, and any ratio from 0 up to 1 gives 0.
            for (int i = 1; i <= HarmonicOrder; i++)
            {
                int harmonic = i;
                double m_ratioArray = ratio[i - 1];
                double dB = Math.Max(0, 20 * Math.Log(m_ratioArray) * LN_2_LOG);
                dB = Math.Round(dB, 4);
                table.Rows.Add(new object[] { harmonic, m_ratioArray, dB });
            }
            return table;
        }

    }
}
