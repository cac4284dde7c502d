using System;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using Zalrotor.Components.Common.Plot;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// Defines the PropertyChange Notifier for Application
    /// </summary>
    public class AppEventArgs : PropertyChangedEventArgs
    {
        #region Constants

        /// <summary>
        /// Constants for ShowAboutOCW, ShowHelpFile and Progressbar data
        /// </summary>
        public const string SHOW_ABOUT_OCW = "Show About OCW";
        /// <summary>
        /// These constants are passed as the PropertyName so that handlers can switch on which
        /// application request was raised.
        /// </summary>
        public const string SHOW_HELP_FILE = "Show Help File";
        public const string APP_PROGRESS_DATA = "Application Progress Data";

        #endregion Constants

        #region Private Members

        /// <summary>
        /// Private Members for oldvalue and newvalue
        /// </summary>
        private Object oldValue = string.Empty;
        /// <summary>
        /// Both values default to an empty string instead of null. A null passed to the constructor
        /// still replaces them. OldValue is stored but has no public getter, so handlers can read
        /// only NewValue.
        /// </summary>
        private Object newValue = string.Empty;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Public set and get property for newvalue
        /// </summary>
        public object NewValue
        {
            get
            {
                return this.newValue;
            }
            set
            {
                this.newValue = value;
            }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor for AppEventArgs
        /// </summary>
        /// <param name="propName">propName(property name)</param>
        /// <param name="oldValue">Old value</param>
        /// <param name="newValue">New Value</param>
        public AppEventArgs(string propName, Object oldValue, Object newValue)
            : base(propName)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        #endregion

    }

    /// <summary>
    /// Defines the Error Event Arguments
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Members for IsDiaplayMessage(Bool) and errorData
        /// </summary>
        private bool isDisplayMessage;
        /// <summary>
        /// Combined with IsDisplayMessage, this lets a producer report an error while choosing
        /// whether the user sees a dialog. The default in the constructor is to show it.
        /// </summary>
        private IErrorData errorData;

        #endregion Private Members

        #region Properties

        /// <summary>
        /// Public set and get property for IsDiaplayMessage
        /// </summary>
        public bool IsDisplayMessage
        {
            get { return isDisplayMessage; }
            set { isDisplayMessage = value; }
        }

        ///<summary>
        ///Public set and get property for IErrorData
        ///</summary>
        public IErrorData ErrorData
        {
            get { return errorData; }
            set { errorData = value; }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Constructor for ErrorEventArgs
        /// </summary>
        /// <param name="isDisplayMessage">Bool value to display message</param>
        /// <param name="errorData">IErrorData</param>
        public ErrorEventArgs(IErrorData errorData, bool isDisplayMessage = true)
        {
            this.isDisplayMessage = isDisplayMessage;
            this.errorData = errorData;
        }

        #endregion
    }

    /// <summary>
    /// Defines the Worker Error Event Arguments
    /// </summary>
    public class WorkerErrorEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Members for IsDiaplayMessage(Bool),error code and message
        /// </summary>
        private bool isDisplayMessage;
        /// <summary>
        /// A value of -1 marks that no code was set. However, every constructor assigns the code,
        /// so a caller passing -1 cannot be told apart from the default.
        /// </summary>
        private int errorCode = -1;
        private string message = string.Empty;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Public set and get property for IsDiaplayMessage
        /// </summary>
        public bool IsDisplayMessage
        {
            get { return isDisplayMessage; }
            set { isDisplayMessage = value; }
        }

        /// <summary>
        /// Public set and get property for Error Code
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// Public set and get property for Message
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor for WorkerErrorEventArgs
        /// </summary>
        /// <param name="errorCode">Error Code</param>
        /// <param name="message">Error Message</param>
        /// <param name="isDisplayMessage">Bool value to display message</param>
        public WorkerErrorEventArgs(int errorCode, String message, bool isDisplayMessage = true)
        {
            this.isDisplayMessage = isDisplayMessage;
            this.errorCode = errorCode;
            this.message = message;
        }

        #endregion
    }

    /// <summary>
    /// Defines the ProbeState Event Arguments
    /// </summary>
    public class ProbeStateEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Members
        /// </summary>
        private string eventName;
        /// <summary>
        /// oldValue is never assigned by the constructor, so OldValue is always null unless set
        /// some other way. No setter exists.
        /// </summary>
        private string oldValue;
        private string newValue;
        private int index;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Public get property for Index
        /// </summary>
        public int Index { get { return index; } }

        /// <summary>
        /// Public get property for Event Name
        /// </summary>
        public string EventName { get { return eventName; } }

        /// <summary>
        /// Public set and get property for Old Value
        /// </summary>
        public string OldValue { get { return oldValue; } }

        /// <summary>
        /// Public set and get property for New Value
        /// </summary>
        public string NewValue { get { return newValue; } }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor for ProbeStateEventArgs
        /// </summary>
        /// <param name="eventName">Event Name</param>
        /// <param name="ind">index</param>
        /// <param name="newValue">New Value</param>
        public ProbeStateEventArgs(string eventName, int ind, String newValue)
        {
            // ind identifies which probe or channel changed. The range is not checked here.
            index = ind;
            this.eventName = eventName;
            this.newValue = newValue;
        }

        #endregion
    }

    /// <summary>
    /// Defines the plot state event
    /// </summary>
    public class PlotStateEventArgs : EventArgs
    {
        #region Constants

        /// <summary>
        /// Constants for Add, Remove and Clear Plot
        /// </summary>
        public const string ADD_PLOT = "Add Plot";
        public const string REMOVE_PLOT = "Remove Plot";
        public const string REMOVEALL_PLOTS = "Remove All Plots";
        public const string CLEAR_PLOT = "Clear Plot";
        public const string CLEARALL_PLOTS = "Clear All Plots";
        public const string UPDATE_PLOTS = "Update Plots";
        public const string SHOW_PLOT = "Show Plot";
        public const string ERROR = "Error Plot";
        public const string UPDATE_PLOT_TITLE = "UpdatePlotTitle";
        public const string UPDATE_MEAS_PLOT = "UpdateMeasPlot";
        public const string PROGRESS_PLOT = "Plotting";
        public const string PROGRESS_PLOT_DONE = "PlottingDone";
        public const string NUMBER_OF_MASK_HITS = "NumberOfMaskHits";
        public const string PLOT_UPDATED = "PlotUpdated";
        #endregion Constants

        #region Private Members

        /// <summary>
        /// Private members for name,plotInfo,oldvalue,errorcode,plot
        /// </summary>
        private IPlotInfo plotInfo;
        private string name = string.Empty;
        private Object oldValue;
        /// <summary>
        /// -1 means no error. It stays -1 unless the Name is ERROR and the raiser sets ErrorCode.
        /// </summary>
        private int errorCode = -1;
        private IPlot plot;

        #endregion Private Members

        #region Public Properties

        ///<summary>
        ///Public set and get property for name
        ///</summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        ///<summary>
        ///Public set and get property for plotInfo
        ///</summary>
        public IPlotInfo PlotInfo
        {
            get { return plotInfo; }
            set { plotInfo = value; }
        }

        ///<summary>
        ///Public set and get property for errorcode
        ///</summary>
        public int ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }

        ///<summary>
        ///Public set and get property for oldvalue
        ///</summary>
        public object OldValue
        {
            get { return this.oldValue; }
            set { this.oldValue = value; }
        }

        ///<summary>
        ///Public set and get property for plot
        ///</summary>
        public IPlot Plot
        {
            get { return this.plot; }
            set { this.plot = value; }
        }

        #endregion Public Properties

        #region Constructor

        ///<summary>
        ///Constructor for PlotStateEventArgs.cs
        ///</summary>
        ///<param name="name">name of the plot</param>
        public PlotStateEventArgs(string name)
        {
            this.name = name;
        }

        #endregion Constructor
    }

    /// <summary>
    /// Defines the plot image state event
    /// </summary>
    public class PlotImageEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private members for plot titles and Application Specifi path
        /// </summary>
        private IList<string> plotTitles = new List<string>();
        /// <summary>
        /// Both fields start non-null, but the constructor overwrites them with the caller's
        /// values, which may be null.
        /// </summary>
        private string appSpecialPath = string.Empty;

        #endregion Private Members

        #region Public Properties
        /// <summary>
        /// Public set and get property for plot titles
        /// </summary>
        public IList<string> PlotTitles
        {
            get { return this.plotTitles; }
            set { this.plotTitles = value; }
        }

        /// <summary>
        /// Public set and get property for Application Specific path
        /// </summary>
        public string AppSpecialPath
        {
            get { return this.appSpecialPath; }
            set { this.appSpecialPath = value; }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor for PlotImageEventArgs
        /// </summary>
        /// <param name="plotTitles">List of plot titles</param>
        /// <param name="appSpecialPath">Application specific path</param>
        public PlotImageEventArgs(IList<string> plotTitles, string appSpecialPath)
        {
            this.plotTitles = plotTitles;
            this.appSpecialPath = appSpecialPath;
        }

        #endregion Constructor
    }

    /// <summary>
    /// Defines the worker state Event Arguments
    /// </summary>
    public class WorkerStateEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Members
        /// </summary>
        private WorkerState mOldState;
        private WorkerState mNewState;

        /// <summary>
        /// SequenceMode -
        /// Normal : Normal mode of sequence of operattion
        /// Init : First time mode to perform operations
        /// </summary>
        private SequenceMode seqMode;

        #endregion Private Members

        #region Properties

        ///<summary>
        ///Public set and get property for seqMode
        ///</summary>
        public SequenceMode SeqMode
        {
            get { return this.seqMode; }
            set { this.seqMode = value; }
        }

        /// <summary>
        /// Public set and get property for mOldstate
        /// </summary>
        public WorkerState OldState
        {
            get { return mOldState; }
        }

        /// <summary>
        /// NewState is the state the worker has moved to. It is read-only and fixed at
        /// construction.
        /// </summary>
        public WorkerState NewState
        {
            get { return mNewState; }
        }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor for WorkerStateEventArgs
        /// </summary>
        /// <param name="oldState">old state of the worker thread</param>
        /// <param name="newState">new state of the worker thread</param>
        public WorkerStateEventArgs(WorkerState oldState, WorkerState newState)
        {
            mOldState = oldState;
            mNewState = newState;
        }

        /// <summary>
        /// Constructor for WorkerStateEventArgs
        /// </summary>
        /// <param name="oldState">old state of the worker thread</param>
        /// <param name="newState">new state of the worker thread</param>
        /// <param name="seqMode">Sequence mode - Init or Normal</param>
        public WorkerStateEventArgs(WorkerState oldState, WorkerState newState, SequenceMode seqMode)
        {
            mOldState = oldState;
            mNewState = newState;
            this.seqMode = seqMode;
        }

        #endregion
    }

    /// <summary>
    /// Defines the sequencer controls Event Arguments
    /// </summary>
    public class SequencerControlsEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Members
        /// </summary>
        private bool recalc = true;
        private bool single = true;
        private bool freerun = true;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Public set and get property for ReCalculate
        /// </summary>
        public bool Recalc
        {
            get { return recalc; }
        }

        /// <summary>
        /// Public set and get property for Single
        /// </summary>
        public bool Single
        {
            get { return single; }
        }

        /// <summary>
        /// Public set and get property for FreeRun
        /// </summary>
        public bool Freerun
        {
            get { return freerun; }
        }

        #endregion Public Properties

        #region Constructors

        ///<summary>
        /// Constructor for SequencerControlsEventArgs
        ///</summary>
        ///<param name="re">true if recalculate button has to be enabled</param>
        ///<param name="si">true if single button has to be enabled</param>
        ///<param name="run">true if freerun button has to be enabled</param>
        public SequencerControlsEventArgs(bool re, bool si, bool run)
        {
            recalc = re;
            single = si;
            freerun = run;
        }

        #endregion Constructors
    }

    /// <summary>
    /// Defines the active measurement Event Arguments
    /// </summary>
    public class ActiveMeasurementEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Members
        /// </summary>
        private int mOldIndex;
        /// <summary>
        /// The one-argument constructor leaves both indices at 0, so handlers cannot tell index 0
        /// from not-set.
        /// </summary>
        private int mNewIndex;

        /// <summary>
        /// Private Members for propName(property name)
        /// </summary>
        private string propName = string.Empty;

        #endregion Private Members

        #region Properties

        /// <summary>
        /// Public set and get property for Old Index
        /// </summary>
        public int OldIndex
        {
            get { return mOldIndex; }
        }

        /// <summary>
        /// Public set and get property for New Index
        /// </summary>
        public int NewIndex
        {
            get { return mNewIndex; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor for ActiveMeasurementEventArgs
        /// </summary>
        /// <param name="oldIndex">Old Index</param>
        /// <param name="newIndex">New Index</param>
        public ActiveMeasurementEventArgs(int oldIndex, int newIndex)
        {
            mOldIndex = oldIndex;
            mNewIndex = newIndex;
        }

        ///<summary>
        ///Constructor for ActiveMeasurementEventArgs
        ///</summary>
        ///<param name="propName">property name</param>
        ///<param name="oldIndex">Old Index</param>
        ///<param name="newIndex">New Index</param>
        public ActiveMeasurementEventArgs(string propName, int oldIndex, int newIndex)
        {
            this.propName = propName;
            mOldIndex = oldIndex;
            mNewIndex = newIndex;
        }

        ///<summary>
        ///Constructor for ActiveMeasurementEventArgs
        ///</summary>
        ///<param name="propName">property name</param>
        public ActiveMeasurementEventArgs(string propName)
        {
            this.propName = propName;
        }
        #endregion Constructors
    }

    /// <summary>
    /// Defines the selected measurement Event Arguments
    /// </summary>
    public class SelectedMeasurementEventArgs : EventArgs
    {
        #region Private Members
        /// <summary>
        /// Private members for new value of type object
        /// </summary>
        private object mNewValue;

        /// <summary>
        /// Private Member for Property Name
        /// </summary>
        private string propName = string.Empty;
        #endregion Private Members

        #region Properties
        /// <summary>
        /// Public set and get property for new value of type object
        /// </summary>
        public object NewValue
        {
            get { return mNewValue; }
        }

        /// <summary>
        /// Public Property to get Property Name
        /// </summary>
        public string PropertyName
        {
            get { return propName; }
        }
        #endregion Public Properties

        #region Constructors
        ///<summary>
        /// Constructor for Selected MeasurementEventArgs
        ///</summary>
        ///<param name="newIndex">New Value</param>
        public SelectedMeasurementEventArgs(object newIndex)
        {
            // The single-argument constructor leaves PropertyName as an empty string.
            mNewValue = newIndex;
        }

        ///<summary>
        /// Overloaded Constructor for Selected MeasurementEventArgs
        ///</summary>
        /// <param name="propName">property name</param>
        ///<param name="newIndex">New Value</param>
        public SelectedMeasurementEventArgs(string propName, object newIndex)
        {
            this.propName = propName;
            mNewValue = newIndex;
        }

        ///<summary>
        /// Overloaded Constructor for Selected MeasurementEventArgs
        ///</summary>
        /// <param name="propName">property name</param>
        public SelectedMeasurementEventArgs(string propName)
        {
            // NewValue stays null when only a property name is given.
            this.propName = propName;
        }
        #endregion Constructors
    }

    /// <summary>
    /// Defines the measurement display name Event Arguments
    /// </summary>
    public class MeasurementDisplayNameEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private members for new value(string) and Measurement Index(int)
        /// </summary>
        private string mNewValue = string.Empty;
        /// <summary>
        /// -1 marks no measurement. The constructor always overwrites it with the caller's index.
        /// </summary>
        private int mMeasIndex = -1;

        #endregion Private Members

        #region Properties

        /// <summary>
        /// Public set and get property for new value
        /// </summary>
        public string NewValue
        {
            get { return mNewValue; }
        }

        /// <summary>
        /// Public set and get property for Measurement Index
        /// </summary>
        public int MeasIndex
        {
            get { return mMeasIndex; }
        }
        #endregion Public Properties 
        #region Constructors

        ///<summary>
        ///Constructor for MeasurementDisplayNameEventArgs
        ///</summary>
        ///<param name="index">measurement index</param>
        ///<param name="newName">new name of the display</param>
        public MeasurementDisplayNameEventArgs(int index, string newName)
        {
            mMeasIndex = index;
            mNewValue = newName;
        }

        #endregion Constructors
    }

    /// <summary>
    /// Defines the measurement summary results update Event Arguments
    /// </summary>
    public class MeasurementSummaryResultsUpdateEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Members
        /// </summary>
        private bool mSummaryResultsAvailable;

        #endregion Private Members

        #region Properties

        /// <summary>
        /// Public set and get property for Summary Results Availability
        /// </summary>
        public bool SummaryResultsAvailable
        {
            get { return mSummaryResultsAvailable; }
        }

        #endregion Properties
        #region Constructors
        ///<summary>
        ///Constructor for MeasurementSummaryResultsUpdateEventArgs
        ///</summary>
        ///<param name="resultsAvailable">whether results available</param>
        public MeasurementSummaryResultsUpdateEventArgs(bool resultsAvailable)
        {
            mSummaryResultsAvailable = resultsAvailable;
        }

        #endregion
    }

    ///<summary>
    ///Defines the measurement accumulated results update Event Arguments
    ///</summary>
    public class MeasurementAccumulatedResultsUpdateEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Members
        /// </summary>
        private bool mAccumulatedResultsAvailable;

        /// <summary>
        /// Public set and get property for Accumulated Results Availability
        /// </summary>
        public bool AccumulatedResultsAvailable
        {
            get { return mAccumulatedResultsAvailable; }
        }
        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor for MeasurementAccumulatedResultsUpdateEventArgs
        /// </summary>
        /// <param name="resultsAvailable">whether results available</param>
        public MeasurementAccumulatedResultsUpdateEventArgs(bool resultsAvailable)
        {
            mAccumulatedResultsAvailable = resultsAvailable;
        }

        #endregion Constructor
    }

    ///<summary>
    ///Defines the measurement results updated Event Arguments
    ///</summary>
    public class MeasurementResultsUpdateEventArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private Member to hold whether results are updated
        /// </summary>
        private bool mResultsUpdated;
        #endregion Private Members

        #region Public Properties
        /// <summary>
        /// Public set and get property for Summary Results Updated
        /// </summary>
        public bool SummaryResultsUpdated
        {
            get { return mResultsUpdated; }
        }

        /// <summary>
        /// Public set and get property for Accumulated Results Updated
        /// </summary>
        public bool AccumulatedResultsUpdated
        {
            get { return mResultsUpdated; }
        }
        #endregion Public Properties

        #region Constructors
        ///<summary>
        ///Constructor for MeasurementResultsUpdateEventArgs
        ///</summary>
        ///<param name="resultsupdated">whether results are updated</param>
        public MeasurementResultsUpdateEventArgs(bool resultsupdated)
        {
            mResultsUpdated = resultsupdated;
        }
        #endregion Constructors
    }

    /// <summary>
    /// Defines the Generate Report Event Arguments
    /// </summary>
    public class ReportStateChangedArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private members reportProp(Report Configuration Type) and propertyValue(Object)
        /// </summary>
        private ReportConfigType reportProp;
        /// <summary>
        /// ReportProperty is not set by the constructor and starts at the enum's default value
        /// until a caller assigns it.
        /// </summary>
        private object propertyValue;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor for ReportStateChangedArgs
        /// </summary>
        /// <param name="propertyValue">Property Value</param>
        public ReportStateChangedArgs(object propertyValue)
        {
            this.propertyValue = propertyValue;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Public set and get property for Property Value
        /// </summary>
        public object PropertyValue
        {
            get { return propertyValue; }
            set { propertyValue = value; }
        }

        /// <summary>
        /// Public set and get property for Report Property
        /// </summary>
        public ReportConfigType ReportProperty
        {
            get { return reportProp; }
            set { reportProp = value; }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// Defines the Operations over Report Event Arguments
    /// </summary>
    public class ReportOperationArgs : EventArgs
    {
        #region Private Members

        /// <summary>
        /// Private members for Reports Action type and Report Name(string)
        /// </summary>
        private ReportActionType reportAction;
        /// <summary>
        /// ReportName starts null. Callers must set it after construction for actions that need a
        /// name.
        /// </summary>
        private string reportName;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor for ReportOperationArgs
        /// </summary>
        /// <param name="action">Action</param>
        public ReportOperationArgs(ReportActionType action)
        {
            reportAction = action;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Public set and get property for Report Action
        /// </summary>
        public ReportActionType ReportAction
        {
            get { return reportAction; }
            set { reportAction = value; }
        }

        /// <summary>
        /// Public set and get property for Report Name
        /// </summary>
        public string ReportName
        {
            get { return reportName; }
            set { reportName = value; }
        }

        #endregion Public Properties
    }
    /// <summary>
    /// Defines the active sequence mode Event Arguments
    /// </summary>
    public class ActiveSequenceModeEventArgs : EventArgs
    {
        #region Private Members
        /// <summary>
        /// Private members for sequence mode
        /// </summary>
        private SequenceMode mSeqMode;

        #endregion Private Members

        #region Properties

        /// <summary>
        /// Public set and get property for sequence mode
        /// </summary>
        public SequenceMode SeqMode
        {
            get { return mSeqMode; }
        }

        #endregion Properties


        #region Constructor

        ///<summary>
        ///Constructor for ActiveSequenceModeEventArgs
        ///</summary>
        ///<param name="mode">sequence mode of type SequenceMode</param>
        public ActiveSequenceModeEventArgs(SequenceMode mode)
        {
            mSeqMode = mode;
        }

        #endregion
    }

    /// <summary>
    /// Carries a count as display text taken from a plot click.
    /// </summary>
    public class PlotClickedEventArgs : EventArgs
    {
        private string mCountString;

        public string Count
        {
            get { return mCountString; }
        }

        public PlotClickedEventArgs(string count)
        {
            mCountString = count;
        }

        // Default PlotClickedEventArgs Ctor
        public PlotClickedEventArgs()
        {
            // The parameterless form uses an empty string instead of null, so Count is never null
            // from this path.
            mCountString = "";
        }
    }
}
