#region Using namespaces
using System;
using Beltara.Scope.Applications.Common;
#endregion
namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Plain settings holder with no validation: every setter stores the value as given, so null or
    /// empty strings pass through unchanged.
    /// </summary>
    public class SourceConfigData
    {
        // \brief  Get or set the waveform caption name of the source
        private string wfmCaption = string.Empty;

        // \brief  Get or set the waveform caption name of the source
        public string WfmCaption
        {
            get
            {
                return wfmCaption;
            }
            set
            {
                wfmCaption = value;
            }
        }

        // This is the source that will be set.
        private PWR_SourceTypes pwr_SourceType;
        public PWR_SourceTypes Pwr_SourceType
        {
            get { return pwr_SourceType; }
            set { pwr_SourceType = value; }
        }

        // It helps identify all the types of sources this can
        // be configured to.
        private Wfm_SourceTypes sourceTypesSupported = Wfm_SourceTypes.LiveMathRef;
        /// <summary>
        /// The property name says one source type, but it holds the set of types this input may be
        /// configured to, defaulting to LiveMathRef.
        /// </summary>
        public Wfm_SourceTypes Wfm_SourceType
        {
            get
            {
                return sourceTypesSupported;
            }
            set
            {
                sourceTypesSupported = value;
            }
        }

        // The source name like channels 1 - 4 or SourceName.MATH_SOURCE_ONE 
        // or REF_SOURCE_ONE saved as string
        private string source = SourceName.Undefined.ToString().ToUpper();
        /// <summary>
        /// The default is SourceName.Undefined upper-cased, so code comparing against names must match
        /// that case; assigned values are not upper-cased here.
        /// </summary>
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        // The plot owner name this is used to identify the source for
        // which power measurement is running.
        private string ownerName = string.Empty;
        /// <summary>
        /// Empty until a running measurement claims this source.
        /// </summary>
        public string OwnerName
        {
            get
            {
                return ownerName;
            }
            set
            {
                ownerName = value;
            }
        }

        // Set to true if the source is applicable set to false if not.
        private bool isApplicable;
        /// <summary>
        /// Defaults to false, so a new instance does not apply until set.
        /// </summary>
        public bool IsApplicable
        {
            get
            {
                return isApplicable;
            }
            set
            {
                isApplicable = value;
            }
        }
    }
}
