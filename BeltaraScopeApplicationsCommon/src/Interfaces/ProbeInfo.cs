namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Defines the probe information
    /// </summary>
    public class ProbeInfo
    {
        #region Private Members

        /// <summary>
        /// Private Members channel index, probe selected and probe selected index
        /// </summary>
        private int channelIndex;
        private string probeSelected;
        private int probeSelectedIndex;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Public Property to set and get the channel index
        /// </summary>
        public int ChannelIndex
        {
            get { return channelIndex; }
            set { channelIndex = value; }
        }
        /// <summary>
        /// Public Property to set and get the probe selected
        /// </summary>
        public string ProbeSelected
        {
            get { return probeSelected; }
            set { probeSelected = value; }
        }
        /// <summary>
        /// Public Property to set and get the probe selected Index
        /// </summary>
        public int ProbeSelectedIndex
        {
            get { return probeSelectedIndex; }
            set { probeSelectedIndex = value; }
        }

        #endregion Public Properties

        #region Constructor

        ///<summary>
        ///Constructor for ProbeInfo
        ///</summary>
        ///<param name="index">channel index</param>
        ///<param name="probeIndex">probe Index</param>
        ///<param name="pName">probe Name</param>
        public ProbeInfo(long index, int probeIndex, string pName)
        {
            // The long channel index is narrowed to int. Values above int.MaxValue wrap silently,
            // since this is an unchecked cast by default.
            ChannelIndex = (int)index;
            ProbeSelectedIndex = probeIndex;
            ProbeSelected = pName;
        }

        ///<summary>
        ///Overloaded Constructor for ProbeInfo
        ///</summary>
        ///<param name="index">channel index</param>
        ///<param name="probeIndex">probe Index</param>
        public ProbeInfo(long index, int probeIndex)
        {
            // ProbeSelected is left null by this overload, so consumers must handle a missing
            // probe name.
            ChannelIndex = (int)index;
            ProbeSelectedIndex = probeIndex;
        }

        #endregion Constructor
    }
}
