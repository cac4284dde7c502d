using System;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// This class represents a SourceChannel
    /// </summary>
    public class SourceChannel
    {
        /// <summary>
        /// Holds the SourceName
        /// </summary>
        private SourceName mSourceName;
        /// <summary>
        /// Holds the SourceChannel Type
        /// </summary>
        private SourceChannelType mSourceType;
        /// <summary>
        /// Holds the display prefix.
        /// </summary>
        private string mDisplayPrefix;
        /// <summary>
        /// Sets if the measurements should be run on this source
        /// </summary>
        private bool mEnabled;

        /// <summary>
        /// Gets or sets the source of the scope.
        /// </summary>
        public SourceName SourceName
        {
            get { return mSourceName; }
            set { mSourceName = value; }
        }
        /// <summary>
        /// Gets or sets the SourceChannel type
        /// </summary>
        public SourceChannelType SourceType
        {
            get { return mSourceType; }
            set { mSourceType = value; }
        }

        /// <summary>
        /// Gets or sets if this source should be enabled in calculation.
        /// </summary>
        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the displayPrefix of the source. Example "CH","MATH"
        /// </summary>
        public string DisplayPrefix
        {
            // DisplayPrefix is expected to match the CH, MATH or REF prefixes in Constants.
            get { return mDisplayPrefix; }
            set { mDisplayPrefix = value; }
        }

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="sourceName">The SourceName</param>
        /// <param name="displayPrefix">String to be displayed with source name</param>
        /// <param name="srcType">Source type</param>
        public SourceChannel(SourceName sourceName, string displayPrefix, SourceChannelType srcType)
        {
            mSourceName = sourceName;
            mSourceType = srcType;
            mEnabled = true;
            mDisplayPrefix = displayPrefix;
        }

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="sourceName">The SourceName</param>
        /// <param name="enabled">Set to true if this source is to be enabled, else false</param>
        /// <param name="displayPrefix">String to be displayed with source name</param>
        /// <param name="srcType">Source type</param>
        public SourceChannel(SourceName sourceName, bool enabled, string displayPrefix, SourceChannelType srcType)
        {
            mSourceName = sourceName;
            mSourceType = srcType;
            mEnabled = enabled;
            mDisplayPrefix = displayPrefix;
        }
    }
}
