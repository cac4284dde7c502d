using System;
using System.Collections.Generic;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Base class for a PlotDataSource. Keeps track of data series
    /// and data limits.
    /// </summary>
    public class PlotDataSource : IPlotDataSource, IDisposable
    {
        #region Fields
        protected List<IDataSeries> dataSeriesList;
        #endregion

        #region Properties
        public double XDataMax
        {
            get { return xDataMax; }
        }
        public double YDataMax
        {
            get { return yDataMax; }
        }
        public double ZDataMax
        {
            get { return zDataMax; }
        }
        public double XDataMin
        {
            get { return xDataMin; }
        }
        public double YDataMin
        {
            get { return yDataMin; }
        }
        public double ZDataMin
        {
            get { return zDataMin; }
        }

        /// <summary>
        /// Each max starts at MinValue and each min at MaxValue, so the first series always
        /// replaces them. With no series the properties report these inverted limits.
        /// </summary>
        protected double xDataMax = Double.MinValue; 
        protected double xDataMin = Double.MaxValue; 
        protected double yDataMax = Double.MinValue;
        protected double yDataMin = Double.MaxValue;
        protected double zDataMax = Double.MinValue;
        protected double zDataMin = Double.MaxValue; 
        #endregion

        #region ctor

        /// <summary>
        /// Instantiates the data source.
        /// </summary>
        public PlotDataSource()
        {
            dataSeriesList = new List<IDataSeries>();
        }

        #endregion

        #region IPlotDataSource Members

        /// <summary>
        /// Inserts a data series into the list of data series.
        /// </summary>
        /// <param name="_series">The data series object to be inserted into the plot.</param>
        public void AddDataSeries(IDataSeries _series)
        {
            // Duplicates and null are ignored, so a series is in the list at most once and is
            // subscribed once.
            if (_series != null && !dataSeriesList.Contains(_series))
            {
                dataSeriesList.Add(_series);
                UpdateMaxMinValues();
                SubscribeToDataSeriesEvents(_series);
            }
        }

        /// <summary>
        /// Removes the specified data series from the list of data series.
        /// </summary>
        /// <param name="_series">The object to be removed from the data series.</param>
        public void RemoveDataSeries(IDataSeries _series)
        {
            if (_series != null && dataSeriesList.Contains(_series))
            {
                dataSeriesList.Remove(_series);
                UnSubscribeFromDataSeriesEvents(_series);
                UpdateMaxMinValues();
            }
        }

        /// <summary>
        /// Removes the specified data series from the list of data series.
        /// </summary>
        /// <param name="_series">The name of the data series object to be removed from the plot.</param>
        public void RemoveDataSeries(string _series)
        {
            IDataSeries series = GetDataSeries(_series);
            if (series != null)
            {
                RemoveDataSeries(series);
            }
        }

        public void ShowDataSeries(string _series, bool _show)
        {
            foreach( IDataSeries series in dataSeriesList)
            {
                if( series.Name == _series)
                {
                    // Only the first series with a matching name is changed, and RenderInfo must
                    // not be null.
                    series.RenderInfo.ShowSeries = _show;
                    break;
                }
            }
        }


        /// <summary>
        /// The number of data series on the plot.
        /// </summary>
        public int DataSeriesCount
        {
            get { return dataSeriesList.Count; }
        }
        
        /// <summary>
        /// The selected data series.
        /// </summary>
        protected IDataSeries selectedDataSeries;
        public IDataSeries SelectedDataSeries
        {
            get { return selectedDataSeries; }
        }
        
        /// <summary>
        /// Selects the specified data series.
        /// </summary>
        /// <param name="_series">The name of the data series to be selected.</param>
        public void SelectDataSeries(string _series)
        {
            foreach (IDataSeries series in dataSeriesList)
            {
                if (series.Name == _series)
                {
                    selectedDataSeries = series;
                    break;
                }
            }
        }
        
        /// <summary>
        /// Selects the data series as designated by the index in the list. 
        /// The index determines the order in which the data series were added
        /// to the list.
        /// </summary>
        /// <param name="_index">The index indicating which data series to select.</param>
        public void SelecteDataSeries(int _index)
        {
            // An out-of-range index clears the selection, because GetDataSeries returns null for
            // it.
            selectedDataSeries = this.GetDataSeries(_index);
        }

        /// <summary>
        /// True if the specified data series is the currently selected data series.
        /// </summary>
        /// <param name="_series">The name of the data series being tested.</param>
        /// <returns></returns>
        public bool IsSelected(string _series)
        {
            IDataSeries seriesToTest = GetDataSeries(_series);
            return seriesToTest != null && selectedDataSeries != null
                && seriesToTest.Equals(selectedDataSeries);
        }

        /// <summary>
        /// True if the specified data series is the currently selected data series.
        /// </summary>
        /// <param name="_series">The object being tested.</param>
        /// <returns></returns>
        public bool IsSelected(IDataSeries _series)
        {
            return _series != null && selectedDataSeries != null
                && _series.Equals(selectedDataSeries);
        }

        /// <summary>
        /// Gets the specified data series as addressed by the index.
        /// </summary>
        /// <param name="_index">The index indicating which data series to return.</param>
        /// <returns></returns>
        public IDataSeries GetDataSeries(int _index)
        {
            if (_index < 0 || _index >= dataSeriesList.Count)
            {
                return null;
            }
            return dataSeriesList[_index];
        }
        /// <summary>
        /// Gets the specified data series from the plot.
        /// </summary>
        /// <param name="_series">The name of the data series being requested.</param>
        /// <returns></returns>
        public IDataSeries GetDataSeries(string _series)
        {
            foreach (IDataSeries series in dataSeriesList)
            {
                if (series.Name == _series)
                {
                    return series;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Updates the max / min x, y, and z values by quering all the data series.
        /// </summary>
        protected void UpdateMaxMinValues()
        {
            // Limits are reset before the loop so that values from removed series do not persist.
            xDataMax = Double.MinValue;
            xDataMin = Double.MaxValue;
            yDataMax = Double.MinValue;
            yDataMin = Double.MaxValue;
            zDataMax = Double.MinValue;
            zDataMin = Double.MaxValue;
        
            foreach (IDataSeries series in dataSeriesList)
            {
                xDataMax = Math.Max(series.XDataMax, xDataMax);
                yDataMax = Math.Max(series.YDataMax, yDataMax);
                zDataMax = Math.Max(series.ZDataMax, zDataMax);
                xDataMin = Math.Min(series.XDataMin, xDataMin);
                yDataMin = Math.Min(series.YDataMin, yDataMin);
                zDataMin = Math.Min(series.ZDataMin, zDataMin);                
            }
        }

        #region event subscribers

        /// <summary>
        /// Subscribes the plot to the data series events.
        /// </summary>
        /// <param name="_series">The data series to which the plot is being subscribed.</param>
        protected virtual void SubscribeToDataSeriesEvents(IDataSeries _series)
        {
            if (_series == null)
            {
                return;
            }
            // Unsubscribing first makes this idempotent, so the handler is never attached twice.
            UnSubscribeFromDataSeriesEvents(_series);
            _series.DataChanged += new EventHandler(OnDataSeriesDataChanged);
        }

        /// <summary>
        /// Unsubscribes the plot to the data series events.
        /// </summary>
        /// <param name="_series">The data series from which the plot is being unsubscribed.</param>
        protected virtual void UnSubscribeFromDataSeriesEvents(IDataSeries _series)
        {
            if (_series == null)
            {
                return;
            }
            _series.DataChanged -= new EventHandler(OnDataSeriesDataChanged);
        }

        /// <summary>
        /// The data source updates the range variables and raises the Updated event
        /// when the underlying data has been updated.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Parameters for the event.</param> 
        protected virtual void OnDataSeriesDataChanged(object sender, EventArgs e)
        {
            // Limits are recomputed before Updated is raised, so listeners read fresh ranges.
            UpdateMaxMinValues();
            if (Updated != null)
            {
                Updated(this, new EventArgs());
            }
        }

        #endregion

        #region IPlotDataSource Members

        public event EventHandler Updated;
        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {
            if (dataSeriesList != null)
            {
                // The loop runs in reverse and each slot is nulled as it goes. After Dispose the
                // list is null, and the other members would throw if called.
                for (int i = dataSeriesList.Count - 1; i >= 0; i--)
                {
                    UnSubscribeFromDataSeriesEvents(dataSeriesList[i]);
                    dataSeriesList[i].Dispose();
                    dataSeriesList[i] = null;
                }
                dataSeriesList.Clear();
                dataSeriesList = null;
            }
        }
        #endregion
    }
}
