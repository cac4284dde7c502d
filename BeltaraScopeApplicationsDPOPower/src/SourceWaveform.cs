/// - Class Name: Beltara.Scope.Applications.DPOPower.SourceWaveform
/// - Base Class: 
/// - Subclasses: 
///
/// Class downgrading the INormalizedVector to double[]
/// to facilitate the jscript evaluation results
/// without waveform manager events
/// (in order to match tds7000/dpo7000 behavior
/// while making sure we control the lifetime of 
/// the INormalizedVector ourselves [it turns out
/// the vector is returned by a direct call to GetWaveform,
/// and therefore belongs to the user outside of an event])
namespace Beltara.Scope.Applications.DPOPower
{
    using Beltara.Scope.Support;

    /// <summary>
    /// Holds its own NormalizedVector copy of the given waveform so its lifetime does not depend on
    /// the caller's vector.
    /// </summary>
    public class SourceWaveform
    {
        private INormalizedVector mWaveform;
        private WaveformType mWaveformType;

        public SourceWaveform(INormalizedVector waveform, WaveformType type)
        {
            mWaveform = new NormalizedVector(waveform);
            mWaveformType = type;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SourceWaveform(INormalizedVector waveform)
        {
            mWaveform = new NormalizedVector(waveform);
            mWaveformType = WaveformType.None;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public SourceWaveform(SourceWaveform waveform)
        {
            // Copy constructor shares the same vector instance rather than copying it again.
            mWaveform = waveform.mWaveform;
            mWaveformType = waveform.mWaveformType;
        }

        /// <summary>
        /// Waveform
        /// </summary>
        public INormalizedVector Waveform
        {
            get
            {
                return mWaveform;
            }
            set
            {
                // Setter stores the given vector as is, without the copy the constructors make.
                mWaveform = value;
            }
        }

        public WaveformType WaveformType
        {
            get
            {
                return mWaveformType;
            }
            set
            {
                mWaveformType = value;
            }
        }
    }
}
