/*
 * Keeps an editable list of X/Y mask points with an enable flag, a linear/log scale string and a
 * file name. It raises a named property-change notification when points are added, updated,
 * removed or cleared. CurrentIndex records the position touched by the last add, update or remove,
 * for listeners to read. MaskScale is a snapshot of LinearLog, taken only when points are edited
 * or the list is replaced. SetProperties writes the flag, scale and every point to XML, and
 * LoadProperties reads back the points from a fixed section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
	public class MaskConfig : BaseMeasurementConfiguration
	{
		#region Configurable Properties

		public string LinearLog
		{
			get { return m_strLinearLog; }
			set { m_strLinearLog = value; }
		}

		public bool EnableMask
		{
			get { return m_bEnableMask; }
			set { m_bEnableMask = value; }
		}

		public int CurrentIndex
		{
			get { return m_nCurrentIndex; }
			set { m_nCurrentIndex = value; }
		}

        /// <summary>
        /// Read-only and lags LinearLog: changing LinearLog alone leaves MaskScale at the old value
        /// until SetMaskScale or a list edit runs.
        /// </summary>
        public string MaskScale
        {
            get { return m_strMaskScale; }
        }

        public void SetMaskScale()
        {
            m_strMaskScale = m_strLinearLog;
        }

		/// <summary>
		/// Replacing the whole list also copies the current LinearLog into MaskScale.
		/// </summary>
		public List<MaskXY> MaskValues
		{
			get { return maskValues; }
			set
			{
				maskValues = value;
                m_strMaskScale = m_strLinearLog;
			}
		}

		public String MaskFile
		{
			get { return m_strFileName; }
			set { m_strFileName = value; }
		}
		#endregion
		#region Private Variables

		private bool m_bEnableMask;
		private string m_strFileName = null;
        private int m_nCurrentIndex = -1;
		private List<MaskXY> maskValues = new List<MaskXY>();
		public const string PropEnableMask = "EnableMask";
		public const string PropMaskValues = "MaskValues";
		public const string PropAddMaskValue = "AddMaskValue";
		public const string PropUpdateMaskValue = "UpdateMaskValue";
        public const string PropRemoveMaskValue = "RemoveMaskValue";
        public const string PropClearMaskValues = "ClearMaskValues";
        public const string PropLinearLog = "LinearLog";
		public const string PropMaskFilePath = "MaskFile";
		#endregion
		private string m_strLinearLog = String.Empty;         

        private string m_strMaskScale = String.Empty;
		#region Implementation
		public MaskConfig()
		{
			m_bEnableMask = true;
			m_strLinearLog = "Linear";
			m_strFileName = "";
		}

		/// <summary>
		/// Index -1 appends a point; an index below Count updates that point in place. Example:
		/// with three points, index -1 appends at position 3 and sets CurrentIndex to 3. An index
		/// at or past Count changes nothing, raises no event and leaves CurrentIndex at -1. A
		/// negative index other than -1 reaches the update branch, where the list indexer throws.
		/// MaskScale is refreshed in every case that does not throw.
		/// </summary>
		public void SetMaskXYValues(int index, double maskX, double maskY)
		{
            m_nCurrentIndex = -1;
			if (index == -1)
			{
				//Adding a new limit
				MaskValues.Add(new MaskXY(maskX, maskY));
                m_nCurrentIndex = MaskValues.Count - 1;
				OnPropertyChanged(PropAddMaskValue);
			}
			else if (index < MaskValues.Count)
			{
				MaskValues[index].MaskX = maskX;
				MaskValues[index].MaskY = maskY;
                m_nCurrentIndex = index;
				OnPropertyChanged(PropUpdateMaskValue);

			}
            SetMaskScale();
		}
        /// <summary>
        /// Sets CurrentIndex to the removed position, which now holds the following point or equals
        /// Count. An index at or past Count does nothing, and a negative one makes RemoveAt throw.
        /// </summary>
        public void RemoveMaskValue(int index)
        {
            if (index < MaskValues.Count)
            {
                MaskValues.RemoveAt(index);
                m_nCurrentIndex = index;
                OnPropertyChanged(PropRemoveMaskValue);
            }
            
        }
		/// <summary>
		/// Leaves CurrentIndex and MaskScale unchanged.
		/// </summary>
		public void Clear()
		{
			MaskValues.Clear();
			OnPropertyChanged(PropClearMaskValues);
		}

		public override void SetProperties(XmlDocument srXmlDocument)
		{
			//TEST:Enter
			DebugTracer.WriteDebug("MaskConfig", "SetProperties", "entry ");

			//get Section
			XmlNodeList xmlSectionNodes = srXmlDocument.GetElementsByTagName("section");
			XmlNode lastNode = xmlSectionNodes.Item(xmlSectionNodes.Count - 1);
			String sectionName = lastNode.Attributes.Item(0).Value;

			XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);

			//save each value
			SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, PropEnableMask, EnableMask.ToString());
			SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, PropLinearLog, LinearLog.ToString());

			// Writes the count first, then one X key and one Y key per point. The count++ in the Y
			// line keeps both keys of a point on the same suffix: two points give MaskValuesX0,
			// MaskValuesY0, MaskValuesX1, MaskValuesY1.
			SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "MaskValuesListCount", Convert.ToString(MaskValues.Count));
			int count = 0;
			foreach (MaskXY value in MaskValues)
			{
				SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "MaskValuesX" + count, Convert.ToString(value.MaskX));
				SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "MaskValuesY" + count++, Convert.ToString(value.MaskY));
			}

			//TEST:Exit
			DebugTracer.WriteDebug("MaskConfig", "SetProperties", "Exit ");
		}

		/// <summary>
		/// Reads back only the points, from the section named CurrentMeasuremnt, using the count
		/// and suffixed keys that SetProperties writes. EnableMask, LinearLog and MaskFile are not
		/// restored here, and the new list goes through the base SetProperty under the MaskValues
		/// name.
		/// </summary>
		public override void LoadProperties(XmlDocument srXmlDocument)
		{

			//TEST:Enter
			DebugTracer.WriteDebug("MaskConfig", "LoadProperties", "entry ");

			XmlElement currentSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "CurrentMeasuremnt");

			String maskCountStr = SaveRecallXmlUtility.GetValue(currentSection, "MaskValuesListCount");
			int maskCount = Convert.ToInt32(maskCountStr);
			List<MaskXY> maskValuesList = new List<MaskXY>();
			for (int count = 0; count < maskCount; count++)
			{
				string maskValeX = SaveRecallXmlUtility.GetValue(currentSection, "MaskValuesX" + count);
				string maskValueY = SaveRecallXmlUtility.GetValue(currentSection, "MaskValuesY" + count);
				MaskXY maskValues = new MaskXY(Convert.ToDouble(maskValeX), Convert.ToDouble(maskValueY));
				maskValuesList.Add(maskValues);
			}

			SetProperty(PropMaskValues, maskValuesList);

			//TEST:Exit
			DebugTracer.WriteDebug("MaskConfig", "LoadProperties", "exit ");
		}
		#endregion
	}
    #region Mask XY Co-ordinates 
    /// <summary>
    /// A mutable point, so SetMaskXYValues can change the coordinates in place without replacing
    /// the list entry.
    /// </summary>
    public class MaskXY
	{
		private double maskX;
		private double maskY;

		public double MaskX
		{
			get { return maskX; }
			set { maskX = value; }
		}

		public double MaskY
		{
			get { return maskY; }
			set { maskY = value; }
		}

		public MaskXY(double _maskX, double _maskY)
		{
			maskX = _maskX;
			MaskY = _maskY;
		}
	}

	#endregion
}
