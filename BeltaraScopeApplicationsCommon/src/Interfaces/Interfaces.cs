using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Reports;
using Beltara.Scope.Support;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.Collections;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Tekscope.DataStore.Vectors;
using Zalrotor.Tekscope.IO;
using System.Windows.Forms;

namespace Beltara.Scope.Applications.Common.Interfaces
{
    #region Delegates
    /// <summary>
    /// Delegate for Sequence Mode Changed Notification event
    /// </summary>
    /// <param name="sender">Who thrown the event</param>
    /// <param name="e">Event Arguments</param>
    public delegate void SequenceModeChangedEventHandler(object sender, ActiveSequenceModeEventArgs e);

    /// <summary>
    /// delegate for Plot images
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate IDictionary<string, string> PlotImagesEventHandler(object sender, PlotImageEventArgs e);

    #endregion

    #region Public Interfaces

    #region IPropertyInfo interface
    /// <summary>
    /// IPropertyInfo interface
    /// </summary>
    public interface IPropertyInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Method for setting property value
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool SetProperty(string propertyName, object value);

        /// <summary>
        /// Method to get property value
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        object GetProperty(string propertyName);

        /// <summary>
        /// Method to return string value of the property
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        string PropertyNameToString(string propertyName);

        /// <summary>
        /// Method to return string value of the property value
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        string PropertyValueToString(string propertyName);
    }
    #endregion

    #region IMeasurementResult interface
    /// <summary>
    /// Interface describing the summary and accumulated results of a measurement.
    /// </summary>
    public interface IMeasurementResult : IPropertyInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Summary results table.
        /// </summary>
        DataTable Summary { get; }

        /// <summary>
        /// Returns the value of a result field in the accumulated results.
        /// </summary>
        /// <param name="field">result field</param>
        /// <returns></returns>
        string GetResultFieldInAccumulated(ResultField field);

        /// <summary>
        /// Returns the value of a result field in the summary results.
        /// </summary>
        /// <param name="field">result field</param>
        /// <returns></returns>
        string GetResultFieldInSummary(ResultField field);

        /// <summary>
        /// Accumulated results table.
        /// </summary>
        DataTable AccumulatedResults { get; }

        /// <summary>
        /// Indicates whether the results were updated.
        /// </summary>
        /// <returns></returns>
        bool ResultsUpdated();

        /// <summary>
        /// Clears the results of the given type for a measurement.
        /// </summary>
        /// <param name="cleanupType">type of the results to clear</param>
        /// <param name="MeasurementName">measurement name</param>
        /// <returns></returns>
        bool ClearUpResults(ClearType cleanupType, string MeasurementName);
    }
    #endregion

    #region IPlotInfo interface
    /// <summary>
    /// Interface describing the data and settings of a plot.
    /// </summary>
    public interface IPlotInfo : IDisposable
    {
        /// <summary>
        /// Name of the measurement that owns this plot. IPlotManager.AddPlot, RemovePlot and
        /// IsPlotAdded all take a measurement name, plot type and display name together, so this
        /// value, PlotType and DisplayName should match the ones used when the plot was added.
        /// </summary>
        string MeasName { get; set; }

        /// <summary>
        /// Signal sources the plotted data was taken from. IPostAnalysis.UpdateWfmTOCs and
        /// IMeasurement.SetSource use the same SourceName type, so entries here use the same naming
        /// as the measurement's source selection.
        /// </summary>
        IList<SourceName> SourceNames { get; set; }

        /// <summary>
        /// Kind of plot, chosen from the measurement's SuportedPlotTypes. Together with MeasName
        /// and DisplayName it identifies the plot to the plot manager.
        /// </summary>
        PlotType PlotType { get; set; }

        /// <summary>
        /// Name the plot is looked up by. IMeasurement.GetPlotInfo and both
        /// IMeasurement.UpdatePlots overloads find the plot through this string, so two plots of
        /// one measurement should not share a display name.
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// Title shown on the plot. IMeasurement.UpdatePlotTitles refreshes the display names of
        /// all plots, and IPlotManager.GetPlotTitleList returns the titles of the plots it holds.
        /// </summary>
        string PlotTitle { get; set; }

        /// <summary>
        /// Caption for the horizontal axis. It matches the xLabel argument of
        /// IMeasurement.UpdatePlots.
        /// </summary>
        string X_Label { get; set; }

        /// <summary>
        /// Caption for the vertical axis. It matches the yLabel argument of
        /// IMeasurement.UpdatePlots.
        /// </summary>
        string Y_Label { get; set; }

        /// <summary>
        /// Unit text for the horizontal axis. It is kept apart from X_Label, as UpdatePlots also
        /// takes xUnit and xLabel as separate arguments.
        /// </summary>
        string X_Units { get; set; }

        /// <summary>
        /// Unit text for the vertical axis. It is kept apart from Y_Label in the same way.
        /// </summary>
        string Y_Units { get; set; }

        /// <summary>
        /// Scale setting for the plot, held as a string.
        /// </summary>
        string Plot_Scale { get; set; }

        /// <summary>
        /// Horizontal data points. Element i of X_Axis pairs with element i of Y_Axis, so both
        /// arrays should be set together and have the same length.
        /// </summary>
        double[] X_Axis { get; set; }

        /// <summary>
        /// Vertical data points. Each one pairs with the element of X_Axis at the same index.
        /// </summary>
        double[] Y_Axis { get; set; }

        /// <summary>
        /// Extra text about the plot. Whether a measurement offers a details panel for a plot is
        /// reported separately by IMeasurement.isPlotDetailsPanelAvailable.
        /// </summary>
        string PlotDetails { get; set; }

        /// <summary>
        /// Style used to draw the graph.
        /// </summary>
        GraphType GraphType { get; set; }

        /// <summary>
        /// Colour of the main graph. In a plot with several graphs,
        /// IMultiGraphPlotInfo.AddGraphData takes one colour for each graph instead.
        /// </summary>
        Color GraphColor { get; set; }

        /// <summary>
        /// Horizontal points of the mask outline. They pair by index with Mask_Y, like the maskX
        /// and maskY arguments of the long UpdatePlots overload.
        /// </summary>
        double[] Mask_X { get; set; }

        /// <summary>
        /// Vertical points of the mask outline. They pair by index with Mask_X.
        /// </summary>
        double[] Mask_Y { get; set; }

        /// <summary>
        /// Index of the data source the plot draws from.
        /// </summary>
        int DataSourceIndex { get; set; }

        /// <summary>
        /// Number of cycles covered by the plotted data.
        /// </summary>
        int CycleCount { get; set; }

        /// <summary>
        /// Mask hit value for this plot. IMeasurement.UpdateMaskHits and
        /// IMeasurementManager.UpdateMaskHits receive the whole IPlotInfo when hits are refreshed
        /// after execution.
        /// </summary>
        double MaskHits { get; set; }

        /// <summary>
        /// Tells whether the mask is used with this plot. It corresponds to the mask flag of the
        /// long UpdatePlots overload. Mask_X and Mask_Y only matter when this is set.
        /// </summary>
        bool MaskEnabled { get; set; }

        /// <summary>
        /// Clears the plot data.
        /// </summary>
        void Clear();

        /// <summary>
        /// Selects how harmonics data is viewed on this plot.
        /// </summary>
        HarmonicsViewType HarmonicsView { get; set; }
    }
    #endregion

    #region IMultiGraphPlotInfo interface
    /// <summary>
    /// Plot information holding multiple graphs.
    /// </summary>
    public interface IMultiGraphPlotInfo : IPlotInfo, IDisposable
    {
        /// <summary>
        /// Number of graphs in the plot.
        /// </summary>
        int GraphDataCount { get; }

        /// <summary>
        /// Graph data by graph name.
        /// </summary>
        /// <param name="graphName">name of the graph</param>
        IGraphData this[string graphName] { get; set; }

        /// <summary>
        /// Names of all the graphs in the plot.
        /// </summary>
        string[] GraphDataNames { get; }

        /// <summary>
        /// Removes a graph from the plot.
        /// </summary>
        /// <param name="graphName">name of the graph</param>
        /// <returns></returns>
        bool RemoveGraphData(string graphName);

        /// <summary>
        /// Adds graphs to the plot.
        /// </summary>
        /// <param name="xList">x data of the graphs</param>
        /// <param name="yList">y data of the graphs</param>
        /// <param name="keyArray">keys of the graphs</param>
        /// <param name="GraphColor">colors of the graphs</param>
        void AddGraphData(IList<double[]> xList, IList<double[]> yList, string[] keyArray, Color[] GraphColor);
    }
    #endregion

    #region IMeasurement Interface
    /// <summary>
    /// Interface that describes basic methods and properties for any measurement
    /// NOTE: This interface can be extended with more methods and properties
    /// if there is a need for the specific application.
    /// </summary>
    public interface IMeasurement : IDisposable
    {
        /// <summary>
        /// Notification event that the measurement graph data is updated.
        /// </summary>
        event EventHandler<AppEventArgs> MeasProgressDataUpdated;

        /// <summary>
        /// Measurement Identifier
        /// </summary>
        Guid MeasurementID { get; }

        /// <summary>
        /// Get Measurement Name to display in the UI.
        /// </summary>
        string MeasurementName { get; }

        /// <summary>
        /// Get/Set Current Display name for Measurement instance.
        /// </summary>
        string MeasurementDisplayName { get; set; }

        /// <summary>
        /// Get/Set Source Display Name for Measurement instance.
        /// </summary>
        string SourceDisplayName { get; set; }

        /// <summary>
        /// Get Measurement Plugin Instance Name to use for loading meas. in1mplementation.
        /// NOTE:Thid ID is stored in PluginDefinition node in the FrameworkConfig.xml; And use to load measurement plugin instance.
        /// </summary>
        string MeasurementPIName { get; }

        /// <summary>
        /// Measurement Icon file name, used to load icons for the measurments 
        /// that are part of the setup and that are loaded again at runtime.
        /// </summary>
        string IconName { get; }

        /// <summary>
        /// Measurement category (i.e. DDR, Statistics,...)
        /// </summary>
        MeasurementCategory MeasurementCategory { get; }

        /// <summary>
        /// Measurement type to display in the GUI
        /// </summary>
        string MeasurementType { get; }

        /// <summary>
        /// Measurement Assembly Name
        /// </summary>
        string AssemblyName { get; }

        /// <summary>
        /// Measurement Standard Name
        /// </summary>
        string StandardName { get; }

        /// <summary>
        /// Returns True if Measurement can process Digital Sources. 
        /// </summary>
        bool DigitalSupported { get; }

        /// <summary>
        ///  Returns True if Measurement can process Test Point Sources.
        /// </summary>
        bool TestPointSupported { get; }

        /// <summary>
        /// Measurement Mask Status text to display in UI
        /// </summary>
        string MaskStatus { get; set; }

        /// <summary>
        /// Index of the configuration that is active for given measurement
        /// </summary>
        int ActiveConfigIndex { get; set; }

        /// <summary>
        /// Provides an indication if Math channel is applicable for this measurement.
        /// </summary>
        bool IsMathApplicable { get; set; }

        /// <summary>
        /// Provides an indication if Reference Signal(s) are applicable for this measurement.
        /// </summary>
        bool IsRefApplicable { get; set; }

        /// <summary>
        /// Provides an indication if Horizontal parameters are applicable for this measurement.
        /// </summary>
        bool IsGlobalApplicable { get; set; }

        /// <summary>
        /// Provides the selected Cursor type.
        /// </summary>
        int CursorSelected { get; set; }

        /// <summary>
        /// Property that provides currently selected index in vertical scale dropdown.
        /// </summary>
        int VertScaleDropDownIndex { get; set; }

        /// <summary>
        /// Property that provides start index for magnified progress bar.
        /// </summary>
        int StartIndexMagProp { get; set; }

        /// <summary>
        /// Property that provides stop index for magnified progress bar.
        /// </summary>
        int StopIndexMagProp { get; set; }

        /// <summary>
        /// Provides current measurement status
        /// </summary>
        ResultStatus MeasurementStatus { get; }

        /// <summary>
        /// Normalized result collection. 
        /// </summary>
        IResultCollection SummaryResults { get; }

        /// <summary>
        /// Accumelated/Cummulative result collection.
        /// </summary>
        IResultCollection AccumelatedReslut { get; }

        /// <summary>
        /// Returns Supported Plots for current measurement.
        /// </summary>
        ReadOnlyCollection<PlotTypeClass> SuportedPlotTypes { get; }

        /// <summary>
        /// Returns List of selected plots states SourceName; PlotType and EqCoefficient
        /// Used for persistence/save of UI state (If applicabe) and perform measurement operation.
        /// </summary>
        List<IPlotInfo> SelectedPlotInfoList { get; set; }

        /// <summary>
        /// Invokes Source Name selection processing to validate connected signal types. 
        /// e.g. Accepts only Valid serial patterns with SERIAL Trigger type.
        /// </summary>
        /// <returns>Returns true, if valid sources, else false.</returns>
        bool HasValidateSourceTypes();

        /// <summary>
        /// Method to add Plot for a measurement.
        /// </summary>
        /// <param name="plotInfo">Plioting information like PlotType; XLable; etc</param>
        /// <returns> if valid false otherwise true</returns>
        bool AddPlotInfo(IPlotInfo plotInfo);

        /// <summary>
        /// Method to remove a Plot added form measurement plot collection.
        /// </summary>
        /// <param name="plotInfo">Plioting information like PlotType; XLable; etc</param>
        /// <returns></returns>
        bool RemovePlotInfo(IPlotInfo plotInfo);

        /// <summary>
        /// Method to remove all the plots added to current measurement.
        /// </summary>
        /// <returns></returns>
        bool RemoveAllPlotInfo(ClearType clearType);

        /// <summary>
        /// Method to updates XY array data in the plot and raises notification to PlotManager
        /// </summary>
        /// <param name="plotInfo">Name of the plot that needs to be updated.</param>
        /// <returns></returns>
        bool RunPlots(IPlotInfo plotInfo);

        /// <summary>
        /// To get ReportText for a plot.
        /// </summary>
        /// <param name="plotname">name of the plot.</param>
        /// <returns></returns>
        string PlotMappedName(string plotname);

        /// <summary>
        /// Method to Updates plot specified by name; This method can be used to create and update custom plots
        /// Which is not specified in the supported plot list of measurement plugin.
        /// </summary>
        /// <param name="displayName">Name of the display plot.</param>
        /// <param name="xArray">Data of x axis.</param>
        /// <param name="yArray">Data of y axis.</param>
        /// <param name="xLabel">Selecting the xLabel for that plot.</param>
        /// <param name="yLabel">Selecting the yLabel for that plot.</param>
        /// <param name="xUnit">Selecting the xUnit for that plot.</param>
        /// <param name="yUnit">Selecting the yUnit for that plot.</param>
        /// <returns></returns>
        bool UpdatePlots(string displayName, double[] xArray, double[] yArray, string xLabel, string yLabel, string xUnit, string yUnit);

        /// <summary>
        /// Method to Updates plot specified by name; This method can be used to create and update custom plots
        /// Which is not specified in the supported plot list of measurement plugin.
        /// </summary>
        /// <param name="displayName">Name of the display plot.</param>
        /// <param name="xArray">Data of x axis.</param>
        /// <param name="yArray">Data of y axis.</param>
        /// <param name="xLabel">Selecting the xLabel for that plot.</param>
        /// <param name="yLabel">Selecting the yLabel for that plot.</param>
        /// <param name="xUnit">Selecting the xUnit for that plot.</param>
        /// <param name="yUnit">Selecting the yUnit for that plot.</param>
        /// <param name="graphDataKey">key value for that plot.</param>
        /// <param name="graphColor">Graph color For that plot.</param>
        /// <param name="mask">is there any mask or not.</param>
        /// <param name="maskX">MaskX array values.</param>
        /// <param name="maskY">MaskY array value.</param>
        /// <returns></returns>
        bool UpdatePlots(string displayName, double[] xArray, double[] yArray, string xLabel, string yLabel, string xUnit, string yUnit, string graphDataKey, Color graphColor, bool mask, double[] maskX, double[] maskY);

        /// <summary>
        /// Tells whether GetPlotDetailsPanel has a details panel to return for the given plot. Call
        /// this before asking for the panel.
        /// </summary>
        bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo);


        /// <summary>
        /// Resets the measurement's source assignment. This is the state that SetSource, Sources
        /// and SelectedSources expose.
        /// </summary>
        void ResetSources();
        /// <summary>
        /// Notifies the application that one of the plots has changed
        /// </summary>
        event EventHandler<PlotStateEventArgs> PlotStateChanged;
        /// <summary>
        /// property used to get the plots info which are saved on scope directly
        /// </summary>
        List<string> SavedPlots { get; set; }
        /// <summary>
        /// Read-only collection of supported option keys
        /// </summary>
        ReadOnlyCollection<int> OptionKeys { get; }

        /// <summary>
        /// Takes the friendly name of the intended signal source and associates the source by URI name with the CMI 
        /// </summary>
        /// <param name="sourceIndex">It is the integer value by which the signal source is identified in the CMI.</param> 
        ///  <param name="sourceName">Represents the signal source for the CMI.</param>                
        void SetSource(int sourceIndex, SourceName sourceName);

        /// <summary>
        /// Notifies a specified error code to the app and displays an error dialog.
        /// </summary>
        /// <param name="errorCode">The error code to be notified.</param>
        void NotifyError(int errorCode);

        
        /// <summary>
        /// Method to return Math Expression for the selected measurement.
        /// </summary>
        /// <returns>returns a string indicating the math expression. Returns empty if the math expression is not set
        /// or if the measurement does not support math signals.</returns>
        string GetMathExpression();
        
        /// <summary>
        /// Get/Set Assigned Math Channel Name
        /// </summary>
        string AssignedMathChannel { get; set; }

        /// <summary>
        /// Method to set the math channel used by the measurement.
        /// </summary>
        /// <param name="channel">name of the math channel</param>
        void SetMathChannel(string channel);

        /// <summary>
        /// Collection of the configuration types supported by the measurement.
        /// </summary>
        ReadOnlyCollection<ConfigurationType> SupportedConfigurations { get; }

        /// <summary>
        /// Collection of the results types supported by the measurement.
        /// </summary>
        ReadOnlyCollection<ResultsType> SupportedResults { get; }

        /// <summary>
        /// This define how Source is used.
        /// </summary>
        ReadOnlyCollection<SourceChannel> SelectedSources { get; }

        /// <summary>
        /// This is the source list available per scope.
        /// </summary>
        IList<SourceChannel> Sources { get; set; }

        /// <summary>
        /// Event used to notify app when Summary Result Table has been updated.
        /// </summary>
        event EventHandler<MeasurementSummaryResultsUpdateEventArgs> MeasurementSummaryResultsUpdated;


        /// <summary>
        /// Event used to notify app when Accumulated Result Table has been updated.
        /// </summary>
        event EventHandler<MeasurementAccumulatedResultsUpdateEventArgs> MeasurementAccumulatedResultsUpdated;

        /// <summary>
        /// Enables measurement pre execute code. Should be overriden if a specific functionality is required
        /// </summary>
        /// <returns>returns if execution was successful or not</returns>
        bool PreExecute();

        /// <summary>
        /// Gets the configuration data
        /// </summary>
        /// <returns>returns the configuration data present in the measurement</returns>
        bool GetConfigsForAutoset();

        /// <summary>
        /// Method call to link all the cursors present in the measurement to the scope
        /// </summary>
        /// <param name="cursors">An array of boolean values indicating which cursors to link to the scope</param>
        /// <param name="sources">An array of integer values indicatin the sources present in the measurement to be linked</param>
        /// <param name="positions">The position of the cursor to be linked</param>
        /// <param name="zoom">indicated whether the cursors are linked after zooming the plot</param>
        /// <param name="removeLink">Indicated whether the cursors have to be removed from the scope.</param>
        void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink);

        /// <summary>
        /// Method call to link all the cursors present in the measurement to the scope
        /// </summary>
        /// <param name="cursors">An array of boolean values indicating which cursors to link to the scope</param>
        /// <param name="sources">An array of integer values indicatin the sources present in the measurement to be linked</param>
        /// <param name="positions">The position of the cursor to be linked</param>
        /// <param name="zoom">indicated whether the cursors are linked after zooming the plot</param>
        /// <param name="removeLink">Indicated whether the cursors have to be removed from the scope.</param>
        /// <param name="cursorPos">The type of cursor used to link.</param>
        void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink, CursorPosition cursorPos);
        
        /// <summary>
        /// Loads the configuration user control based on the input configuration type
        /// </summary>
        /// <param name="configType">the configuration type for which the user control is be loaded</param>
        /// <returns>user control</returns>
        UserControl GetConfigPanel(ConfigurationType configType);

        /// <summary>
        /// Get functionality defined in the measurements to get the additional sources that have to be captured.
        /// </summary>
        /// <returns> string array containing the source names</returns>
        string[] GetadditionalIOSources();

        /// <summary>
        /// Method called to reset the foreground count.
        /// </summary>
        void ResetMaskCounter(SequenceMode seqMode);
        
        /// <summary>
        /// Loads the results user control based on the input configuration type
        /// </summary>
        /// <param name="resultsType">the results type for which the user control is be loaded</param>
        /// <returns>user control</returns>
        UserControl GetResultsPanel(ResultsType resultsType);

        /// <summary>
        /// method called to execute the measurement
        /// </summary>
        /// <param name="inputWFMs">Waveform required to execute the measurement</param>
        /// <param name="status">Status flag indicating the result of the operation</param>
        /// <returns>collection of results</returns>
        IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status);

        /// <summary>
        /// method called to execute the measurement
        /// </summary>
        /// <param name="inputWFMs">Waveform required to execute the measurement</param>
        /// <param name="status">Status flag indicating the result of the operation</param>
        /// <param name="cts">cancellation token source</param>
        /// <param name="sqm">SequenceMode</param>
        /// <returns>collection of results</returns>
        IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status, System.Threading.CancellationTokenSource cts, SequenceMode sqm);

        /// <summary>
        /// object containing the configuration parameters of the measurement
        /// </summary>
        List<IConfiguration> MeasConfigurationData { get; set; }

        /// <summary>
        /// Object containing the results parameters for the measurement.
        /// </summary>
        List<IMeasurementResult> MeasResultData { get; set; }

        /// <summary>
        /// proerty containing the summary and accumulated results as Data tables.
        /// </summary>
        MeasurementResultStateDetails DetailedStatus { get; }

        /// <summary>
        /// normalized execution results.
        /// </summary>
        IMeasurementResult ExecutionResult { get; }

        /// <summary>
        /// property containing accumulated results.
        /// </summary>
        IMeasurementResult AccumulatedResults { get; }

        /// <summary>
        /// Method used to clear the results
        /// </summary>
        /// <param name="clearType">Indicated type of the results to clear like summary, accumulated, everything...</param>
        /// <returns>TRUE if the operation is successful, FALSE otherwise</returns>
        bool ClearResults(ClearType clearType);

        /// <summary>
        /// Method to set the last error
        /// </summary>
        /// <param name="errorCode">error code for the last error</param>
        void SetLastError(int errorCode);

        /// <summary>
        /// Method to get the data fro the last error
        /// </summary>
        /// <returns></returns>
        IErrorData GetLastError();

        /// <summary>
        /// Method to update the plot data.
        /// </summary>
        /// <param name="plotInfo">containing all the data used to plot</param>
        void UpdatePlotInfo(IPlotInfo plotInfo);

        /// <summary>
        /// Method to get the plot details panel for the corresponding plot.
        /// </summary>
        /// <param name="plotInfo">containing all the plot data</param>
        /// <returns>returns a handle to the plo details panel</returns>
        UserControl GetPlotDetailsPanel(IPlotInfo plotInfo);

        
        /// <summary>
        /// report out the configuration data.
        /// </summary>
        /// <returns>returns a string indicating the configuration data</returns>
        string ReportOutConfigData();

        /// <summary>
        /// report out the plots and results data used for the measurement.
        /// </summary>
        /// <param name="appSpecialFolder">indicates the specila folder in which the detailed graph csv files are to be saved</param>
        /// <returns>returns a dictionary indicting the tabel names, file paths and xml file nads of all the detailed data for that measurement.</returns>
        IDictionary<string, string> ReportOutResultsDetailsData(string appSpecialFolder);

        /// <summary>
        /// report out the detailed files used for the measurement.
        /// </summary>
        /// <param name="appSpecialFolder">indicates the specila folder in which the detailed graph csv files are to be saved</param>
        /// <returns>returns a dictionary indicting the tabel names, file paths and xml file nads of all the detailed data for that measurement.</returns>
        IDictionary<string, string> GetMiscResultsDetailsWithDataTableNameAndXMLPaths(string appSpecialFolder);

        /// <summary>
        /// method to remove the graph data from the plots.
        /// </summary>
        /// <param name="plotInfo">containing the graph type and the measurement name indicating from which measurement the graph data should be removed</param>
        /// <param name="graphName">graph to remove</param>
        /// <returns>TRUE if the operation is successful; FALSE otherwise</returns>
        bool RemoveGraphData(IPlotInfo plotInfo, string graphName);

        /// <summary>
        /// Method to get the plot information for the given plot display name.
        /// </summary>
        /// <param name="displayName">display name of the plot</param>
        /// <returns>plot information</returns>
        IPlotInfo GetPlotInfo(string displayName);

        /// <summary>
        /// update all the plot display names. 
        /// </summary>
        void UpdatePlotTitles();

        /// <summary>
        /// Gets and sets the list of sequence modes applicable for the particular measurement
        /// </summary>
        List<SequenceMode> ApplicableSeqModes { get; set; }

        /// <summary>
        /// Method to update the hits and waveforms for display after execute is complete.
        /// </summary>
        /// <param name="plotInfo">containing the display graph data</param>
        void UpdateMaskHits(IPlotInfo plotInfo);

        /// <summary>
        /// Method to raise notifications on when sources are changed.
        /// </summary>
        void SourcesChanged();

        /// <summary>
        /// Method to raise notification when a porperty is changed.
        /// </summary>
        /// <param name="porpertyName">name of the property that got changed.</param>
        void PropertyChanged(string porpertyName);

        /// <summary>
        /// Method to check if a specific plot type will use the scope plot or not.
        /// </summary>
        /// <param name="plotInfo">containing the plot info</param>
        /// <returns>TRUE if use scope plot; FALSE otherwise</returns>
        bool IsScopePlotRequired(IPlotInfo plotInfo);

        /// <summary>
        /// method to set specific application configuration.
        /// </summary>
        /// <param name="confName">indicates the name of the configuration to be modified</param>
        /// <param name="confValue">object containing the new value</param>
        void SetConfiguration(string confName, object confValue);

        /// <summary>
        /// method to get specific application configuration.
        /// </summary>
        /// <param name="confName">indicates the name of the configuration for which the value is desired</param>
        /// <returns>returns an object indicating the configuration value for the corresponding configuration name</returns>
        object GetConfiguration(string confName);

        /// <summary>
        /// clear all the additional sources, including ref, math, histograms etc...
        /// </summary>
        void ClearAdditionalSources();

        /// <summary>
        /// update all the results on scope.
        /// </summary>
        void UpdateOtherResultsOnScope();

    }
    #endregion

    #region IMeasurementManager
    /// <summary>
    /// IMeasurementManager interface
    /// </summary>
    public interface IMeasurementManager : ISaveRecall
    {
        /// <summary>
        /// Event used to notify the application when active measurement list is change
        /// </summary>
        event EventHandler<ActiveMeasurementEventArgs> ActiveMeasurementListUpdated;

        /// <summary>
        /// Notifies the application to enable the sequencer controls
        /// </summary>
        event EventHandler<SequencerControlsEventArgs> SequencerControlsUpdated;

        /// <summary>
        /// Notifies that the selected measurement has changed
        /// </summary>
        event EventHandler<SelectedMeasurementEventArgs> SelectedMeasurementUpdate;

        /// <summary>
        /// Notifies that a new measurement display name has been added
        /// </summary>
        event EventHandler<MeasurementDisplayNameEventArgs> MeasurementDisplayNameUpdate;

        /// <summary>
        /// Event used to notify app when worker state is change
        /// </summary>
        event EventHandler<WorkerStateEventArgs> WorkerStateChanged;

        /// <summary>
        /// Event used to notify app when Summary Result Table has been updated.
        /// Measurement Supplies the DataTable for each measurement.
        /// </summary>
        event EventHandler<MeasurementSummaryResultsUpdateEventArgs> WorkerMeasSummaryResultsChanged;

        /// <summary>
        /// Event used to notify app when Accumulated Result Table has been updated.
        /// Measurement Supplies the DataTable for each measurement.
        /// </summary>
        event EventHandler<MeasurementAccumulatedResultsUpdateEventArgs> WorkerMeasAccumulatedResultsChanged;

        /// <summary>
        /// Notifies the application that one of the ProberStates has changed
        /// </summary>
        event EventHandler<ProbeStateEventArgs> ProbeStateChanged;

        /// <summary>
        /// Notifies the application that a predefined Set of Plots has been changed.
        /// </summary>
        event EventHandler<PlotStateEventArgs> PlotStateChanged;

        /// <summary>
        /// Notifies the application that Report property has changed.
        /// </summary>
        event EventHandler<ReportStateChangedArgs> ReportStateChanged;

        /// <summary>
        /// Notifies the application that Report Operation is performed.
        /// </summary>
        event EventHandler<ReportOperationArgs> ReportOperation;

        /// <summary>
        /// Notifies the application that measurement results are updated for panel
        /// </summary>
        event EventHandler<MeasurementResultsUpdateEventArgs> MeasResultsUpdated;

        /// <summary>
        /// This is the event used to notify an application of an event to update the app state.
        /// </summary>
        event EventHandler<AppEventArgs> AppStateChanged;

        /// <summary>
        /// Event used to notify app (UI), that an Error notification needs to receive user input.
        /// </summary>
        event ErrorResponseEventHandler ErrorResponseStateUpdated;

        /// <summary>
        /// Event used to notify the application to save the image for the plots present on the display.
        /// </summary>
        event PlotImagesEventHandler PlotImagesSaved;

        /// <summary>
        /// Event used to notify that the sequence Manager is started to process.
        /// </summary>
        event SequenceModeChangedEventHandler SequenceModeChanged;

        /// <summary>
        /// Event used to notify that a clear results operation is performed.
        /// </summary>
        event EventHandler<EventArgs> ClearResultsOperation;

        /// <summary>
        /// Event used to notify that a default setup is being done.
        /// </summary>
        event EventHandler<EventArgs> DefaultSetupIsBeingDone;

        /// <summary>
        /// Method to add measurements to active measurement list.
        /// </summary>
        /// <param name="measurementName"></param>
        int AddMeasurementToActiveList(string measurementName);

        /// <summary>
        /// Method to get currently selected measurement.
        /// </summary>
        /// <returns></returns>
        IMeasurement GetMeasurement();

        /// <summary>
        /// Method used to obtain a measurement from the MeasurementManager for a given measurement index
        /// </summary>
        /// <param name="measurementIndex">
        /// The index parameter "measurementIndex" represents the index of the measurement to be fetched from the 
        /// MeasurementManager.
        /// </param>
        /// <returns>
        /// The "IMeasurement" interface represents a measurement in a measurement display application. 
        /// It provides methods and properties to interact with and manipulate the measurement.
        /// </returns>
        IMeasurement GetMeasurement(int measurementIndex);

        /// <summary>
        /// Method used to obtain a measurement from the MeasurementManager for the given measurement displayName
        /// </summary>     
        /// <param name="measurementDisplayName">The parameter "measurementDisplayName" represents the display name of 
        /// the measurement to be fetched.</param>
        /// <returns>
        /// The "IMeasurement" interface represents a measurement in a measurement display application. 
        /// It provides methods and properties to interact with and manipulate the measurement.
        /// </returns>
        IMeasurement GetMeasurement(string measurementDisplayName);

        /// <summary>
        /// Method to remove all measurement that were added to active measurment list.
        /// </summary>
        void RemoveAllMeasurementsFromActiveList();

        /// <summary>
        ///     Method is to remove a measurement from the active measurement list
        ///     This method also lets the framework know that a measurement was removed from the active measurement list
        /// </summary>
        /// <param name="measurementIndex"></param>
        void RemoveMeasurementFromActiveList(int measurementIndex);

        /// <summary>
        /// Method to update probe and source configuration for all active measurements
        /// </summary>
        /// <param name="measSourceType">An enum value indicating the type of configuration</param>
        /// <param name="source">Source for which the configuration is to be updated.</param>
        void UpdateSourceConfig(string measSourceType, string source);

        /// <summary>
        /// Method to apply like sources for the measurements
        /// </summary>
        /// <returns>Returns if it is is successful or not.</returns>
        bool ApplyLikeSources();
        /// <summary>
        /// Method for select measurement to display or configure
        /// </summary>
        /// <param name="measurementIndex"></param>
        void SelectMeasurement(int measurementIndex);

        /// <summary>
        /// Returns all of the active Measurements
        /// </summary>
        IList<IMeasurement> ActiveMeasurements { get; }

        /// <summary>
        /// Returns the Selected Measurement Index, Display Summary and Display Accumulated tables
        /// </summary>
        int SelectedMeasurementIndex { get; set; }
        /// <summary>
        /// Display name of the selected measurement. It goes with SelectedMeasurementIndex above,
        /// and both should point to the same measurement.
        /// </summary>
        string SelectedMeasurementDisplayName { get; set; }
        /// <summary>
        /// Summary results table of the selected measurement, held as a string.
        /// </summary>
        string SelectedMeasurementSummaryTable { get; set; }
        /// <summary>
        /// Accumulated results table of the selected measurement, held as a string. It is the
        /// counterpart of SelectedMeasurementSummaryTable.
        /// </summary>
        string SelectedMeasurementAccumulatedResultsTable { get; set; }

        /// <summary>
        /// Method to clear MeasurementPlots
        /// </summary>
        /// <param name="clearType">enum value of plots to clear</param>
        /// <returns>Boolean value estblishing whether or not the measurement plots cleared successfully</returns>
        bool ClearMeasurementPlots(ClearType clearType);

        /// <summary>
        /// Method to clear MeasurementResults
        /// </summary>
        /// <param name="clearType">enum value of results to clear</param>
        /// <returns>Boolean value estblishing whether or not the measurement results cleared successfully</returns>
        bool ClearMeasurementResults(ClearType clearType);

        /// <summary>
        /// Method to clear MeasurementResults for a given MeasurementIndex
        /// </summary>
        /// <param name="clearType">enum value of results to clear</param>
        /// <param name="measurementIndex">
        /// measurementIndex specifies the Index of the Measurement for which the results needs to be cleared
        /// </param>
        /// <returns>Boolean value estblishing whether or not the measurement results cleared successfully</returns>
        bool ClearMeasurementResults(ClearType clearType, int measurementIndex);

        /// <summary>
        /// Method called to reset the foreground count.
        /// </summary>
        void ResetMaskCounter(SequenceMode seqMode);

        /// <summary>
        /// Method to check if options are present for a given measurement.
        /// </summary>
        /// <returns>boolean val</returns>
        bool IsMeasurementSpecificDefaults();
        
        /// <summary>
        /// Method to add plot for a measurement
        /// </summary>
        /// <param name="measName">measurement name</param>
        /// <param name="plotType">plot type of the plot</param>
        /// <param name="displayName">display name for the plot</param>
        /// <returns>true if it has been successfully added;false otherwise</returns>
        bool AddPlot(string measName, PlotType plotType, string displayName);

        /// <summary>
        /// Method to remove a plot for a measurement.
        /// </summary>
        /// <param name="measName">Measurement Name</param>
        /// <param name="plotType">plot type of the plot</param>
        /// <param name="displayName">display name for the plot</param>
        /// <returns>true if removed false otherwise</returns>
        bool RemovePlot(string measName, PlotType plotType, string displayName);

        /// <summary>
        /// Method to remove all the plots
        /// </summary>
        /// <returns>true or false depending on the output of the method.</returns>
        bool RemoveAllPlots();

        /// <summary>
        /// Method to update the given plot with x & y axis
        /// </summary>
        /// <param name="plotInfo">IPlotInfo type variable.</param>
        /// <returns>True or false depending on the output of the method</returns>
        bool UpdatePlots(IPlotInfo plotInfo);

        /// <summary>
        /// Method to plot events
        /// </summary>
        /// <returns>true if its showing plot; false otherwise</returns>
        bool ShowPlots(IPlot selectedPlot = null);

        /// <summary>
        /// Method to plot the measurement or hide the measurements.
        /// </summary>
        /// <param name="isShowPlots">flag to check</param>
        /// <param name="selectedPlot">selected plot</param>
        /// <returns>returns true if plotting</returns>
        bool ShowPlots(bool isShowPlots, IPlot selectedPlot = null); 

        /// <summary>
        /// Method to cancel the plot updation
        /// </summary>
        void CancelPlotUpdation();
        	
	    /// <summary>
        /// Method to find the number of plots
        /// </summary>
        int PlotCount { get; }

        /// <summary>
        /// Method to reset the scales of the selected plot
        /// </summary>
        bool ResetSelectedPlotScales(IPlot selectedPlot = null);

        /// <summary>
        /// Method to get the Application Version
        /// </summary>
        /// <returns>returns the version string</returns>
        string GetAppVersion();

        /// <summary>
        /// Method to get the Application Name
        /// </summary>
        /// <returns>returns the name string</returns>
        string GetAppName();

        /// <summary>
        /// Method to process the measurements for accquire event
        /// </summary>
        /// <param name="seqMode">Seqmode</param>
        void ProcessMeasurements(SequenceMode seqMode);

        /// <summary>
        /// Method to perform post processing
        /// </summary>
        /// <param name="measName">measurement name</param>
        /// <param name="postAnalysisMode">post analysis mode</param>
        void PostProcess(string measName, PostAnalysisMode postAnalysisMode);

        /// <summary>
        /// Method to cancel all measurement worker threads 
        /// </summary>
        bool StopProcessing();

        /// <summary>
        /// method to check for worker status
        /// </summary>
        /// <returns>boolean depending on the input parameter</returns>
        bool IsWorkerProcessing();

        /// <summary>
        /// Method to register the error builder client.
        /// </summary>
        /// <param name="creator">instance of the error builder client class.</param>
        /// <returns>true or false depending on the output of the method.</returns>
        bool AddErrorBuilderClient(Beltara.Scope.Applications.Common.Error.BaseErrorCreator creator);

        /// <summary> 
        /// Notifies a specified error code to the app and displays an error dialog. 
        /// </summary> 
        /// <param name="errorCode">The error code to be notified.</param> 
        ErrorDialogResult NotifyError(int errorCode);

        /// <summary> 
        /// Notifies a specified error code to the app and displays an error dialog. 
        /// </summary> 
        /// <param name="errorCode">The error code to be notified.</param> 
        /// <param name="message">The error message and the file name it refers to being concatenated, to be notified.</param> 
        ErrorDialogResult NotifyError(int errorCode, string message);

        /// <summary> 
        /// Notifies a specified error to the app and displays an error dialog. 
        /// </summary> 
        /// <param name="e">The error to be notified.</param> 
        ErrorDialogResult NotifyError(ErrorEventArgs e);

        /// <summary>
        /// Boolean which specifies whether the Error Dialog has to disappear 
        /// after a particular amount of time or needs user interaction.
        /// </summary>
        bool TimedMessage { get; set; }

        /// <summary>
        /// Method to get the error based on the measurement name.
        /// </summary>
        /// <param name="measDisplayName">measurement name</param>
        /// <returns>instance of the IError object.</returns>
        IErrorData GetLastError(string measDisplayName);

        /// <summary>
        /// Method to get the error based on the measurement index
        /// </summary>
        /// <param name="measIndex">measurement index.</param>
        /// <returns>instance of the IError object.</returns>
        IErrorData GetLastError(int measIndex);

        /// <summary>
        /// method to check if the plots have been updated or not.
        /// </summary>
        /// <returns>returns true if the plots are updated and false otherwise</returns>
        bool IsPlotsDataAvailable();

        /// <summary>
        /// method to show the about dialog.
        /// </summary>
        /// <returns>returns true is its the dialog is shown.</returns>
        bool ShowAboutDialog();

        /// <summary>
        /// method to show the help file for the application.
        /// </summary>
        /// <returns>returns true if the help is shown; false otherwise</returns>
        bool ShowHelpFile();

        /// <summary>
        /// method to show the plot for the application
        /// </summary>
        /// <param name="measurement">an object indicating the measurement to show</param>
        /// <param name="plotDispName">an Object indicating which plot to show</param>
        void ShowPlot(IMeasurement measurement, string plotDispName);

        /// <summary>
        /// method to save the report. This method will save the report only if the save report is selected from the GUI.
        /// It will also save the waveform settings along with the report file.
        /// </summary>
        void SaveReport();

        /// <summary>
        /// method to update the state of the report properties.
        /// </summary>
        /// <param name="reportProp">type of the report property</param>
        /// <param name="propValue">object containing the value</param>
        void ChangeReportState(string reportProp, object propValue);

        /// <summary>
        /// Method to get the value of the state of the report property.
        /// </summary>
        /// <param name="reportProp">type of the report property</param>
        /// <returns>value of the report property state</returns>
        object GetReportState(string reportProp);

        /// <summary>
        /// method to get the details of the plot for all the plots of the application.
        /// </summary>
        /// <param name="appSpecialFolder">special folder in which the images are saved.</param>
        /// <returns>returns a dictionary indicating the plot name, picture path and xml path.</returns>
        IDictionary<string, string> GetPlotImages(string appSpecialFolder);

        /// <summary>
        /// method to get the global configuration for the application. 
        /// </summary>
        /// <returns>object containing the global configuration.</returns>
        IConfiguration GetGlobalConfig();

        /// <summary>
        /// Notifies the Measurement Display name that has been added
        /// </summary> 
        /// <param name="measDisplayName"></param>
        /// <returns></returns>
        int UpdateMeasurementDisplayName(string measDisplayName);

        /// <summary>
        /// Method to update the mask hits on the background/previous.
        /// </summary>
        /// <param name="plotinfo"></param>
        void UpdateMaskHits(IPlotInfo plotinfo);

        /// <summary>
        /// RestoreStaticProbestoCurrentState() - Method used by Measurement UI Panel to restore
        /// the Static Deskewing values on the entire Probe module after a different GUI Panel was 
        /// viewed. This method will only have an effect if the current state of the UI is Static
        /// Deskew
        /// </summary>
        void RestoreStaticProbestoCurrentState();

        /// <summary>
        /// method to return application help file details
        /// </summary>
        /// <param name="p_strHelpFileName">output parameter where help file name details are filled</param>
        /// <param name="p_ContextID">output parameter where help file Context ID details are filled</param>
        void ReturnHelpInformation(out string p_strHelpFileName, out string p_ContextID);

        /// <summary>
        /// Method to set active help file details
        /// </summary>
        /// <param name="p_strHelpFileName">input help file name details</param>
        /// <param name="p_ContextID">input help file context id details</param>
        void SetActiveHelp(string p_strHelpFileName, string p_ContextID);

        /// <summary>
        /// Method to perform pre action part of default setup.
        /// </summary>
        void PreRecallDefaultSetup();
    }
    #endregion

    #region IMeasurementWorker
    /// <summary>
    /// The IMeasurementWorker
    /// </summary>
    public interface IMeasurementWorker
    {
        /// <summary>
        /// event is called when worker state changes
        /// </summary>
        event EventHandler<WorkerStateEventArgs> StateChanged;

        /// <summary>
        /// event is called after worker complete the Results Processing
        /// </summary>
        event EventHandler<MeasurementSummaryResultsUpdateEventArgs> MeasurementSummaryResultsUpdated;
        /// <summary>
        /// Raised after the worker has updated the accumulated results. It pairs with
        /// MeasurementSummaryResultsUpdated above. IMeasurementManager offers
        /// WorkerMeasAccumulatedResultsChanged with the same argument type for the application
        /// side.
        /// </summary>
        event EventHandler<MeasurementAccumulatedResultsUpdateEventArgs> MeasurementAccumulatedResultsUpdated;

        /// <summary>
        /// Notifies the application that worker encountered an Error.
        /// </summary>
        event EventHandler<WorkerErrorEventArgs> ErrorStateUpdated;

        /// <summary>
        /// Notifies the application when he processing has progressed.
        /// </summary>
        event EventHandler<AppEventArgs> AppProgressDataUpdated;

        /// <summary>
        /// Provides the current sequence mode.
        /// </summary>
        SequenceMode CurrentSequenceMode { get; }
        
        /// <summary>
        /// Method to cancel the currently executing worker thread
        /// </summary>
        bool StopProcessing();

        /// <summary>
        /// Method to start measurement execution for Sequence mode Normal or Oneshot.
        /// </summary>
        /// <param name="activeMeasurements">list of measurements to execute</param>
        /// <param name="sequenceMode">execution mode</param>
        void StartProcessing(List<IMeasurement> activeMeasurements, SequenceMode sequenceMode);

        /// <summary>
        /// Method to start Post Analysis execution.
        /// </summary>
        /// <param name="activeMeasurement">measurement instance</param>
        /// <param name="postAnalysisMode">PostAnalysisMode</param>
        void StartProcessing(IMeasurement activeMeasurement, PostAnalysisMode postAnalysisMode);

        /// <summary>
        /// Clear ALL results from the Worker.
        /// </summary>
        bool ClearResults();
    }
    #endregion

    #region IProbeManager
    /// <summary>
    /// IProbeManager
    /// </summary>
    public interface IProbeManager
    {
        /// <summary>
        /// Notifies the application that one of the ProberStates has changed
        /// </summary>
        event EventHandler<ProbeStateEventArgs> ProbeStateChanged;
        /// <summary>
        /// Returns the sources that can be used for static deskew, each with its probe information.
        /// IMeasurementManager.RestoreStaticProbestoCurrentState restores static deskew values
        /// across the whole probe module.
        /// </summary>
        List<ProbeInfo> ValidSourcesAndTheirProbesForStaticDeskew();
    }
    #endregion

    #region IPlotManager
    /// <summary>
    /// This interface Represents the Plot Manager
    /// </summary>
    public interface IPlotManager
    {
        /// <summary>
        /// Notifies the application that one of the plots has changed
        /// </summary>
        event EventHandler<PlotStateEventArgs> PlotStateChanged;

        /// <summary>
        /// This adds the Plot for a given measurement
        /// </summary>
        /// <param name="measName"></param>
        /// <param name="plotType"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        bool AddPlot(string measName, PlotType plotType, string displayName);

        /// <summary>
        /// This returns if the Plot has been removed successfully or not
        /// </summary>
        /// <param name="measName"></param>
        /// <param name="plotType"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        bool RemovePlot(string measName, PlotType plotType, string displayName);

        /// <summary>
        /// This removes the Plot for a given measurement
        /// </summary>
        /// <param name="measName"></param>
        /// <param name="plotType"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        bool RemovePlot(ClearType clearType, string measName, PlotType plotType, string displayName);

        /// <summary>
        /// This removes all the plots
        /// </summary>
        /// <returns></returns>
        bool RemoveAllPlots(ClearType clearType);

        /// <summary>
        /// This updates all the plots
        /// </summary>
        /// <returns></returns>
        bool UpdatePlots(IPlotInfo plotInfo);

        /// <summary>
        /// This method creates a TokenSource
        /// </summary>
        void SetupPlotUpdationCancellationTokenSource();

        /// <summary>
        /// This sends the cancellation command to the thread(Process) running the Plot Updation Task
        /// </summary>
        void CancelPlotUpdation();

        /// <summary>
        /// This returns the number of plots that are added
        /// </summary>
        int PlotCount { get; }

        /// <summary>
        /// Method to plot events
        /// </summary>
        /// <returns>true if its showing plot; false otherwise</returns>
        bool ShowPlots(IPlot currentPlot= null);

        /// <summary>
        /// Method to plot the measurement or hide the measurements.
        /// </summary>
        /// <param name="isShowPlots">flag to check</param>
        /// <param name="selectedPlot">selected plot</param>
        /// <returns>returns true if plotting</returns>
        bool ShowPlots(bool isShowPlots, IPlot selectedPlot= null);

        /// <summary>
        /// Checks whether a plot with this measurement name, plot type and display name was added.
        /// These are the same three values that AddPlot and RemovePlot take, so a check here can
        /// come before an add to avoid a duplicate.
        /// </summary>
        bool IsPlotAdded(string measName, PlotType plotType, string displayName);

        /// <summary>
        /// Tells whether the plots hold updated data. IMeasurementManager.IsPlotsDataAvailable
        /// answers the same question for the application.
        /// </summary>
        bool IsPlotsDataAvailable();

        /// <summary>
        /// Returns the titles of the plots held by this manager.
        /// </summary>
        IList<string> GetPlotTitleList();

        /// <summary>
        /// Method to setup all the plots.
        /// </summary>
        /// <param name="plotInfo">Object containing all the plotInfos for a plot</param>
        /// <param name="isUtilityPlot">indicates if the plot is scope specific or not</param>
        /// <returns>returns the plot panel object with all the plot settings and graphs added</returns>
        IPlot SetupPlotComponent(IPlotInfo plotInfo, bool isUtilityPlot);

        /// <summary>
        /// Method to reset autoscale plots.
        /// </summary>
        bool ResetSelectedPlotScales(IPlot selectedPlot = null);

    }

    #endregion

    #region IReportManager
    /// <summary>
    /// This interface Represents the Report Manager
    /// </summary>
    public interface IReportManager : ISaveRecall
    {
        /// <summary>
        /// Notifies the application thats one of the report states has changed
        /// </summary>
        event EventHandler<ReportStateChangedArgs> ReportStateChanged;

        /// <summary>
        /// This sets the reports
        /// </summary>
        /// <param name="reportProp"></param>
        /// <param name="propValue"></param>
        void ChangeReportState(ReportConfigType reportProp, object propValue);

        /// <summary>
        /// Method to read the Report properties
        /// </summary>
        /// <param name="reportProp"></param>
        /// <returns></returns>
        object GetReportState(string reportProp);

        /// <summary>
        /// Method to save Report
        /// </summary>
        /// <param name="isAppend">flag used to check if the report has to append in append scenario</param>
        /// <param name="appReportData">contains all the information related to the report.</param>
        /// <returns></returns>
        bool SaveReport(bool isAppend, AppReportData appReportData);
    }
    #endregion

    #endregion
}
