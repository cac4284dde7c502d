using System;
using System.Collections.Generic;
using System.Linq;
using Zalrotor.Scope.ISDBClient;

namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
  /// <summary>
  /// This class is used to calculate the RBW
  /// </summary>
  public class SpectralResolutionBandwidth
  {
    /// <summary>
    /// Single shared instance handed out by GetRBW; creation is not synchronized.
    /// </summary>
    static SpectralResolutionBandwidth rBW;
    double horizontalSampleRate;
    double horizontalRecordLength;
    double horizontalScale;
    double[] sampligrates;
    double[] recordlengths;
    double[] rbwS;

    private SpectralResolutionBandwidth()
    {
    }

    /// <summary>
    /// Method for SpectralResolutionBandwidth Class
    /// </summary>
    /// <returns>SpectralResolutionBandwidth</returns>
    public static SpectralResolutionBandwidth GetRBW()
    {
      if (rBW == null)
      {
        rBW = new SpectralResolutionBandwidth();
        return rBW;
      }
      return rBW;
    }   
     
    /// <summary>
    /// Get/Set Acquired Horizontal Sample Rate 
    /// </summary>
    private double HorizontalSampleRate
    {
      get
      {     
        // Each read fetches the live instrument parameter, so the value reflects current hardware
        // settings.
        horizontalSampleRate = (CISDBClient.ISDBParameter["horzCmdr.mainSpectralSampleRate"]).lValue;
        return horizontalSampleRate;
      }
      set
      {
        (CISDBClient.ISDBParameter["horzCmdr.mainSpectralSampleRate"]).lValue = (long)value;
        horizontalSampleRate = (CISDBClient.ISDBParameter["horzCmdr.mainSpectralSampleRate"]).lValue;
      }
    }

    /// <summary>
    /// Get/Set Horizontal Record Length
    /// </summary>
    private double HorizontalRecordLength
    {
      get
      {
        horizontalRecordLength = (CISDBClient.ISDBParameter["horzCmdr.mainRecLength"]).lValue;
        return horizontalRecordLength;
      }
      set
      {
        (CISDBClient.ISDBParameter["horzCmdr.mainRecLength"]).lValue = (long)value;
        horizontalRecordLength = (CISDBClient.ISDBParameter["horzCmdr.mainRecLength"]).lValue;
      }
    }

    /// <summary>
    /// Get/Set Horizontal Time Scale
    /// </summary>
    private double HorizontalScale
    {
      get
      {     
        horizontalScale = (CISDBClient.ISDBParameter["horzCmdr.mainTimePerDiv"]).lValue;
        return horizontalScale;
      }
      set
      {
        (CISDBClient.ISDBParameter["horzCmdr.mainTimePerDiv"]).lValue = (long)value;
        horizontalScale = (CISDBClient.ISDBParameter["horzCmdr.mainTimePerDiv"]).lValue;
      }
    }

    /// <summary>
    /// Based on window type, the normalized window bandwidth constant will be defined
    /// </summary>
    /// <param name="windowType">window type</param>
    /// <returns>normalized window bandwidth constant</returns>
    public double setWindowBandWidthConstant(string windowType)
    {
      // Unknown window names fall back to the Rectangular constant.
      double NWT; // Normalized Window Type
      switch (windowType)
      {
        case "Rectangular":
          NWT = 0.88;
          break;

        case "Hamming":
          NWT = 1.3;
          break;

        case "Hanning":
          NWT = 1.44;
          break;

        case "Black-Harris":
          NWT = 1.92;
          break;

        case "Gaussian":
          NWT = 2;
          break;

        case "Flattop2":
          NWT = 3.8;
          break;

        case "Kaiser-Bessel":
          NWT = 1.72;
          break;

        case "BeltaraExp":
          NWT = 2.4;
          break;

        default:
          NWT = 0.88; // Rectangular
          break;
      }
      return NWT;
    }

    public double[] SampligRates
    {
      get { return sampligrates; }

    }

    public double[] Recordlengths
    {
      get { return recordlengths; }

    }

    public double[] RBWS
    {
      get { return rbwS; }

    }

    /// <summary>
    /// based on the formulae RBW is calculated
    /// </summary>
    /// <param name="startFrequency">user start frequency window</param>
    /// <param name="stopFrequency">user stop frequency window</param>
    /// <param name="window">window type</param>
    /// <param name="isRBWComputed">set to true when at least one RBW is computed</param>
    /// <returns>RBW values</returns>
    public double[] ComputeRBW(double startFrequency,double stopFrequency,string window,out bool isRBWComputed)
    {
      // Sample rate is taken as 2.5 times the stop frequency.
      double fmax = 2.5* stopFrequency;
      double twt;
      // Required acquisition time is two periods of the start frequency; a non-positive start
      // frequency uses 1 s.
      if (startFrequency > 0) 
        twt = 2 * (1 / startFrequency); 
      else
      twt = 1;                        // for spectral trigger device

    double maxrecordL = 12500000;     // for 4chanel we have 12500000 
      
      IList<double> fsr = new List<double>();
      IList<double> rl = new List<double>();
      IList<double> rtpt = new List<double>();
      IList<double> rrbw = new List<double>();

      isRBWComputed = false;
      // Doubling record lengths from 1000 up to the limit; each length that spans the required
      // time yields an RBW of sample rate over length, e.g. 2.5 kHz over 1000 samples gives 2.5
      // Hz.
      for (int rs = 1000; rs <= maxrecordL; rs *= 2)
      {

        double periodInSec = rs / fmax;
        if (periodInSec >= twt)
        {
          rrbw.Add(fmax / rs);
          fsr.Add(fmax);
          rl.Add(rs);
          
          isRBWComputed = true;
        }
      }

      // These arrays keep only the doubling-loop results; entries appended afterwards appear in
      // rbwS alone.
      sampligrates = fsr.ToArray<double>();
      recordlengths = rl.ToArray<double>();
      rbwS = rrbw.ToArray<double>();
      
        double nbwt = setWindowBandWidthConstant(window);
 
        double[] rbwList = { 50, 62.5, 78.13, 100, 125, 156.25, 200, 250, 312.5, 390.63, 400, 
      500, 625, 781.25, 1000, 1250, 1560, 2000, 2500, 3130, 3910, 4000, 5000, 6250, 7810, 10000,
      12500, 15630, 20000, 25000, 31250, 39060, 50000, 62500, 78130, 100000, 125000, 156250, 200000,
      244140, 250000, 312500, 390630, 500000, 625000, 781250, 1000000, 1220000, 1250000, 1560000, 1950000, 
      2440000, 2500000, 3130000, 3910000, 4880000, 5000000, 6250000, 7810000, 9770000, 12500000, 15630000, 
      19530000, 25000000, 31250000, 39060000, 62500000, 78130000, 125000000, 156250000, 250000000, 312500000,
      625000000, 781250000, 1250000000, 1560000000, 3130000000, 6250000000, 12500000000, 25000000000, 50000000000,
      100000000000};

        // compute record length for below fs values based on surf script 
        double[] fr = {2000,5000,10000,20000,50000,100000,200000,500000,1000000,2000000}; 
        
        // Offset of rbwList, corresponding to 2 times the stop frequency
        int startIndex = 0;         
        // Finds the first table entry at least twice the stop frequency; the index is read before
        // the length check.
        while (!(rbwList[startIndex] >= (2 * stopFrequency)) && (startIndex <rbwList.Length))
        { startIndex++; }

        double lastRBW = 0;
        for (int i = 0; i < fr.Length; i++)
        {
          // One entry per listed sample count, dividing that RBW entry by the count minus one.
          lastRBW = rbwList[startIndex] / (fr[i]-1);           // the last one is for one sample      
          
         rrbw.Add(lastRBW);
         rl.Add(fr[i]);

        }
        rbwS = rrbw.ToArray<double>();

      return rbwS;
 }

}

}
