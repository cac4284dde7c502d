/*
 * Holds a static deskew setup: a from channel and a to channel, each paired with an index into a
 * detected probe list and a delay string, plus a deskew result string. The constructor and
 * RestoreToCurrentValues detect probes through ScopeUtilities. They then map each source through
 * GetSourceIndex, GetProbeIndex and GetProbeValue to fill its index and delay. SetFromAndToProbes
 * and ValidateAndSetProbes reconcile the selection with a per-channel ProbeInfo list, moving a
 * side to another channel that has a probe and avoiding the other side's channel when picking a
 * replacement. RestoreToProbe re-detects probes and relocates one side by probe name.
 * SetProperties and LoadProperties persist public properties in a "DeskewStaticConfig" XML
 * section.
 */
using System;
using System.Collections.Generic;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Reflection;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class DeskewStaticConfig : BaseMeasurementConfiguration
    {
        /// <summary>
        /// These are the channel names IsOkayToSetThisSource accepts; the match uses string.Equals,
        /// so it is case-sensitive and "ch1" is rejected.
        /// </summary>
        string[] Inputs = new string[] { "Ch1", "Ch2", "Ch3", "Ch4" };

        private string m_strFromSource; // "Ch1",...
        private string m_strToSource; // "Ch2",..

        /// <summary>
        /// Positions in m_strArrProbeList; the same position in delaysList holds that probe's
        /// delay, which is how GetProbeValue turns an index into a value.
        /// </summary>
        private int m_iFromProbeIndex;
        private int m_iToProbeIndex;

        /// <summary>
        /// Parallel arrays filled by probe detection: entry i of the skew list is the delay of the
        /// probe named at entry i, so both are replaced together, as RestoreToDefalut and
        /// RestoreToProbe do.
        /// </summary>
        private string[] m_strArrProbeList;
        private double[] delaysList;

        private string m_strFromProbeValue;
        private string m_strToProbeValue;
        /// <summary>
        /// Stays "Not Available" until a non-null value is set, because the setter ignores null.
        /// </summary>
        private string m_strDeskewValue = "Not Available";

        [UserAttribute("FromSource", "")]
        public string FromSource
        {
            get { return m_strFromSource; }
            set
            {
                m_strFromSource = value;
                DebugTracer.WriteDebug(GetType().Name, "Set FromSource", "Set value is " + m_strFromSource);
            }
        }
        [UserAttribute("ToSource", "")]
        public string ToSource
        {
            get { return m_strToSource; }
            set
            {
                m_strToSource = value;
                DebugTracer.WriteDebug(GetType().Name, "Set ToSource", "Set value is " + m_strToSource);
            }
        }

        private bool IsOkayToSetThisSource(string value)
        {
            foreach (string s in Inputs)
            {
                if (s.Equals(value))
                    return true;
            }
            return false;
        }

        public int FromProbeIndex
        {
            get { return m_iFromProbeIndex; }
            set
            {
                m_iFromProbeIndex = value;
                DebugTracer.WriteDebug(GetType().Name, "Set FromProbeIndex", "Set value is " + m_iFromProbeIndex.ToString());
            }
        }
        public int ToProbeIndex
        {
            get { return m_iToProbeIndex; }
            set
            {
                m_iToProbeIndex = value;
                DebugTracer.WriteDebug(GetType().Name, "Set ToProbeIndex", "Set value is " + m_iToProbeIndex.ToString());
            }
        }

        [UserAttribute("FromProbeValue", "")]
        public string FromProbeValue
        {
            get { return m_strFromProbeValue; }
            set
            {
                // A null assignment is dropped and the previous string kept, so once a non-null
                // value is set the property never returns null.
                if (value != null)
                    m_strFromProbeValue = value;
            }
        }
        [UserAttribute("ToProbeValue", "")]
        public string ToProbeValue
        {
            get { return m_strToProbeValue; }
            set
            {
                if (value != null)
                    m_strToProbeValue = value;
            }
        }

        [UserAttribute("DeskewValue", "")]
        public string DeskewValue
        {
            get { return m_strDeskewValue; }
            set
            {
                if (value != null)
                    m_strDeskewValue = value;
            }
        }

        public string[] ProbeList
        {
            get { return m_strArrProbeList; }
            set
            {
                m_strArrProbeList = value;
            }
        }

        public double[] ProbeSkewList
        {
            get { return delaysList; }
            set
            {
                delaysList = value;
            }
        }

        /// <summary>
        /// Returns true only when value is a position in ProbeList holding a non-null, non-empty
        /// name; a negative index, an out-of-range index or a null list gives false. Example:
        /// {"Other", "", "P"} accepts 0 and 2 but not 1.
        /// </summary>
        private bool IsOkayToSetThisProbe(int value)
        {
            if (ProbeList != null)
            {
                for (int i = 0; i < ProbeList.Length; i++)
                {
                    string s = ProbeList[i];
                    if (s != null && s != String.Empty && i == value)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public DeskewStaticConfig()
        {
            RestoreToDefalut();
        }

        private void RestoreToDefalut()
        {
            DebugTracer.WriteDebug(GetType().ToString(), "RestoreToDefalut", "Enter");

            m_strFromSource = "Ch1";
            m_strToSource = "Ch2";

            m_iFromProbeIndex = 0;
            m_iToProbeIndex = 0;

            // Detection replaces both arrays, so earlier indices may no longer point at the same
            // probes; that is why the indices are recomputed below.
            ScopeUtilities utilScope = new ScopeUtilities("ProbeList");

            utilScope.DetectProbeTypesThroughISDB(out m_strArrProbeList, out delaysList);

            // Slot 0 is overwritten to mean a generic probe with zero delay; GetProbeIndex checks
            // for this "Other" entry. Both detected arrays need at least one element here.
            m_strArrProbeList.SetValue("Other", 0);
            delaysList.SetValue(0, 0);

            // Example: FromSource "Ch1" gives source index 0, and the probe name reported for that
            // channel is looked up in ProbeList. If that probe sits at position 2 and slot 2 of
            // the skew list holds 1.5, FromProbeValue becomes "1.5ns". When GetProbeIndex finds
            // nothing it returns 0, which gives "0ns".
            int iFromProbeIndex = GetProbeIndex(GetSourceIndex(m_strFromSource));
            int iToProbeIndex = GetProbeIndex(GetSourceIndex(m_strToSource));

            m_iFromProbeIndex = iFromProbeIndex;
            // Assigned through the property, so a null is ignored; the number is formatted with
            // the current culture.
            FromProbeValue = GetProbeValue(iFromProbeIndex).ToString() + "ns";

            m_iToProbeIndex = iToProbeIndex;
            ToProbeValue = GetProbeValue(iToProbeIndex).ToString() + "ns";

            DebugTracer.WriteDebug(GetType().ToString(), "RestoreToDefalut", "Exit");
        }

        /// <summary>
        /// Called before setting the default static values.
        /// It rebuilds all values from the defaults, including the indexing
        /// of probes.
        /// </summary>
        public void RestoreToCurrentValues()
        {
            RestoreToDefalut();
        }

        /// <summary>
        /// Returns a ProbeList position for the probe on channel 0 to 3, or 0 when the channel is
        /// out of range or no usable position is found. When slot 0 is not "Other", the found
        /// position is shifted up by one. Example: in {"Other","A","B"}, "B" found at 2 gives 2; in
        /// {"A","B"}, "A" at 0 gives 1, while "B" at 1 gives 0 because 2 is past the end.
        /// </summary>
        private int GetProbeIndex(int sourceIndex)
        {
            if (sourceIndex >= 0 && sourceIndex < 4)
            {
                string probeName = UtilityClass.GetProbeTypeForSourceIndex(sourceIndex);
                string[] probeList = ProbeList;

                int index = UtilityClass.GetProbeIndexForProbeName(probeName, probeList);
                if (index >= 0 && probeList != null && index < probeList.Length)
                {
                    if (probeList[0] == "Other")
                    {
                        return index;
                    }
                    if (index + 1 < probeList.Length)
                    {
                        return index + 1;
                    }
                }
            }
            return 0;

        }

        /// <summary>
        /// Bounds-checked read of the delay at a probe position; a null list or an out-of-range
        /// index yields 0.0.
        /// </summary>
        private double GetProbeValue(int probeIndex)
        {
            double[] skewList = ProbeSkewList;
            if (probeIndex >= 0 && skewList != null && probeIndex < skewList.Length)
            {
                return skewList[probeIndex];
            }
            return 0.0;
        }

        /// <summary>
        /// Sets the from and to probes from the given probe list. It keeps the
        /// currently selected from and to sources where possible.
        /// </summary>
        /// <param name="lpi"></param>
        public void SetFromAndToProbes(List<ProbeInfo> lpi)
        {
            // Each holds the channel index chosen for that side, or -1 while no channel has been
            // chosen.
            int FromDone = -1;
            int ToDone = -1;
            int finalFromSource = GetSourceIndex(FromSource);
            int finalToSource = GetSourceIndex(ToSource);

            // A null or empty list leaves every setting unchanged.
            if (lpi != null && lpi.Count > 0)
            {
                // Order matters: from is matched to its current channel first, then to is matched
                // to its current channel unless that is from's channel. These exact matches copy
                // the probe index even when it is 0. Example: with from and to both "Ch1", from
                // keeps channel 0 and the to match skips channel 0 and returns -1.
                // SpecificCheckOfTo below then moves to onto the first other channel whose probe
                // index is above 0.
                FromDone = BaseCheckOfFrom(lpi, finalFromSource);

                ToDone = BaseCheckOfTo(lpi, FromDone, finalToSource);

                // This fallback runs only when the list has no entry for the current from channel.
                // It picks the first channel with a probe index above 0 that is not to's channel,
                // and its result steers the to fallback.
                if (FromDone < 0)
                    FromDone = SpecificCheckOfFrom(lpi, ToDone);

                // The to fallback updates ToSource and ToProbeIndex; ToProbeValue keeps its
                // previous value.
                if (ToDone < 0)
                    SpecificCheckOfTo(lpi, FromDone);
            }
        }

        /// <summary>
        /// Added for case when User sets the from source to invalid probe etc.. then 
        /// this routine gets called to fix everything in this object.
        /// </summary>
        public void ValidateAndSetProbes()
        {
            // Both indices come from GetSourceIndex, so they are 0 to 3, and an unknown name
            // counts as Ch1.
            int indexFrom = GetSourceIndex(FromSource);
            int indexTo = GetSourceIndex(ToSource);

            // IsProbeValid only accepts this list when it holds exactly four entries; otherwise
            // every channel fails that check.
            List<ProbeInfo> lpi = new List<ProbeInfo>();
            UtilityClass.GetCurrentlySetSourcesAndTheirProbes(lpi, ProbeList);

            if (!IsProbeValid(indexFrom, lpi))
            {
                // CheckOtherProbeValidity returns indexFrom itself when no third channel, other
                // than to and from, has a probe. In that case from keeps its source but drops to
                // probe index 0 with the value "0s".
                int okPlace = CheckOtherProbeValidity(indexTo, indexFrom, lpi);
                if (okPlace == indexFrom)
                {
                    SetProperty("FromProbeIndex", 0);
                    SetProperty("FromProbeValue", "0s");
                }
                else
                {
                    // Otherwise from moves to that channel (okPlace 2 gives "Ch3") and takes its
                    // selected probe index plus that probe's delay from ProbeSkewList.
                    // lpi[okPlace] expects list position to equal channel index.
                    SetProperty("FromSource", "Ch" + (okPlace + 1));
                    SetProperty("FromProbeIndex", lpi[okPlace].ProbeSelectedIndex);
                    SetProperty("FromProbeValue", ProbeSkewList[lpi[okPlace].ProbeSelectedIndex] + "ns");
                    // Updated so that the to check below avoids the channel from now uses.
                    indexFrom = okPlace;
                }
            }

            // The same check for to, run after from so that a replacement for to skips from's
            // final channel. If no alternative exists, to drops to probe index 0 and the method
            // returns.
            if (!IsProbeValid(indexTo, lpi))
            {
                int okPlaceForTo = CheckOtherProbeValidity(indexFrom, indexTo, lpi);
                if (okPlaceForTo == indexTo)
                {
                    SetProperty("ToProbeIndex", 0);
                    SetProperty("ToProbeValue", "0s");
                    return;
                }
                SetProperty("ToSource", "Ch" + (okPlaceForTo + 1));
                SetProperty("ToProbeIndex", lpi[okPlaceForTo].ProbeSelectedIndex);
                SetProperty("ToProbeValue", ProbeSkewList[lpi[okPlaceForTo].ProbeSelectedIndex] + "ns");
                indexTo = okPlaceForTo;
            }
        }

        /// <summary>
        /// Returns toVerifyindex when that channel has a probe or when no other channel does.
        /// Otherwise it returns the first channel, in list order, that has a probe and is neither
        /// of the two indices.
        /// </summary>
        private int CheckOtherProbeValidity(int setindex, int toVerifyindex, List<ProbeInfo> lpf)
        {
            if (!IsProbeValid(toVerifyindex, lpf))
            {
                int okPlace = GetValidSourceIndexOtherThan(setindex, toVerifyindex, lpf);
                if (okPlace >= 0 && okPlace != setindex && okPlace != toVerifyindex)
                {
                    return okPlace;
                }
            }
            return toVerifyindex;
        }

        /// <summary>
        /// A channel is valid only if the list has exactly four entries and that channel's
        /// ProbeSelectedIndex is above 0, since index 0 is the "Other" slot. The index is used as a
        /// list position, so it must be 0 to 3.
        /// </summary>
        private bool IsProbeValid(int index, List<ProbeInfo> lpf)
        {
            if ((lpf != null) && (lpf.Count == 4) && (lpf[index].ProbeSelectedIndex > 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans in list order and returns the first position, other than the two given, whose
        /// probe index is above 0; returns -1 when there is none or the list is null.
        /// </summary>
        private int GetValidSourceIndexOtherThan(int index1, int index2, List<ProbeInfo> lpf)
        {
            if (lpf != null)
            {
                for (int i = 0; i < lpf.Count; i++)
                {
                    if (i != index1 && i != index2 && lpf[i].ProbeSelectedIndex > 0)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Fallback for to: picks the first non-null entry, in list order, on channel 0 to 3 with a
        /// probe index above 0 that is not from's channel. If no entry qualifies, nothing changes.
        /// </summary>
        private void SpecificCheckOfTo(List<ProbeInfo> lpi, int FromDone)
        {
            string sInput = "Ch";
            foreach (ProbeInfo pi in lpi)
            {
                if (pi != null && FromDone != pi.ChannelIndex)
                {
                    if ((pi.ProbeSelectedIndex > 0) && (pi.ChannelIndex >= 0 && pi.ChannelIndex < 4))
                    {
                        ToSource = (sInput + (pi.ChannelIndex + 1).ToString());
                        ToProbeIndex = pi.ProbeSelectedIndex;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Matches the entry for the current to channel, skipping from's channel, and copies its
        /// probe index even if that index is 0. Returns that channel, or -1.
        /// </summary>
        private int BaseCheckOfTo(List<ProbeInfo> lpi, int FromDone, int tindex)
        {
            int ToDone = -1;
            foreach (ProbeInfo pi in lpi)
            {
                if ((pi != null) && (pi.ChannelIndex >= 0 && pi.ChannelIndex < 4) && FromDone != pi.ChannelIndex)
                {
                    if (tindex == pi.ChannelIndex)
                    {
                        ToProbeIndex = pi.ProbeSelectedIndex;
                        ToDone = pi.ChannelIndex;
                        break;
                    }
                }
            }
            return ToDone;
        }

        /// <summary>
        /// Fallback for from: picks the first entry on channel 0 to 3 with a probe index above 0
        /// that is not to's channel; that channel becomes FromSource as "Ch" plus channel plus one.
        /// FromProbeValue is not updated. Returns the channel, or -1.
        /// </summary>
        private int SpecificCheckOfFrom(List<ProbeInfo> lpi, int ToDone)
        {
            int FromDone = -1;
            string sInput = "Ch";

            foreach (ProbeInfo pi in lpi)
            {
                if (pi != null)
                {
                    if ((pi.ProbeSelectedIndex > 0)
                        && (pi.ChannelIndex >= 0 && pi.ChannelIndex < 4) && ToDone != pi.ChannelIndex)
                    {
                        FromSource = (sInput + (pi.ChannelIndex + 1).ToString());
                        FromProbeIndex = pi.ProbeSelectedIndex;
                        FromDone = pi.ChannelIndex;
                        break;
                    }
                }
            }
            return FromDone;
        }

        /// <summary>
        /// Matches the entry for the current from channel and copies its probe index whatever its
        /// value. Returns that channel, or -1 when the list has no entry for it.
        /// </summary>
        private int BaseCheckOfFrom(List<ProbeInfo> lpi, int findex)
        {
            int FromDone = -1;
            foreach (ProbeInfo pi in lpi)
            {
                if ((pi != null) && (pi.ChannelIndex >= 0 && pi.ChannelIndex < 4))
                {
                    if (findex == pi.ChannelIndex)
                    {
                        FromProbeIndex = pi.ProbeSelectedIndex;
                        FromDone = pi.ChannelIndex;
                        break;
                    }
                }
            }
            return FromDone;
        }

        /// <summary>
        /// Given a source string return the index
        /// Its for storing source index in ini file !!!!!!!!! so ch2 will have 1
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public int GetSourceIndex(string source)
        {
            // Maps "Ch1" to "Ch4" onto 0 to 3. Any other string, including null, empty or
            // lower-case names, gives 0, the same as "Ch1".
            if (source != null || source != String.Empty)
            {
                switch (source)
                {
                    case "Ch1": return 0;
                    case "Ch2": return 1;
                    case "Ch3": return 2;
                    case "Ch4": return 3;
                }
            }
            return 0;
        }

        /// <summary>
        /// Called by the stack to restore the model to current scope 
        /// state. Can be "to" or "from "..
        /// </summary>
        /// <param name="from">Currest probe source of from</param>
        /// <param name="to">Current probe soure of to</param>
        /// <param name="ProbeName">Name of the probe on scope.. real meat.. only value obtained from scope</param>
        public void RestoreToProbe(string from, string to, string ProbeName)
        {
            // Only one side is restored per call: a non-empty from wins, and to is used only when
            // from is null or empty. With both empty, only the probe list and delays are
            // refreshed.
            bool bIsFrom = false;
            bool bIsTo = false;
            if (!String.IsNullOrEmpty(from))
            {
                //means current is from..
                this.m_strFromSource = from;                
                bIsFrom = true;
            }
            else if (!String.IsNullOrEmpty(to))
            {
                //Curent is to..
                this.m_strToSource = to;               
                bIsTo = true;
            }

            // Only the side being restored is reset; the other side keeps its selection.
            if (bIsFrom)
                m_iFromProbeIndex = 0;
            if (bIsTo)
                m_iToProbeIndex = 0;

            // Unlike RestoreToDefalut, this path calls DetectProbeTypes and does not overwrite
            // slot 0 with "Other", so the indices found here follow the detected list as returned.
            ScopeUtilities utilScope = new ScopeUtilities("ProbeList");

            double[] delaysList = null;
            // This local delaysList hides the field, so it is copied to the field after detection.
            utilScope.DetectProbeTypes(out m_strArrProbeList, out delaysList);
            this.delaysList = delaysList;

            // Matching is by substring, and the loop does not stop at a hit, so the last matching
            // position wins. Example: with {"X", "XY"} and name "X", position 1 is selected. If no
            // entry matches, the restored side stays at index 0.
            for (int i = 0; i < m_strArrProbeList.Length; i++)
            {
                if (m_strArrProbeList[i].Contains(ProbeName))
                {
                    //This is from
                    if (bIsFrom)
                    {
                        m_iFromProbeIndex = i;
                    }
                }

                if (m_strArrProbeList[i].Contains(ProbeName))
                {
                    //This is to
                    if (bIsTo)
                    {
                        m_iToProbeIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Overridden the abstract method... saving xml
        /// </summary>
        /// <returns></returns>
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("DeskewStaticConfig", "SetProperties", "entry ");
            // The section name and keys match what LoadProperties reads back; the two index
            // properties are written here even though they carry no UserAttribute.
            XmlElement srSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "DeskewStaticConfig");

            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "FromSource", this.FromSource);
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "ToSource", this.ToSource);
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "FromProbeIndex", FromProbeIndex.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "ToProbeIndex", ToProbeIndex.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "FromProbeValue", FromProbeValue.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "ToProbeValue", ToProbeValue.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "DeskewValue", DeskewValue);
            DebugTracer.WriteDebug("DeskewStaticConfig", "SetProperties", "exit ");

        }

        /// <summary>
        /// Overridden the abstract method..read ini file
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void LoadProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("DeskewStaticConfig", "LoadProperties", "entry ");
            XmlElement srSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "DeskewStaticConfig");

            // Every public property is tried, including ProbeList and ProbeSkewList. A key whose
            // value comes back empty is skipped, so that property keeps its current value.
            PropertyInfo[] pinfos = this.GetType().GetProperties();

            foreach (PropertyInfo p in pinfos)
            {
                string strValue = SaveRecallXmlUtility.GetValue(srSection, p.Name);
                if (strValue != String.Empty)
                {
                    // Each value is converted to the property's type (for example "2" becomes int
                    // 2 for FromProbeIndex) and then assigned through SetProperty.
                    SetProperty(p.Name, Convert.ChangeType(strValue, p.PropertyType));
                }
            }
            DebugTracer.WriteDebug("DeskewStaticConfig", "LoadProperties", "exit ");
        }
    }
}
