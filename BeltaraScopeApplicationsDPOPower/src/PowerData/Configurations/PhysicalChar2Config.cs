/*
 * Holds the winding settings: single or multiple windings, the primary turns, the magnetising
 * current source, and the source and turns of a second and a third winding. The NoOfWinding setter
 * sets MultiNoOfWinding to "Two" whenever "Single" is chosen. RestoreToDefault sets the fields
 * directly, bypassing that setter, and also fills the selectable source list from
 * DPOPWRConstants.PhyCharSource. SetProperties writes eight values in property order to the
 * section named by the last "section" element in the document.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
        public class PhysicalChar2Config : BaseMeasurementConfiguration
        {
            private string m_strNoOfWinding;
            [UserAttribute("NoOfWinding", "")]
            public string NoOfWinding
            {
                get { return m_strNoOfWinding; }
                set { m_strNoOfWinding = value;
                // The comparison ignores case, so "single" or "SINGLE" also reset MultiNoOfWinding
                // to "Two". Any other value leaves MultiNoOfWinding unchanged.
                if (string.Compare(m_strNoOfWinding, "Single", true) == 0)
                    {
                        MultiNoOfWinding = "Two";
                    }
                }
            }

            /// <summary>
            /// Turns are stored as a double, so fractional values are accepted and are saved in the
            /// current culture's number format.
            /// </summary>
            private double m_dNoOfTurns;

            [UserAttribute("NoOfTurns", "")]
            public double NoOfTurns
            {
                get { return m_dNoOfTurns; }
                set { m_dNoOfTurns = value; }
            }


            private string m_strMultiNoOfWinding;
            [UserAttribute("MultiNoOfWinding", "")]
            public string MultiNoOfWinding
            {
                get { return m_strMultiNoOfWinding; }
                set { m_strMultiNoOfWinding = value; }
            }

            private string m_strMagnetisingCurrent;
            /// <summary>
            /// The attribute name "MagnetisingCurrentSource" differs from the key
            /// "MagnetisingCurrent" that SetProperties uses for this value.
            /// </summary>
            [UserAttribute("MagnetisingCurrentSource", "")]
            public string MagnetisingCurrent
            {
                get { return m_strMagnetisingCurrent; }
                set { m_strMagnetisingCurrent = value; }
            }

            private string m_strWinding2Source;
            [UserAttribute("Winding2Source", "")]
            public string Winding2Source
            {
                get { return m_strWinding2Source; }
                set { m_strWinding2Source = value; }
            }
            private string m_strWinding3Source;
            [UserAttribute("Winding3Source", "")]
            public string Winding3Source
            {
                get { return m_strWinding3Source; }
                set { m_strWinding3Source = value; }
            }

            private double m_dNoOfTurnWinding2;
            [UserAttribute("NoOfTurnsWinding2", "")]
            public double NoOfTurnsWinding2
            {
                get { return m_dNoOfTurnWinding2; }
                set { m_dNoOfTurnWinding2 = value; }
            }
            private double m_dNoOfTurnWinding3;
            [UserAttribute("NoOfTurnsWinding3", "")]
            public double NoOfTurnsWinding3
            {
                get { return m_dNoOfTurnWinding3; }
                set { m_dNoOfTurnWinding3 = value; }
            }

            private double m_dNoOfTurnsMultiWind;

            /// <summary>
            /// This defaults to the DPOPWRConstants.PhyCharSource array itself. Assigning the
            /// reference does not copy the array, so a change to an element is seen through both.
            /// </summary>
            private string[] m_Sources;
            public string[] MagPropSources
            {
                get { return m_Sources; }
                set { m_Sources = value; }
            }

            public PhysicalChar2Config()
            {
                RestoreToDefault();
            }

            /// <summary>
            /// Restore to default values
            /// 
            /// </summary>
            private void RestoreToDefault()
            {
                m_strNoOfWinding = "Single";
                m_dNoOfTurns = 1;
                m_strMultiNoOfWinding = "Two";
                m_strMagnetisingCurrent = "Math1"; // User should select valid current system.
                m_strWinding2Source = "Ch3";
                // The defaults pair the "Two" winding choice with winding 2 on "Ch3" and winding 3
                // set to "Unused", each with one turn.
                m_strWinding3Source = "Unused";
                m_dNoOfTurnWinding2 = 1;
                m_dNoOfTurnWinding3 = 1;

                m_dNoOfTurnsMultiWind = 1;
                m_Sources = DPOPWRConstants.PhyCharSource;
            }
            /// <summary>
            /// Set the all the properties for save session
            /// </summary>
            /// <param name="srXmlDocument">Reference to the xml document for saving the data </param>
            public override void SetProperties(XmlDocument srXmlDocument)
            {

                DebugTracer.WriteDebug("PhysicalChar2Config", "SetProperties", "entry ");
                XmlNodeList listOfSection = srXmlDocument.GetElementsByTagName("section");
                XmlNode LastNode = listOfSection[listOfSection.Count - 1];
                string strSection = LastNode.Attributes[0].Value;
                XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, strSection);

                // Setting NoOfWinding to "Single" through its setter resets MultiNoOfWinding. Code
                // that restores these values through the properties should therefore set
                // NoOfWinding before MultiNoOfWinding, the order used here.
                SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "NoOfWinding", this.NoOfWinding);

                SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "NoOfTurns", Convert.ToString(this.NoOfTurns));
                SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "MultiNoOfWinding", this.MultiNoOfWinding);
                SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "MagnetisingCurrent", this.MagnetisingCurrent);
                SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "Winding2Source", this.Winding2Source);
                SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "Winding3Source", this.Winding3Source);
                SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "NoOfTurnsWinding2", Convert.ToString(this.NoOfTurnsWinding2));
                SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "NoOfTurnsWinding3", Convert.ToString(this.NoOfTurnsWinding3));
                DebugTracer.WriteDebug("PhysicalChar2Config", "SetProperties", "Exit ");
            }

        }
    }
