/*
 * Holds the source selections for a magnetic property measurement: the edge source channel, a
 * frequency/duty mode, a list of selectable sources and data for extra windings.
 * AddMoreWindingsInfo builds a .wfm path under the common application data folder from
 * MoreWindingsSource and a running counter. It records that path together with the current
 * NumOfTurns in MoreWindingsInfo, so both should be set before each call. SetProperties saves only
 * the edge source and the frequency/duty mode.
 */
using System;
using System.Collections.Generic;

using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.IO;

using System.Xml;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
#region public MagProperty

    public class MagneticPropertySourceConfig : BaseMeasurementConfiguration
    {
        
        public MagneticPropertySourceConfig()
        {
            RestoreToDefault();
        }

        int multProp;
        public int MultProp
        {
            get
            {
                return multProp = 1;
            }
            set
            {
                multProp = value;
            }
        }

        /// <summary>
        /// This defaults to the DPOPWRConstants.PhyCharSourceForMore array itself. Assigning the
        /// reference does not copy the array.
        /// </summary>
        private string[] m_Sources;
        public string[] MagPropSources
        {
            get { return m_Sources; }
            set { m_Sources = value; }
        }

        private string m_strSource;
        [UserAttribute("EdgeSource", "")]
        public string PhyCharSource
        {
            get
            {
                return m_strSource;
            }
            set
            {
                m_strSource = value;
            }
        }

        private string m_strFreqAndDuty;
        [UserAttribute("FreqAndDuty", "")]
        public string FreqAndDuty
        {
            get
            {
                return m_strFreqAndDuty;
            }
            set
            {
                m_strFreqAndDuty = value;
            }
        }



        string yesNo;
        [UserAttribute("YesNo", "")]
        public string YesNo
        {
            get { return yesNo; }
            set { yesNo = value; }
        }

        /// <summary>
        /// AddMoreWindingsInfo records this count against each new path; it defaults to 1.
        /// </summary>
        int numOfTurns = 1;

        [UserAttribute("NumOfTurns", "")]
        public int NumOfTurns
        {
            get
            {
                return numOfTurns;
            }
            set { numOfTurns = value; }
        }

        string moreWindingsSource = "Ch4";
        [UserAttribute("MoreWindingsSource", "")]
        public string MoreWindingsSource
        {
            get { return moreWindingsSource;}
            set { moreWindingsSource = value; }
        }

        /// <summary>
        /// Keys are full .wfm paths. Each value is the turns count at the time that path was added.
        /// </summary>
        IDictionary<string, int> moreWindingsInfo = new Dictionary<string, int>();
        [UserAttribute("MoreWindingsInfo", "")]
        public IDictionary<string, int> MoreWindingsInfo
        {
            get { return moreWindingsInfo; }
            set { moreWindingsInfo = value; }
        }

        public void AddMoreWindingsInfo()
        {
            // The folder is created if it is absent, so the paths recorded below point into a
            // folder that exists.
            string diretory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Zalrotor", "BeltaraApplications", "Advanced Power Analysis", "MagneticProperty");
            if (!Directory.Exists(diretory))
                Directory.CreateDirectory(diretory);

            // The name joins the source and the counter before the counter is incremented. With
            // the default "Ch4", the first call gives "Ch40.wfm" and the second "Ch41.wfm". The
            // counter is shared across sources, so switching to "Ch3" next gives "Ch32.wfm".
            string wFMFileName = moreWindingsSource.ToString() + count.ToString()+ ".wfm";
            count++;
            wFMFileName = Path.Combine(diretory, wFMFileName);

            // The check avoids the exception Dictionary.Add throws on a duplicate key, for example
            // when MoreWindingsInfo was replaced with a dictionary that already holds this path.
            if (!moreWindingsInfo.ContainsKey(wFMFileName))
            {
                moreWindingsInfo.Add(wFMFileName, numOfTurns);
            }
        }

        /// <summary>
        /// The counter belongs to each instance and is never reset, not even by RestoreToDefault.
        /// </summary>
        int count = 0;

        bool shouldBeExec = true;

        public bool ShouldBeExec
        {
            get { return shouldBeExec; }
            set { shouldBeExec = value; }
        }

        private void RestoreToDefault()
        {
            // Only these three fields are set here. YesNo, NumOfTurns, MoreWindingsSource, the
            // windings dictionary and the counter keep their field initializers.
            m_strSource = "Ch1";
            m_strFreqAndDuty = "Fixed";
            m_Sources = DPOPWRConstants.PhyCharSourceForMore;
        }


       
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("MagneticPropertySourcesConfig", "SetProperties", "entry ");
            XmlNodeList listOfSection = srXmlDocument.GetElementsByTagName("section");
            XmlNode LastNode = listOfSection[listOfSection.Count - 1];
            string strSection = LastNode.Attributes[0].Value;
            XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, strSection);

            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "PhyCharSource", PhyCharSource);

            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "FreqAndDuty", FreqAndDuty);


            DebugTracer.WriteDebug("MagneticPropertySourcesConfig", "SetProperties", "exit ");
        }

    
    

    }
    #endregion
}
