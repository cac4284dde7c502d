using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms;

namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis
{
    public enum StateForPlot
    {
        [LocalizableDescription("Amplitude", Resource = "PowerStrings")]
        rms,
        [LocalizableDescription("Magnitude (dB)", Resource = "PowerStrings")]
        db,
        [LocalizableDescription("Magnitude (dBm))", Resource = "PowerStrings")]
        dbm,
        [LocalizableDescription("Magnitude (dBuV)", Resource = "PowerStrings")]
        dbu
    }

    public class SpectralAnalysisAlgorithmClass : BasePowerAlgorithm
    {
        #region Private Members

        private string window = "";
        private string mVerticalUnit = "V";
        private bool m_status;
        /// <summary>
        /// Start Frequency value for FFT 
        /// </summary>
        private double startFrequency;
        /// <summary>
        /// Stop Frequency value for FFT 
        /// </summary>
        private double stopFrequency;
        /// <summary>
        /// This is a marker value for log bins whose linear amplitude is zero or negative.
        /// </summary>
        public readonly double LOG_NEG_ZERO = Double.MaxValue;

        private StateForPlot state;

        /// <summary>
        /// Interface used to develop the different WINDOW functions
        /// </summary>
        private Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms.WindowSelector windowSelector;

        /// <summary>
        /// Length of the signal/waveform
        /// </summary>
        private double waveformLength;

        /// <summary>
        /// Single sided length of the waveform
        /// </summary>
        private double singleSideLength;

        /// <summary>
        /// Sampling rate is the sampling frequency of the signal
        /// </summary>
        private double samplingRate;

        /// <summary>
        /// Frequency resolution
        /// </summary>
        private double frequencyResolution;

        /// <summary>
        /// Acquisition duration
        /// </summary>
        private double acquisitionduration;

        /// <summary>
        /// FFT_Real Array - refer the real values of the FFT
        /// </summary>
        private double[] FFTReal;

        /// <summary>
        /// FFT_Img Array - refer the imgainary values of the FFT
        /// </summary>
        private double[] FFTImag;

        /// <summary>
        /// SQRT(real^2 + img^2)
        /// </summary>
        private double[] fftArray;

        /// <summary>
        /// Amplitude array of linear values
        /// </summary>
        private double[] amplitudeArray;

        /// <summary>
        /// Amplitude array of logrithmic values
        /// </summary>
        private double[] amplitudeArrayLog;

        /// <summary>
        /// Minimum to maximum voltage value of signal
        /// </summary>
        private double pkpk;
        private bool mIsARefSource = false;
        private double refVfordB = 1;

        /// <summary>
        /// Horizontal axis values
        /// </summary>
        private double[] frequencyArray;

        /// <summary>
        /// Sorted array in the decending order with amplitude,frequency and index  
        /// </summary>
        private double[] sortedArrayAmpl;
        private double[] sortedArrayFreq;
        private double[] sortedArraydB;
        private int[] sortedArrayIndexes;

        /// <summary>
        /// Start index for FFT 
        /// </summary>
        private double startIndexf;

        /// <summary>
        /// This is 1/ln(10), used to turn a natural log into log10.
        /// </summary>
        private double LN_2_LOG = 1 / Math.Log(10);
        private double SQRT_TWO = Math.Sqrt(2);

        private double mDCRms = 0.0;

        /// <summary>
        /// Stop index for FFT 
        /// </summary>
        private double stopIndexf;

        /// <summary>
        /// Bandwidth constant multiplied with the RBW for each window type
        /// </summary>
        private double bandWidthConstant;

        //Resolution Bandwidth - inverse of the time 
        private double RBW = Double.MinValue;

        private bool filterCheckbox = false;

        private bool dcBlock;

        private string selectedPoEFilter = "PoE 500Hz";

        // Peak to peak value of the filtered waveform for the selected PoE filter
        private double poEFilterdPeaktoPeak;

        /// <summary>
        /// The flag starts true and can only be cleared by Measurement.
        /// </summary>
        private bool freqResolutionMatch = true;

        //Poynomial Coefficients

        private double[] PoE500Hz = { 0.0003363253, 0.0003794873, 0.0004248885, 0.0004725563, 0.0005225151, 0.0005747871,
0.0006293915, 0.0006863449, 0.000745661, 0.0008073504, 0.0008714209,
0.0009378772, 0.001006721, 0.00107795, 0.00115156, 0.001227543, 0.001305887,
0.001386578, 0.001469597, 0.001554923, 0.00164253, 0.001732391, 0.001824474,
0.001918743, 0.002015159, 0.00211368, 0.002214261, 0.002316853, 0.002421403,
0.002527855, 0.002636151, 0.002746228, 0.00285802, 0.002971458, 0.003086472,
0.003202985, 0.003320921, 0.003440197, 0.003560732, 0.003682437, 0.003805224,
0.003929002, 0.004053676, 0.004179151, 0.004305326, 0.004432103, 0.004559377,
0.004687045, 0.004814999, 0.004943132, 0.005071334, 0.005199494, 0.0053275,
0.005455239, 0.005582596, 0.005709457, 0.005835706, 0.005961226, 0.006085902,
0.006209617, 0.006332254, 0.006453696, 0.006573828, 0.006692533, 0.006809697,
0.006925204, 0.007038942, 0.007150797, 0.00726066, 0.007368419, 0.007473967,
0.007577197, 0.007678005, 0.007776287, 0.007871943, 0.007964875, 0.008054987,
0.008142185, 0.00822638, 0.008307482, 0.008385408, 0.008460076, 0.008531406,
0.008599324, 0.008663758, 0.00872464, 0.008781904, 0.00883549, 0.008885341,
0.008931404, 0.008973628, 0.00901197, 0.009046387, 0.009076843, 0.009103305,
0.009125744, 0.009144137, 0.009158462, 0.009168706, 0.009174857, 0.009176908,
0.009174857, 0.009168706, 0.009158462, 0.009144137, 0.009125744, 0.009103305,
0.009076843, 0.009046387, 0.00901197, 0.008973628, 0.008931404, 0.008885341,
0.00883549, 0.008781904, 0.00872464, 0.008663758, 0.008599324, 0.008531406,
0.008460076, 0.008385408, 0.008307482, 0.00822638, 0.008142185, 0.008054987,
0.007964875, 0.007871943, 0.007776287, 0.007678005, 0.007577197, 0.007473967,
0.007368419, 0.00726066, 0.007150797, 0.007038942, 0.006925204, 0.006809697,
0.006692533, 0.006573828, 0.006453696, 0.006332254, 0.006209617, 0.006085902,
0.005961226, 0.005835706, 0.005709457, 0.005582596, 0.005455239, 0.0053275,
0.005199494, 0.005071334, 0.004943132, 0.004814999, 0.004687045, 0.004559377,
0.004432103, 0.004305326, 0.004179151, 0.004053676, 0.003929002, 0.003805224,
0.003682437, 0.003560732, 0.003440197, 0.003320921, 0.003202985, 0.003086472,
0.002971458, 0.00285802, 0.002746228, 0.002636151, 0.002527855, 0.002421403,
0.002316853, 0.002214261, 0.00211368, 0.002015159, 0.001918743, 0.001824474,
0.001732391, 0.00164253, 0.001554923, 0.001469597, 0.001386578, 0.001305887,
0.001227543, 0.00115156, 0.00107795, 0.001006721, 0.0009378772, 0.0008714209,
0.0008073504, 0.000745661, 0.0006863449, 0.0006293915, 0.0005747871, 0.0005225151,
0.0004725563, 0.0004248885, 0.0003794873, 0.0003363253
};

        // PoE500Hzto150KHz
        private double[] PoE500Hzto150KHz = { -0.0001228898, -0.0001464325, -0.0001592310, -0.0001570894, -0.0001369369, -9.743779e-05, -3.947598e-05, 3.356793e-05,
 0.0001158098, 0.0001991655, 0.0002739704, 0.0003298842, 0.0003570096, 0.0003471217, 0.0002948766, 0.0001988548,
 6.229643e-05, -0.0001065962, -0.0002948785, -0.0004856467, -0.0006593645, -0.0007956526, -0.0008753952, -0.0008829703,
 -0.0008083705, -0.0006489713, -0.0004107129, -0.0001085022, 0.0002342960, 0.0005873224, 0.0009155912, 0.0011826060,
 0.0013539730, 0.0014011870, 0.0013052040, 0.0010594110, 0.0006716249, 0.0001648045, -0.0004237076, -0.0010444940,
 -0.0016398270, -0.0021486500, -0.0025123740, -0.0026809900, -0.0026188950, -0.0023098310, -0.0017603490, -0.0010013190,
 -8.71695e-05, 0.00090728690, 0.001892325, 0.002770742, 0.003446701, 0.003835215, 0.003871421, 0.003518706, 0.002774796,
 0.001675054, 0.0002924239, -0.001266247, -0.002867462, -0.004361496, -0.00559527, -0.006426646, -0.006738903,
 -0.006454069, -0.005543744, -0.004036226, -0.002018959, 0.0003642775, 0.002921613, 0.005426445, 0.007635108,
 0.009307618, 0.01022988, 0.01023553, 0.009225445, 0.007183165, 0.004184444, 0.0003998869, -0.003910148,
 -0.008408411, -0.01270085, -0.01636272, -0.0189690, -0.02012688, -0.01950783, -0.01687683, -0.01211619,
 -0.005241885, 0.003589050, 0.01408117, 0.02581336, 0.03826118, 0.05082726, 0.06287796, 0.07378354,
 0.08295907, 0.08990303, 0.09423089, 0.09570099, 0.09423089, 0.08990303, 0.08295907, 0.07378354,
 0.06287796, 0.05082726, 0.03826118, 0.02581336, 0.01408117, 0.003589050, -0.005241885, -0.01211619,
 -0.01687683, -0.01950783, -0.02012688, -0.0189690, -0.01636272, -0.01270085, -0.008408411, -0.003910148,
 0.0003998869, 0.004184444, 0.007183165, 0.009225445, 0.01023553, 0.01022988, 0.009307618, 0.007635108,
 0.005426445, 0.002921613, 0.0003642775, -0.002018959, -0.004036226, -0.005543744, -0.006454069, -0.006738903,
 -0.006426646, -0.00559527, -0.004361496, -0.002867462, -0.001266247, 0.0002924239, 0.001675054, 0.002774796,
 0.003518706, 0.003871421, 0.003835215, 0.003446701, 0.002770742, 0.001892325, 0.00090728690, -8.71695e-05,
 -0.0010013190, -0.0017603490, -0.0023098310, -0.0026188950, -0.0026809900, -0.0025123740, -0.0021486500, -0.0016398270,
 -0.0010444940, -0.0004237076, 0.0001648045, 0.0006716249, 0.0010594110, 0.0013052040, 0.0014011870, 0.0013539730,
 0.0011826060, 0.0009155912, 0.0005873224, 0.000234296, -0.0001085022, -0.0004107129, -0.0006489713, -0.0008083705,
 -0.0008829703, -0.0008753952, -0.0007956526, -0.0006593645, -0.0004856467, -0.0002948785, -0.0001065962, 6.229643e-05,
 0.0001988548, 0.0002948766, 0.0003471217, 0.0003570096, 0.0003298842, 0.0002739704, 0.0001991655, 0.0001158098,
 3.356793e-05, -3.947598e-05, -9.743779e-05, -0.0001369369, -0.0001570894, -0.0001592310, -0.0001464325, -0.0001228898};

        // PoE150Khzto500Khz
        private double[] PoE150KHzto500Khz = { 0.0001110639, 2.070833e-05, 8.082745e-06,0.0001192880, 0.0002642093,0.0002770918,7.531516e-05,
-0.0002328331, -0.0004180623 ,-0.0003404982, -0.0001065541, 2.767179e-06, -0.0002004941, -0.0005915607,
-0.0007985697,-0.0005360663 , 9.086524e-05 ,0.0006276729, 0.0006691633, 0.000265376, -7.604101e-05, 0.0001482833,
0.0009127891, 0.001597697, 0.001514244, 0.0005747562, -0.0005433678, -0.0009686659,-0.0004647115,0.0002768322,
0.000235878, -0.0009339135, -0.002450503, -0.003014784, -0.002008821, -0.000165398, 0.001009596, 0.0006279556,
-0.0006604266,-0.001174484, 0.0002128492, 0.002860152, 0.004750072, 0.004273774, 0.001803509, -0.0005045744, -0.0006562646,
0.001221514, 0.002824875, 0.001759213, -0.002067422, -0.00605645, -0.007111894, -0.004526471, -0.0008200683, 0.0004695552,
-0.001832062,-0.005171996, -0.005439611, -0.000884421, 0.005870666, 0.009859131, 0.008250997, 0.003166631,-4.961601e-05,
0.002174934, 0.007935993,0.01116319, 0.007149132, -0.002670089, -0.01139398, -0.01266538, -0.006704618,-0.0005361286,-0.001633142,
-0.01050428, -0.01932207, -0.01856507, -0.00609218, 0.009877624, 0.01743767, 0.01194503, 0.001145267, -0.00117567, 0.01174082,
0.03165686, 0.04088667, 0.02790454, -0.0005691401, -0.02316398, -0.0221826, -0.001605388, 0.0123974,-0.007775182, -0.06418007,
-0.1233122, -0.1350963, -0.06994383, 0.05364167, 0.1740562, 0.2238565, 0.1740562, 0.05364167, -0.06994383, -0.1350963, -0.1233122,
-0.06418007,-0.007775182, 0.0123974, -0.001605388, -0.0221826,-0.02316398, -0.0005691401,0.02790454,0.04088667, 0.03165686, 0.01174082,
-0.00117567,0.001145267, 0.01194503, 0.01743767, 0.009877624, -0.00609218, -0.01856507, -0.01932207, -0.01050428, -0.001633142, -0.0005361286,
-0.006704618, -0.01266538, -0.01139398, -0.002670089, 0.007149132, 0.01116319, 0.007935993, 0.002174934,-4.961601e-05, 0.003166631, 0.008250997, 0.009859131, 0.005870666,
-0.000884421, -0.005439611, -0.005171996, -0.001832062, 0.0004695552, -0.0008200683, -0.004526471, -0.007111894, -0.00605645, -0.002067422, 0.001759213, 0.002824875, 0.001221514,
-0.0006562646, -0.0005045744, 0.001803509, 0.004273774, 0.004750072, 0.002860152, 0.0002128492, -0.001174484, -0.0006604266, 0.0006279556, 0.001009596, -0.000165398, -0.002008821,
-0.003014784, -0.002450503, -0.0009339135, 0.000235878, 0.0002768322, -0.0004647115, -0.0009686659, -0.0005433678, 0.0005747562, 0.001514244, 0.001597697, 0.0009127891, 0.0001482833,
-7.604101e-05, 0.000265376, 0.0006691633, 0.0006276729, 9.086524e-05, -0.0005360663, -0.0007985697, -0.0005915607, -0.0002004941, 2.767179e-06, -0.0001065541, -0.0003404982,-0.0004180623,
-0.0002328331, 7.531516e-05, 0.0002770918, 0.0002642093, 0.0001192880, 8.082745e-06, 2.070833e-05, 0.0001110639};

        private double[] PoE500KHzto1MHz = { -4.581241e-19, -8.060451e-06, 0.0002524560, 6.332858e-05, -0.0003315626, -7.638461e-05, 5.423073e-05, -8.039568e-05, 0.0003803384, 0.0003245268, -0.0005177298,
 -0.0003195423, 0.0001441189, -0.0001560850, 0.0004059964, 0.0007720963, -0.0005685473, -0.0007837318, 0.0001951716, -0.0001554210,
 0.0002590918, 0.001335178, -0.0003038909, -0.001450086, 5.571837e-05, -2.877019e-18, -6.287499e-05, 0.001846714, 0.0004368610, -0.002167336, -0.0004751085,
  0.0003221377, -0.0004575462, 0.002079795, 0.001709468, -0.002633151, -0.001572429, 0.0006874817,-0.0007230307, 0.001829239, 0.003388577, -0.002433934, -0.003276909,
  0.0007979785, -0.0006220901, 0.00101632, 0.005137935, -0.001148307, -0.005385484, 0.0002035647, -6.899171e-18, -0.0002228542, 0.00645483, 0.001506978, -0.007384085,
  -0.001599899, 0.001072971, -0.001508491, 0.006792067, 0.005533856, -0.008455521, -0.005012426, 0.00217705, -0.002276234, 0.005729448, 0.01056767, -0.007563746, -0.01015588,
  0.002468547, -0.001922599, 0.003140927, 0.01589409, -0.003559403, -0.01674541, 0.0006356794, -1.083220e-17, -0.0007046539, 0.02058192, 0.004853454, -0.02406278, -0.005285493,
  0.003601247, -0.005155991, 0.02370466, 0.01978012, -0.03105973, -0.01899624, 0.008551211, -0.009316041, 0.02458831, 0.04791819, -0.03657692, -0.05298917, 0.01410525, -0.01227033,
  0.02300712, 0.1390424, -0.03962155, -0.2665093, 0.01926103, 0.3201306, 0.01926103, -0.2665093, -0.03962155, 0.1390424, 0.02300712, -0.01227033, 0.01410525, -0.05298917, -0.03657692, 0.04791819,
  0.02458831, -0.009316041, 0.008551211, -0.01899624, -0.03105973, 0.01978012, 0.02370466, -0.005155991, 0.003601247, -0.005285493, -0.02406278, 0.004853454, 0.02058192, -0.0007046539, -1.083220e-17,
   0.0006356794, -0.01674541, -0.003559403, 0.01589409, 0.003140927, -0.001922599, 0.002468547, -0.01015588, -0.007563746, 0.01056767, 0.005729448, -0.002276234, 0.00217705, -0.005012426, -0.008455521,
   0.005533856, 0.006792067, -0.001508491, 0.001072971, -0.001599899, -0.007384085, 0.001506978, 0.00645483, -0.0002228542, -6.899171e-18, 0.0002035647, -0.005385484, -0.001148307, 0.005137935,
   0.00101632, -0.0006220901, 0.0007979785, -0.003276909, -0.002433934, 0.003388577, 0.001829239, -0.0007230307, 0.0006874817, -0.001572429, -0.002633151, 0.001709468, 0.002079795, -0.0004575462,
   0.0003221377, -0.0004751085, -0.002167336, 0.0004368610, 0.001846714, -6.287499e-05, -2.877019e-18, 5.571837e-05, -0.001450086, -0.0003038909, 0.001335178,
   0.0002590918, -0.0001554210, 0.0001951716, -0.0007837318, -0.0005685473, 0.0007720963, 0.0004059964, -0.0001560850, 0.0001441189, -0.0003195423, -0.0005177298, 0.0003245268, 0.0003803384,
   -8.039568e-05, 5.423073e-05, -7.638461e-05, -0.0003315626, 6.332858e-05, 0.0002524560, -8.060451e-06, -4.581241e-19};

        #endregion

        #region Constructors and Destructors
        public SpectralAnalysisAlgorithmClass()
        {
            Initialize();
        }

        #endregion

        #region Initialization Functions

        /// <summary>
        /// Function to initialize the state
        /// </summary>
        private void Initialize()
        {
            //state
            state = StateForPlot.rms;
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// DSA Status variable (0/1)
        /// </summary>
        public bool M_status
        {
            get { return m_status; }
        }

        #endregion

        /// <summary>
        /// Start frequency Hz
        /// </summary>
        public double StartFrequency
        {
            get { return startFrequency; }
            set
            {
                startFrequency = value;
            }
        }

        /// <summary>
        /// Stop frequency Hz
        /// </summary>
        public double StopFrequency
        {
            get { return stopFrequency; }
            set
            {
                stopFrequency = value;
            }
        }

        /// <summary>
        /// Used to select the window type for FFT operation
        /// </summary>
        public string Window
        {
            get
            {
                return window;
            }
            set
            {
                window = value;
                SetWindow(window);
            }
        }

        /// <summary>
        /// Used to get the bandwidth constant (E.g for Hamming = 1.3)
        /// </summary>
        public double BandWidthConstant
        {
            get { return bandWidthConstant; }
        }

        /// <summary>
        /// Function to state the bandwidth constant for each window
        /// </summary>
        /// <param name="inWindow"></param>
        private double SetWindow(string inWindow)
        {
            // The Window setter stores the value before calling this method, so window already
            // equals inWindow whenever it is non-empty. In every case the constant is taken from
            // the current window name.
            if (window != "")
            {
                bandWidthConstant = setWindowBandWidthConstant(window);
            }
            else
            {
                window = inWindow;
            }
            bandWidthConstant = setWindowBandWidthConstant(window);
            return bandWidthConstant;
        }

        /// <summary>
        /// Get the time domian Units
        /// </summary>
        public string VerticalUnit
        {
            get { return mVerticalUnit; }
            set { mVerticalUnit = value; }
        }

        /// <summary>
        /// Defines the resolution between 2 adjecant FFT bins
        /// </summary>
        public double FrequencyResolution
        {
            get { return frequencyResolution; }
            set
            {
                frequencyResolution = value;
            }
        }

        /// <summary>
        /// Gets the peak to peak of the FFT
        /// </summary>
        public double peakToPeak
        {
            get
            {
                return pkpk;
            }
        }

        /// <summary>
        /// Property to set/get the FFT source type (Voltage/Current)
        /// </summary>
        public bool IsARefSource
        {
            get { return mIsARefSource; }
            set { mIsARefSource = value; }
        }

        /// <summary>
        /// Get the Y Array of amplitude data depending on the state 
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public double[] GetPlotArrayY(int ID)
        {
            // ID is cast straight to the enum, so only 0 to 3 map to a scale. Any other ID falls
            // to the default branch and returns null.
            state = (StateForPlot)ID;
            double[] localamplitudeArray;
            switch (state)
            {
                case StateForPlot.rms:
                    localamplitudeArray = amplitudeArray;
                    break;
                case StateForPlot.db:
                    //calcultating it when needed.
                    if (m_status && amplitudeArrayLog == null)
                    {
                        localamplitudeArray = ConverToLog();
                        amplitudeArrayLog = localamplitudeArray;
                    }
                    else
                    {
                        localamplitudeArray = amplitudeArrayLog;
                    }
                    break;
                case StateForPlot.dbm:
                    localamplitudeArray = convertToLogdBm();
                    break;
                case StateForPlot.dbu:
                    localamplitudeArray = convertToLogdBu();
                    break;
                default:
                    localamplitudeArray = null;
                    break;
            }
            return localamplitudeArray;
        }

        /// <summary>
        /// Convert to LOGpmtodB data of the FFT
        /// </summary>
        /// <returns></returns>
        private double[] ConverToLog()
        {
            // The reference is reset to 1 here because the dBm and dBu paths leave their own
            // reference in the shared field.
            refVfordB = 1.00;
            return LogConvertion();
        }

        /// <summary>
        /// Convert linear data to log data for plotting on dB or dBm scaling
        /// </summary>
        /// <returns></returns>
        private double[] LogConvertion()
        {
            if (amplitudeArray != null)
            {
                double[] logArray = new double[amplitudeArray.Length];
                for (int amplitudeIndex = 0; amplitudeIndex < amplitudeArray.Length; amplitudeIndex++)
                {
                    if (amplitudeArray[amplitudeIndex] <= 0)
                    {
                        // Bins with no positive amplitude get Double.MaxValue as a marker value
                        // instead of minus infinity. Anything plotting or scanning the log array
                        // must treat that value as "no level".
                        logArray[amplitudeIndex] = LOG_NEG_ZERO;
                    }
                    else
                    {
                        logArray[amplitudeIndex] = RMStodB(amplitudeArray[amplitudeIndex], refVfordB);
                    }
                }
                return logArray;
            }
            return null;

        }

        public double RMStodB(double rmsVal, double refVfordB)
        {
            double dB = 0;
            // Zero or negative input returns 0 dB rather than a log of a non-positive number.
            // LogConvertion never reaches this case because it substitutes LOG_NEG_ZERO first.
            if (rmsVal > 0)
            {
                // LN_2_LOG is 1/ln(10), so the product is log10 of the peak value times the
                // reference. The 3 dB subtracted turns that peak figure back towards an RMS one.
                // Example: rms 1 V with reference 1 gives 20*log10(1.414) = 3.01, minus 3, which
                // is about 0.01 dB.
                dB = (20 * ((Math.Log(rmsVal * Math.Sqrt(2) * refVfordB)) * LN_2_LOG)) - 3;
            }
            return dB;
        }


        /// <summary>
        /// Convert amplitude to dBm
        /// </summary>
        /// <returns></returns>
        private double[] convertToLogdBm()
        {
            // The amplitudes are RMS, and 0.2236 V RMS is 1 mW into 50 ohm, so that RMS gives 0 dBm:
            // 0.2236 * 1.414 * 4.472 = 1.414, which is 3.01 - 3, or about 0 dB. The shared
            // refVfordB field is overwritten on every call.
            refVfordB = (1 / 0.2236); // 0.223607 V RMS
            return LogConvertion();
        }

        /// <summary>
        /// Convert amplitude to dBu
        /// </summary>
        /// <returns></returns>
        private double[] convertToLogdBu()
        {
            // The reference scales volts to microvolts. Example: rms 1e-6 V gives an argument of
            // 1.414, which is 3.01 - 3, or about 0 dB.
            refVfordB = 1e6; // microvolts
            return LogConvertion();
        }

        /// <summary>
        /// # IEEE Standard 1057 - 1994
        /// # peak label + default
        /// </summary>
        private void convertToPeak()
        {
            // This scales the amplitude array in place, so calling it twice multiplies by sqrt(2)
            // twice.
            for (int amplitudeIndex = 0; amplitudeIndex < amplitudeArray.Length; amplitudeIndex++)
            {
                amplitudeArray[amplitudeIndex] = SQRT_TWO * amplitudeArray[amplitudeIndex];
            }
        }

        /// <summary>
        /// # IEEE Standard 1057 - 1994
        /// # rms
        /// </summary>
        private void convertToRms()
        {
            // This divides the amplitude array in place. It undoes convertToPeak only if run once
            // after it.
            for (int amplitudeIndex = 0; amplitudeIndex < amplitudeArray.Length; amplitudeIndex++)
            {
                amplitudeArray[amplitudeIndex] = amplitudeArray[amplitudeIndex] / SQRT_TWO;
            }
        }

        public double DCRMS
        {
            get { return mDCRms; }
            set
            {
                mDCRms = value;
            }
        }

        /// <summary>
        /// Get the Sorted Array in the decending order
        /// </summary>
        public double[] SortedArrayAmpl
        {
            get
            {
                // The peak arrays are built lazily and rebuilt only after Measurement clears them
                // to null.
                if (sortedArrayAmpl == null)
                {
                    GetSortedArray();
                }
                return sortedArrayAmpl;
            }
        }

        /// <summary>
        /// Get the Sorted Array Frequency Domain Array in the decending order
        /// </summary>
        public double[] SortedArrayFreq
        {
            get
            {
                if (sortedArrayFreq == null)
                {
                    GetSortedArray();
                }
                return sortedArrayFreq;
            }
        }

        /// <summary>
        /// X component of FFT - FrequencyArray
        /// </summary>
        public double[] FrequencyArray
        {
            get
            {
                return frequencyArray;
            }
        }

        /// <summary>
        /// Get the dB value need to plot the dots on the FFT
        /// </summary>
        public double[] SortedArraydB
        {
            get
            {
                return sortedArraydB;
            }
        }

        /// <summary>
        /// Sorting Data in the decending order
        /// </summary>
        /// <returns></returns>
        private double[] GetSortedArray()
        {
            if (amplitudeArray != null)
            {
                List<double> arrayList = amplitudeArray.ToList();
                double max = 0;
                double index = 0;
                // At most ten peaks are reported. Fewer are reported when the amplitude array is
                // shorter.
                int maxPeakCount = System.Math.Min(10, amplitudeArray.Length);
                sortedArrayAmpl = new double[maxPeakCount];
                sortedArrayFreq = new double[maxPeakCount];
                sortedArrayIndexes = new int[maxPeakCount];
                sortedArraydB = new double[maxPeakCount];
                // A range holding no bin (start and stop within one bin) reports no peaks.
                if (maxPeakCount > 0)
                {
                    sortedArrayAmpl[0] = arrayList[0];
                    sortedArrayFreq[0] = frequencyArray[0];
                    sortedArrayIndexes[0] = (int)index;
                    // The first bin is zeroed before the search, so it can never be chosen as a peak.
                    // The values pre-filled at slot 0 are overwritten by the first loop pass.
                    arrayList[0] = 0;
                }

                for (int i = 0; i < maxPeakCount; i++)
                {
                    // Each pass takes the current maximum and then zeroes it, so the next pass
                    // finds the next-largest value. With equal values, IndexOf picks the lowest
                    // index first. Once all positive values are used up, the remaining slots
                    // repeat the first zero entry.
                    max = arrayList.Max();
                    index = arrayList.IndexOf(max);
                    sortedArrayAmpl[i] = max;
                    // The peak dB values always use a 1 V reference, whatever scale was last
                    // plotted.
                    sortedArraydB[i] = RMStodB(max, 1);
                    sortedArrayFreq[i] = frequencyArray[(int)index];
                    sortedArrayIndexes[i] = (int)index;
                    arrayList[(int)index] = 0;
                }
            }
            return sortedArrayAmpl;
        }

        /// <summary>
        /// Index values in the sored array for the peak values
        /// </summary>
        public int[] SortedArrayIndex
        {
            get
            {
                // This checks sortedArrayFreq because all four peak arrays are assigned together.
                if (sortedArrayFreq == null)
                {
                    GetSortedArray();
                }
                return sortedArrayIndexes;
            }
        }

        /// <summary>
        /// Resolution Bandwidth -user can input the desired value as a parameter  
        /// </summary>
        public double ResolutionBandwidth
        {
            get
            {
                return RBW;
            }
            set
            {
                RBW = value;
            }
        }

        /// <summary>
        /// Property to get the AmplitudeArray
        /// </summary>
        public double[] AmplitudeArray
        {
            get
            {
                return amplitudeArray;
            }
        }

        /// <summary>
        /// Property to get the amplitude array
        /// </summary>
        public double[] yArray
        {
            get
            {
                return AmplitudeArray;
            }
        }

        /// <summary>
        /// Property to get the frequency array
        /// </summary>
        public double[] xArray
        {
            get
            {
                return FrequencyArray;
            }
        }

        /// <summary>
        /// Property to get the FFT Array
        /// </summary>
        public double[] FFTArray
        {
            get
            {
                return fftArray;
            }
        }

        /// <summary>
        /// Property to get/set the selected PoE filter
        /// </summary>
        public string SelectedPoEFilter
        {
            get { return selectedPoEFilter; }
            set { selectedPoEFilter = value; }
        }

        /// <summary>
        /// Property to get the true or false from the Filter Checkbox
        /// </summary>
        public bool FilterCheckbox
        {
            get { return filterCheckbox; }
            set { filterCheckbox = value; }
        }

        /// <summary>
        /// Property to get the peak to peak values for the POE filters
        /// </summary>
        public double PoEFilterdPeaktoPeak
        {
            get { return poEFilterdPeaktoPeak; }
            set { poEFilterdPeaktoPeak = value; }
        }

        [BeltaraScriptable("SpectralAnalysisAlgorithm")]
        public void SpectralAnalysisAlgorithm(
            ISettings settings,
           IRange context,
           IResultCollection output,
           INormalizedVector volWave)
        {

            // The script entry point works on a new instance, so the settings and results here do
            // not touch this object's fields.
            var spectralAnalysisAlgorithmClass = new SpectralAnalysisAlgorithmClass();

            if (settings != null)
            {
                spectralAnalysisAlgorithmClass.ResolutionBandwidth = settings.GetNumber("", "rbw", 0);
                spectralAnalysisAlgorithmClass.StartFrequency = settings.GetNumber("", "startfrequency", 0);
                spectralAnalysisAlgorithmClass.StopFrequency = settings.GetNumber("", "stopfrequency", 0);
                spectralAnalysisAlgorithmClass.Window = settings.GetString("", "window", "Rectangular");
            }
            SpectralResolutionBandwidth.GetRBW();
            var settings1 = new Settings();

            spectralAnalysisAlgorithmClass.VoltageWaveform = volWave;
            // The analysed range is the whole record, as the measurement sets it without cursor
            // gating.
            spectralAnalysisAlgorithmClass.ValidateAndApplyCursorGating(volWave);
            spectralAnalysisAlgorithmClass.Execute();
            // The measurement makes a new output collection, so its results are copied into the
            // caller's.
            if (output != null && spectralAnalysisAlgorithmClass.Output != null)
            {
                foreach (Result r in spectralAnalysisAlgorithmClass.Output)
                    output.Add(r);
                output.VUnits = spectralAnalysisAlgorithmClass.Output.VUnits;
                output.Commit();
            }

        }

        /// <summary>
        /// Function to call the Measurement Class
        /// </summary>
        /// <returns></returns>
        public override MeasurementStatus Execute()
        {
            Measurement();
            return MeasurementStatus.Pass;
        }

        /// <summary>
        /// Used to clear the output
        /// </summary>
        /// <returns></returns>
        public override bool ClearResults()
        {
            frequencyArray = null;
            amplitudeArray = null;
            amplitudeArrayLog = null;
            mOutput.Clear();
            return true;
        }

        /// <summary>
        /// Property to get the true or false from the DC Block Checkbox
        /// </summary>
        public bool DcBlock
        {
            get { return dcBlock; }
            set { dcBlock = value; }
        }

        /// <summary>
        /// Property to get freqResolutionMatch
        /// </summary>
        public bool FreqResolutionMatch
        {
            get { return freqResolutionMatch; }
            set { /*do nothing*/ }
        }

        /// <summary>
        /// Polynomial function to compute the peak to peak value of the filters
        /// </summary>
        /// <param name="COEFF">Poynomial Coefficients</param>
        /// <returns></returns>
        public double PoEfiterFun(double[] COEFF)
        {
            double y = 0; // local variable for storing the filter data values.
            double maxF = Double.MinValue;
            double minF = Double.MaxValue;
            double l = 0;
            int i;
            int j;

            double n = COEFF.ToArray().Length;
            double m = mVoltageWaveform.ToArray().Length;

            // The PoE filters only run at a sample rate of 3.125 MHz, rounded to the hertz as the
            // measurement's sampling rate is. At any other rate the result is 0.
            if (Math.Round(1 / mVoltageWaveform.Horizontal.Spacing) == 3.125e6)//500Hz to 10MHz
            {
                // Output starts at sample n, so every output uses a full window of n past input
                // samples. This skips the filter's start-up region.
                for (i = (int)n; i < m; i++)
                {
                    y = 0;
                    for (j = 0; j < n; j++)
                    {
                        if ((i - j) < 0 || (i - j) > m)
                        {
                            break;
                        }
                        // This is a direct FIR convolution: y[i] = sum over j of COEFF[j] * x[i -
                        // j]. The coefficient tables are symmetric, which gives a linear-phase
                        // response.
                        y = y + COEFF[j] * mVoltageWaveform[i - j];
                    }
                    if (i > (n - 1) && i < m) // condition for filter delay phases
                    {
                        if (y > maxF)
                        {
                            maxF = y;
                        }
                        if (y < minF)
                        {
                            minF = y;
                        }
                    }
                }
                // The peak-to-peak value is the spread between the largest and smallest filtered
                // output. If the waveform is no longer than the filter, no output is produced and
                // this stays at its starting extremes.
                l = maxF - minF;
            }
            else
            {
                l = 0;
            }
            return l;
        }

        /// <summary>
        /// Measurement and FFT Calcultation
        /// </summary>
        public void Measurement()
        {
            m_status = false;
            // Validation runs before any field is reset. If it throws, the results of the previous
            // run are left in place.
            ValidateWaveform(mVoltageWaveform);

            // These are cleared so that the lazy peak properties and the plot arrays cannot return
            // data from the previous run.
            sortedArrayAmpl = null;
            sortedArrayFreq = null;
            amplitudeArray = null;
            amplitudeArrayLog = null;
            frequencyArray = null;

            mOutput = new ResultCollection();
            mOutput.Name = "SpectralAnalysisAlgorithm";

            double halfSR;

            // The length is a sample count taken from the analysed index range, not a time.
            waveformLength = (mStopIndex - mStartIndex); //time length of the waveform * use stop and start index*
            singleSideLength = waveformLength / 2;
            samplingRate = Math.Round(1 / mVoltageWaveform.Horizontal.Spacing); // sampling frequency of the signal 
            halfSR = samplingRate / 2;

            // The stop frequency is clamped to half the sample rate, because single-sided bins
            // above that point repeat the spectrum.
            if (StopFrequency > halfSR)
            {
                stopFrequency = halfSR;
            }

            // spectral analysis
            frequencyResolution = samplingRate / waveformLength;

            acquisitionduration = waveformLength / (samplingRate); // measuring length of the signal

            // A stop frequency below one bin leaves no usable range. The message "1784" is an
            // error code, not text.
            if (stopFrequency < frequencyResolution)
            {
                //frequencyResolution Error
                throw new Exception("1784");
            }

            SpectralResolutionBandwidth rbw = SpectralResolutionBandwidth.GetRBW();
            double[] rbwList = rbw.RBWS;
            bool doNotChange = false;
            // The RBW list is computed only when the shared instance has none yet.
            if (rbwList == null)
            {
                rbw.ComputeRBW(startFrequency, stopFrequency, window, out doNotChange);
                rbwList = rbw.RBWS;
            }

            // The PoE check is separate from the FFT and always filters the unmodified waveform.
            if (filterCheckbox)
            {
                if (selectedPoEFilter == "PoE 500Hz")
                {
                    PoEFilterdPeaktoPeak = PoEfiterFun(PoE500Hz);
                }
                else if (selectedPoEFilter == "PoE 500Hz-150KHz")
                {
                    PoEFilterdPeaktoPeak = PoEfiterFun(PoE500Hzto150KHz);
                }
                else if (selectedPoEFilter == "PoE 150KHz-500KHz")
                {
                    PoEFilterdPeaktoPeak = PoEfiterFun(PoE150KHzto500Khz);
                }
                else if (selectedPoEFilter == "PoE 500KHz-1MHz")
                {
                    PoEFilterdPeaktoPeak = PoEfiterFun(PoE500KHzto1MHz);
                }
            }

            #region FFT Implementation

            FftZeroFillMixedRadix fft = null;
            // The FFT length equals the sample count, so the bin spacing matches
            // frequencyResolution.
            FftHandler fftPackage = new FftHandler((int)waveformLength);
            fft = fftPackage.FftZeroFillMixedRadix;
            fft.setFftLength((int)waveformLength);

            windowSelector = fftPackage.WindowSelector;

            INormalizedVector localVoltageWaveform;
            // DC blocking subtracts the mean from a copy of the waveform. mVoltageWaveform itself
            // is left unchanged, so pkpk and the PoE filter still see the DC offset.
            if (dcBlock)
            {
                double[] localArray = mVoltageWaveform.ToArray();
                IResultCollection tempResultCollection = new ResultCollection();
                for (int i = 0; i < localArray.Length; i++)
                {
                    tempResultCollection.Add(new Result(0, 0, 0, localArray[i]));
                }
                double mean = ((IStatistics)tempResultCollection).Mean;
                for (int i = 0; i < localArray.Length; i++)
                {
                    localArray[i] = localArray[i] - mean;
                }
                localVoltageWaveform = new NormalizedVector(localArray);
            }
            else
            {
                localVoltageWaveform = mVoltageWaveform;
            }

            // Any window name containing "beltara", in any case, is passed to the window selector
            // as "pickerd". The field itself is overwritten, so the Window property reads back the
            // new name.
            if (window.ToLower().Contains("beltara"))
            {
                window = "pickerd";
            }
            // If the FFT fails, the method returns with m_status false and the amplitude and
            // frequency arrays still null.
            try
            {
                windowSelector.Type = window;
                fft.SampleRate = samplingRate;

                fft.execute(localVoltageWaveform, windowSelector);

                // Real and imgainary
                FFTReal = fft.getRealX();
                FFTImag = fft.getImagX();
            }
            catch (Exception)
            {
                m_status = false;
                return;
            }

            #endregion

            // freqResolutionMatch is only ever cleared here and is never set back to true in this
            // class. Once a mismatch occurs, it stays reported on this instance.
            if (frequencyResolution > (stopFrequency - startFrequency) || stopFrequency > (frequencyResolution * FFTReal.Length / 2))
            {
                freqResolutionMatch = false;
            }
            // A negative start frequency is treated as 0.
            startFrequency = (startFrequency < 0) ? 0 : startFrequency;
            // When start is not below stop, both indices keep whatever values they had from an
            // earlier run.
            if (startFrequency != stopFrequency && stopFrequency > startFrequency)
            {
                // The start rounds down and the stop rounds to the nearest bin. Example: at 1000
                // Hz resolution, start 2500 Hz gives index 2 and stop 10400 Hz gives index 10.
                startIndexf = Math.Floor(startFrequency / frequencyResolution);
                stopIndexf = Math.Round(stopFrequency / frequencyResolution);

                if (stopIndexf > FFTReal.Length)
                {
                    stopIndexf = FFTReal.Length;
                }
            }

            fftArray = new double[FFTReal.Length];
            fftArray[0] = Math.Sqrt((FFTReal[0] * FFTReal[0]) + (FFTImag[0] * FFTImag[0])); // DC: its level is its RMS

            for (int i = 1; i < FFTReal.Length; i++)
            {
                // Each value is the complex magnitude divided by sqrt(2), which gives RMS rather
                // than peak amplitude.
                fftArray[i] = Math.Sqrt((FFTReal[i] * FFTReal[i]) + (FFTImag[i] * FFTImag[i])) / Math.Sqrt(2); // normalized amplitude RMS
            }

            // Bin 0 is the DC term. It is stored separately for DCRMS.
            mDCRms = fftArray[0];

            StartStopRangeResults(fftArray, frequencyResolution, startIndexf, stopIndexf, out amplitudeArray, out frequencyArray);
            // Peak-to-peak is measured on the raw waveform, with DC included even when DC block is
            // on.
            pkpk = mVoltageWaveform.ToArray().Max() - mVoltageWaveform.ToArray().Min();

            GetSortedArray();
            if (sortedArrayFreq.Length > 0)
            {
                for (int i = 0; i < sortedArrayFreq.Length; i++)
                {
                    // Only the peak frequencies go into the result collection, which is why its
                    // units are Hz.
                    mOutput.Add(new Result(0, 0, 0, sortedArrayFreq[i]));
                }
            }
            mOutput.VUnits = "Hz";
            mOutput.Commit();
            m_status = true;
        }


        /// <summary>
        /// Mean of the time domain signal
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        private double GetMean(INormalizedVector v)
        {
            double sum = 0;

            if (v == null || v.Count == 0)
                return 0.0;

            for (int i = 0; i < v.Count; i++)
            {
                sum = sum + v[i];
            }

            return 0.0;
        }

        /// <summary>
        /// Function to measure the bandwidth constant for different window types
        /// </summary>
        /// <param name="windowType">windowType</param>
        /// <returns>Constant bandwidth value for the chosen window</returns>
        public double setWindowBandWidthConstant(string windowType)
        {
            // Names are matched case-sensitively. Any name not listed, including an empty one,
            // keeps the Rectangular value 0.88.
            double windowBWConstant = 0.88;
            switch (windowType)
            {
                case "Rectangular":
                    windowBWConstant = 0.88;
                    break;
                case "Hamming":
                    windowBWConstant = 1.3;
                    break;
                case "Hanning":
                    windowBWConstant = 1.44;
                    break;
                case "Black-Harris":
                    windowBWConstant = 1.92;
                    break;
                case "Gaussian":
                    windowBWConstant = 2;
                    break;
                case "Flattop2":
                    windowBWConstant = 3.8;
                    break;
                case "Kaiser-Bessel":
                    windowBWConstant = 1.72;
                    break;
                case "BeltaraExp":
                    windowBWConstant = 2.4;
                    break;
            }
            return windowBWConstant;
        }



        /// <summary>
        /// To get the Results
        /// </summary>
        /// <param name="fftArray">Array of complex numbers from the FFT </param>
        /// <param name="frequencyResolution">Resolution Bandwidth =  start stop frequency / fftArray.length</param>
        /// <param name="startIndex">Start Frequency / Resolution Bandwitdh</param>
        /// <param name="stopIndex">Stop Frequency / Resolution Bandwitdh</param>
        /// <param name="amplitudeArray">Amplitude FFT Result </param>
        /// <param name="frequencyArray">Frequency intervals</param>
        public void StartStopRangeResults(double[] fftArray, double frequencyResolution, double startIndex, double stopIndex, out double[] amplitudeArray, out double[] frequencyArray)
        {
            if (fftArray == null || fftArray.Length == 0)
            {
                amplitudeArray = null;
                frequencyArray = null;
                return;
            }
            double rangeLength = (stopIndex - startIndex);
            // The output is capped at half the FFT length, so it never reaches the mirrored upper
            // half. Example: indices 0 to 10 with a 1000-point FFT give 10 bins, at 0 to 9 times
            // the resolution.
            int length = System.Math.Min((int)rangeLength, fftArray.Length / 2);
            double[] localAmplitudeArray = new double[length];
            double[] localFrequencyArray = new double[length];
            int index = (int)startIndex;
            for (int i = 0; i < length; i++)
            {
                // The value is doubled to fold the mirrored negative-frequency half into a
                // single-sided amplitude. DC has no mirror, so bin 0 is halved back.
                localAmplitudeArray[i] = 2 * fftArray[index];
                if (index == 0)
                {
                    localAmplitudeArray[i] = localAmplitudeArray[i] / 2;
                }
                localFrequencyArray[i] = index * frequencyResolution;
                index++;
            }
            amplitudeArray = localAmplitudeArray;
            frequencyArray = localFrequencyArray;
        }
    }
}
