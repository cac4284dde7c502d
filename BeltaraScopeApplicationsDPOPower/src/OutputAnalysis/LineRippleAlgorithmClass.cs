using System;
using System.Diagnostics;
using Beltara.Scope.Support;
using System.Data;
using System.Linq;

namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis
{
  public class LineRippleAlgorithmClass : BasePowerAlgorithm
  {
    public LineRippleAlgorithmClass()
    {
      
    }

    /// <summary>
    /// Failures in Measurement are traced and stored in mStatus instead of being thrown.
    /// </summary>
    public override MeasurementStatus Execute()
    {
      try
      {
        Measurement();
        mStatus = MeasurementStatus.Pass;
      }
      catch (Exception ex)
      {
        Trace.Write(ex.Message);
        mStatus = MeasurementStatus.Error;
      }

      return mStatus;
    }


    public class abstractRippleAlgorithm : BasePowerAlgorithm
    {
      public override MeasurementStatus Execute()
      {
        // Only one source is used, so the current waveform is aliased to the voltage waveform
        // before validation.
        mCurrentWaveform = mVoltageWaveform;

        // Validate input Waveform
        ValidateWaveform(mVoltageWaveform);

        // compute FFT
        SpectralAnalysisAlgorithmClass spectralAlgorithm = new SpectralAnalysisAlgorithmClass();

        spectralAlgorithm.VoltageWaveform = mVoltageWaveform; 
        spectralAlgorithm.StartFrequency = 0;
        // Spectrum spans DC to ten times the line frequency, e.g. 0 to 500 Hz at 50 Hz.
        spectralAlgorithm.StopFrequency = 10 * centreFrequency;

        // fill in Window Type
        spectralAlgorithm.Window = "Rectangular";
        spectralAlgorithm.Execute();

        // compute fft array and frequency array
        amplitudeArray = spectralAlgorithm.FFTArray;

        double frequencyRes = spectralAlgorithm.FrequencyResolution;

        frequencyArray = new double[amplitudeArray.Length];

        for (int i = 0; i < amplitudeArray.Length; i++)
        {
          // Bin i lies at i times the resolution; bin 0 is DC.
          frequencyArray[i] = frequencyRes * i;
        }

        return MeasurementStatus.Pass;
      }

      double[] amplitudeArray;
      double[] frequencyArray;
      double centreFrequency = 50.0;

      public double[] AmplitudeArray
      {
        get { return amplitudeArray; }
        set { amplitudeArray = value; }
      }
      public double[] FrequencyArray
      {
        get { return frequencyArray; }
        set { frequencyArray = value; }
      }
      public double LineFrequency
      {
        get { return centreFrequency; }
        set { centreFrequency = value; }
      }

      DataTable rippleTable;
      public DataTable RippleTable
      {
        get { return rippleTable; }
        set { rippleTable = value; }
      }
    } // abstractRippleAlgorithm

    double[] amplitudeArray;
    double[] frequencyArray;
    double lineFrequency = 50;

    public double[] AmplitudeArray
    {
      get { return amplitudeArray; }
      set { amplitudeArray = value; }
    }
    public double[] FrequencyArray
    {
      get { return frequencyArray; }
      set { frequencyArray = value; }
    }
    public double LineFrequency
    {
      get { return lineFrequency; }
      set { lineFrequency = value; }
    }

    private void Measurement()
    {
        // Validate input Waveform
        ValidateWaveform(mVoltageWaveform);

        try
        {
            if (mOutput == null)
            {
                mOutput = new ResultCollection();
            }

            // Ripple is reported as the peak positive and negative deviation from the waveform
            // mean; e.g. samples 11, 9, 10 give mean 10, max +1 and min -1.
            double[] arrOutputValues = mVoltageWaveform.ToArray();
            IResultCollection resCol = new ResultCollection();

            for (int i = 0; i < arrOutputValues.Length; i++)
            {
                resCol.Add(new Result(0, 0, 0, arrOutputValues[i]));
            }

            double mean = resCol.Mean;

            for (int i = 0; i < arrOutputValues.Length; i++)
            {
                arrOutputValues[i] = arrOutputValues[i] - mean;
            }

            // Added the output to show max value in the result table
            mOutput.Add(new Result(0, 0, 0, arrOutputValues.Max()));
            // Added the second output to show min value in the result table
            mOutput.Add(new Result(0, 0, 0, arrOutputValues.Min()));

            mOutput.VUnits = mVoltageWaveform.Vertical.Units;
            mOutput.Commit();
        }
        catch (Exception ex)
        {
            // Commits whatever results exist so far even when the measurement fails midway.
            mOutput.Commit();
            Trace.WriteLine("waveform not available " + ex.Message);
        }
    }

    /// <summary>
    /// LineRipple measurement script. Calculates average of all points of waveform and then gives maximum and minimum values after substracting it from average 
    /// </summary>
    [BeltaraScriptable("LineRippleAlgorithm")]
    static public void LineRippleAlgorithm(ISettings settings, IRange context, IResultCollection output
         , INormalizedVector voltageWaveform)
    {
      if (output == null)
      {
        output = new ResultCollection();
      }

      output.Name = "LineRippleAlgorithm";

      if (voltageWaveform == null || voltageWaveform.Count == 0)
      {
        Trace.WriteLine("line ripple failed due to one of these reasons" +
        "output = null || voltageWaveform = null || voltageWaveform.Count =0");
        return;
      }
      LineRippleAlgorithmClass lineRipObj = new LineRippleAlgorithmClass();
     
      if (settings != null)
      {
        // LineFrequency defaults to 50 Hz when the setting is absent.
        lineRipObj.LineFrequency = (double)settings.GetNumber(output.Name, "LineFrequency", 50.0);
      }
      lineRipObj.VoltageWaveform = voltageWaveform;
      lineRipObj.Output = output;
      lineRipObj.Execute();
      // Execute has added the results to the caller's output.
      output = lineRipObj.Output;
    }

    /// <summary>
    /// Calculates the Number of samples to chop based on Number of cycles to chop
    /// </summary>
    /// <param name="waveform">Waveform </param>
    /// <param name="numberOfCycles">Number of cycles to chop</param>
    /// <returns>Number of samples to chop</returns>
    static private int WaveformChopper(INormalizedVector waveform, int numberOfCycles)
    {
      if (waveform != null && numberOfCycles > 0)
      {
        // Calculate the sampling rate, period, chop size
        int chopCount = 0;
        IResultCollection periodCollection = (IResultCollection)BeltaraScriptingEngineEx.Evaluate("source1.period", waveform);
        double timePerSample = waveform.Horizontal.Spacing;
        if (periodCollection != null)
        {
          // Samples to chop are the mean period times the cycle count divided by the sample
          // spacing; e.g. 20 ms, 3 cycles, 1 us spacing gives 60000.
          chopCount = (int)(periodCollection.Mean * numberOfCycles / timePerSample);
        }
        return ((chopCount < 0) ? 0 : chopCount);
      }
      else
      {
        return 0;
      }
    }
  } // LineRippleAlgorithmClass
} // namespace
