/*
 * Holds plot data for "on" and "off" cycles: paired X and Y array lists for all cycles and for
 * individual cycles, per-state cycle counts, and a flag marking data as present. The constructor
 * creates every list empty, and ClearData empties the same lists in place and clears the flag, so
 * outside references to them stay valid.
 */
using System.Collections.Generic;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    public class SwlPlotDtata
    {
        /// <summary>
        /// Starts false by default; within this class only ClearData writes it.
        /// </summary>
        public bool DataAvailable;
        public IList<double[]> XAllCyclesOn;
        public IList<double[]> YAllCyclesOn;

        public IList<double[]> XIndCyclesOn;
        public IList<double[]> YIndCyclesOn;

        public IList<double[]> XAllCyclesOff;
        public IList<double[]> YAllCyclesOff;

        public IList<double[]> XIndCyclesOff;
        public IList<double[]> YIndCyclesOff;

        public IList<int> cycleCountOn;
        public IList<int> cycleCountOff;

        public SwlPlotDtata()
        { 
          XAllCyclesOn = new List<double[]>();
          YAllCyclesOn = new List<double[]>();

          XIndCyclesOn = new List<double[]>();
          YIndCyclesOn = new List<double[]>();

          XAllCyclesOff = new List<double[]>();
          YAllCyclesOff = new List<double[]>();

          XIndCyclesOff = new List<double[]>();
          YIndCyclesOff = new List<double[]>();

          cycleCountOn = new List<int>();
          cycleCountOff = new List<int>();
        }

        public void ClearData()
        {
          XAllCyclesOn.Clear();
          YAllCyclesOn.Clear();

          XIndCyclesOn.Clear();
          YIndCyclesOn.Clear();

          XAllCyclesOff.Clear();
          YAllCyclesOff.Clear();

          XIndCyclesOff.Clear();
          YIndCyclesOff.Clear();

          cycleCountOn.Clear();
          cycleCountOff.Clear();

          DataAvailable = false;
        }
    }
}
