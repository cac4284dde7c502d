/*
 * Holds the inputs and results of one inrush-current or capacitance measurement and turns them
 * into tables and plot series. The caller sets the waveforms, reference, hysteresis and result
 * arrays through the properties. getResultTableInrush and getResultTableCapacitance then build a
 * DataTable from PeakValues or MeanValues, and each call replaces ResultTable. GetPlotDataX and
 * GetPlotDataY return plot series one call at a time through the shared plotCount cursor. A call
 * with key 0 restarts the cursor, and each later nonzero-key call to either method moves it on by
 * one, so the order of calls across both methods decides which series comes back.
 */
using System;
using System.Collections.Generic;
using Beltara.Scope.Support;
using System.Diagnostics;
using Beltara.Scope.Applications.Common.Utils;
using System.Drawing;
using System.Data;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
	public class InrushCurrrentData
	{
		private Meas meas;

		private INormalizedVector voltageWaveform;

		private INormalizedVector currentWaveform;

		private double reference;

		private double hyst;

		private bool meas_status;

		private IResultCollection output;

		/// <summary>
		/// The list properties start as empty lists, so their getters return a non-null list until
		/// a setter stores null.
		/// </summary>
		private IList<double[]> instCharge = new List<double[]>();

		private IList<double[]> accCharge = new List<double[]>();

		private IList<double[]> instCap = new List<double[]>();

		private IList<double[]> accCap = new List<double[]>();

		private double peak_peak_current;

		private int[] startIndexes;

		private int[] stopIndexes;

		private IList<double[]> inrushCycles = new List<double[]>();

		private IList<double[]> timeBaseInrushCycles = new List<double[]>();

		private DataTable resultTable;

		/// <summary>
		/// Stays null until PeakValues is set, and getResultTableInrush treats null as meaning no
		/// measurement has run yet.
		/// </summary>
		private double[] peakValues;

		private double[] meanValues;

		private int[] peakIndexes;

		private double[] plotDataY;

		private double[] plotDataX;

		private double[] capacitance;

		private double[] charge;

		private double[] xAxis;

		private IList<double[]> timeBase = new List<double[]>();

		/// <summary>
		/// Cursor shared by GetPlotDataX and GetPlotDataY. A key-0 call sets it to 0, and after
		/// that it counts the nonzero-key calls made to either method.
		/// </summary>
		private int plotCount;

		/// <summary>
		/// The value of m is cast directly to Meas; if it is Capacitance, both plot methods later
		/// return null for every key.
		/// </summary>
		public InrushCurrrentData(int m)
		{
			meas = (Meas)m;
			meas_status = false;
		}

		public INormalizedVector VoltageWaveform
		{
			get
			{
				return voltageWaveform;
			}
			set
			{
				voltageWaveform = value;
			}
		}

		public INormalizedVector CurrentWaveform
		{
			get
			{
				return currentWaveform;
			}
			set
			{
				currentWaveform = value;
			}
		}

		public double Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}

		public double Hysterysis
		{
			get
			{
				return hyst;
			}
			set
			{
				hyst = value;
			}
		}

		public bool Meas_status
		{
			get
			{
				return meas_status;
			}
			set
			{
				meas_status = value;
			}
		}

		public IResultCollection Output
		{
			get
			{
				return output;
			}
			set
			{
				output = value;
			}
		}

		public double PeakToPeakCurrent
		{
			get
			{
				return peak_peak_current;
			}
			set
			{
				peak_peak_current = value;
			}
		}

		public int[] StartIndexes
		{
			get
			{
				return startIndexes;
			}
			set
			{
				startIndexes = value;
			}
		}

		public int[] StopIndexes
		{
			get
			{
				return stopIndexes;
			}
			set
			{
				stopIndexes = value;
			}
		}

		public IList<double[]> InstCharge
		{
			get
			{
				return instCharge;
			}
			set
			{
				instCharge = value;
			}
		}

		public IList<double[]> AccCharge
		{
			get
			{
				return accCharge;
			}
			set
			{
				accCharge = value;
			}
		}

		public IList<double[]> InstCap
		{
			get
			{
				return instCap;
			}
			set
			{
				instCap = value;
			}
		}

		public IList<double[]> AccCap
		{
			get
			{
				return accCap;
			}
			set
			{
				accCap = value;
			}
		}

		public DataTable ResultTable
		{
			get
			{
				return resultTable;
			}
			set
			{
				resultTable = value;
			}
		}

		/// <summary>
		/// The text comes from a NumberToScientificFormatter built with 4, and a new formatter is
		/// created on each call.
		/// </summary>
		public string GetFormattedValue(double resultValue)
		{
			string value = string.Empty;
			NumberToScientificFormatter numToSciFormatter = new NumberToScientificFormatter(4);
			value = numToSciFormatter.stringForScopeValue(resultValue);

			return value;
		}

		/// <summary>
		/// Returns null and writes a trace message when PeakValues is unset; otherwise a new
		/// three-column table replaces ResultTable.
		/// </summary>
		public DataTable getResultTableInrush()
		{
			if (null == peakValues)
			{
				Trace.Write("Empty result array: run measurement");
				return null;
			}

			resultTable = new DataTable("Peaks Table");
			resultTable.Columns.Add("Count");
			resultTable.Columns.Add("Peak Index");
			resultTable.Columns.Add("Peak Value");
			int j = 1;

			// Count is 1-based, and Peak Index is the 0-based position in peakValues, not an entry
			// of PeakIndexes. For peakValues {2.5, 3.1} the rows are ("1","0",…) and ("2","1",…).
			for (int i = 0; i < peakValues.Length; i++)
			{
				resultTable.Rows.Add(new object[3] { j.ToString(), i.ToString(), GetFormattedValue(peakValues[i]).ToString() });
				j++;
			}
			return resultTable;
		}

		/// <summary>
		/// Mirrors getResultTableInrush over MeanValues with region labels. It also overwrites
		/// ResultTable, so the property holds whichever table was built last.
		/// </summary>
		public DataTable getResultTableCapacitance()
		{
			if (null == meanValues)
			{
				Trace.Write("Empty result array: run measurement");
				return null;
			}

			resultTable = new DataTable("Means Table");
			resultTable.Columns.Add("Count");
			resultTable.Columns.Add("Region Index");
			resultTable.Columns.Add("Mean Value");
			int j = 1;

			for (int i = 0; i < meanValues.Length; i++)
			{
				resultTable.Rows.Add(new object[3] { j.ToString(), i.ToString(), GetFormattedValue(meanValues[i]).ToString() });
				j++;
			}
			return resultTable;
		}

		public IList<double[]> InrushCycles
		{
			get
			{
				return inrushCycles;
			}
			set
			{
				inrushCycles = value;
			}
		}

		public IList<double[]> TimeBaseInrushCycles
		{
			get
			{
				return timeBaseInrushCycles;
			}
			set
			{
				timeBaseInrushCycles = value;
			}
		}

		public double[] PeakValues
		{
			get
			{
				return peakValues;
			}
			set
			{
				peakValues = value;
			}
		}

		public double[] MeanValues
		{
			get
			{
				return meanValues;
			}
			set
			{
				meanValues = value;
			}
		}

		public int[] PeakIndexes
		{
			get
			{
				return peakIndexes;
			}
			set
			{
				peakIndexes = value;
			}
		}

		public double[] PlotDataY
		{
			get
			{
				return plotDataY;
			}
			set
			{
				plotDataY = value;
			}
		}

		public double[] PlotDataX
		{
			get
			{
				return plotDataX;
			}
			set
			{
				plotDataX = value;
			}
		}


		public double[] Capacitance
		{
			get
			{
				return capacitance;
			}
			set
			{
				capacitance = value;
			}
		}

		public double[] Charge
		{
			get
			{
				return charge;
			}
			set
			{
				charge = value;
			}
		}

		public double[] XAxis
		{
			get
			{
				return xAxis;
			}
			set
			{
				xAxis = value;
			}
		}

		public IList<double[]> TimeBase
		{
			get
			{
				return timeBase;
			}
			set
			{
				timeBase = value;
			}
		}

		public double[] GetPlotDataX(int key)
		{
			// Null also for Capacitance measurements, and for a nonzero key once every TimeBase
			// entry has been given.
			if ((key != 0 && plotCount >= TimeBase.Count) || Meas.Capacitance == meas)
				return null;

			// Example with two TimeBase entries: key 0 gives plotDataX, and three nonzero calls
			// then give TimeBase[0], TimeBase[1] and null. The counter is incremented before
			// indexing, which is why the index is plotCount - 1.
			if (key == 0)
			{
				plotCount = 0;
				return plotDataX;
			}
			else
			{
				plotCount++;
				return TimeBase[plotCount - 1];
			}
		}

		/// <summary>
		/// Nonzero-key calls are bounded by TimeBase.Count but read from InstCap, so InstCap needs
		/// at least as many entries as TimeBase or the read goes past its end.
		/// </summary>
		public double[] GetPlotDataY(int key)
		{
			if ((key != 0 && plotCount >= TimeBase.Count) || Meas.Capacitance == meas)
				return null;

			// Key 0 returns the capacitance array, the Y counterpart of plotDataX from
			// GetPlotDataX.
			if (key == 0)
			{
				plotCount = 0;
				return capacitance;
			}
			else
			{
				plotCount++;
				return InstCap[plotCount - 1];
			}
		}
	}
}
