using System.Diagnostics;
using System;
using System.Threading;
using System.Collections.Generic;

namespace Beltara.Scope.Applications.Common.Utils
{
    /// <summary>
    /// Provides an interface to provide logging for common logging levels
    /// ranging from Error, Info, Warning and Verbose level logs
    /// </summary>
    public class DebugTracer
    {
        #region Members & Properties

        private static TraceSource mTracer = null;

        /// <summary>
        /// Fields are counter ticks, thread id, level tag, class, method and message.
        /// </summary>
        private static String mPayloadFormat = "<{0}><{1}><{2}> {3}::{4}() - {5}";

        private static SourceLevels mLoggingLevel = SourceLevels.Off;

        private static object mWriteLock = new object();

        private static bool mInitialized = false;

        /// <summary>
        /// Stores the Error Collection to clear it when save data
        /// </summary>
        private static List<string> errorcollection;


        /// <summary>
        /// Reset value for discription
        /// </summary>
        private static int oldErrorCode = 0;

        /// <summary>
        /// Stores the Error Collection to clear it when save data
        /// </summary>
        private static List<int> errorCodes;

        #endregion

        #region Public Methods
        /// <summary>
        /// The tracer is created lazily on first write, under mWriteLock held by the callers. Any
        /// failure leaves mTracer null, and every write then skips logging. The next call retries
        /// because mInitialized stays false.
        /// </summary>
        private static void Initialize()
        {
            if (!mInitialized)
            {
                try
                {
                    if (mTracer == null)
                    {
                        // Warning is the default. A machine-level DebugLogLevel can override it,
                        // but only if it names a SourceLevels member exactly.
                        mLoggingLevel = System.Diagnostics.SourceLevels.Warning;
                        String tempDebugLevel = System.Environment.GetEnvironmentVariable("DebugLogLevel", EnvironmentVariableTarget.Machine);
                        if (!String.IsNullOrEmpty(tempDebugLevel) && SourceLevels.IsDefined(typeof(SourceLevels), tempDebugLevel))
                        {
                            mLoggingLevel = (SourceLevels)Enum.Parse(typeof(SourceLevels), tempDebugLevel);
                        }
                        // Rolls the previous session's log aside before the new listener opens the
                        // file for appending.
                        DebugTraceListener.RollOverLogs("C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Logs\\AppTrace.log");
                        mTracer = new TraceSource("DebugTracer", mLoggingLevel);
                        mTracer.Listeners.Add(new DebugTraceListener("C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\Logs\\AppTrace.log"));
                        mInitialized = true;
                    }
                }
                catch (Exception)
                {
                    mTracer = null; // Something is wrong, Logging will be skipped.                    
                }
            }
        }

        /// <summary>
        /// Resets mInitialized so the next write builds a fresh tracer.
        /// </summary>
        private static void Stop()
        {
            lock (mWriteLock)
            {
                if (mTracer != null)
                {
                    mTracer.Close();
                    mTracer = null;
                    mInitialized = false;
                }
            }
        }

        /// <summary>
        /// Method to log Verbose level logs
        /// </summary>
        /// <param name="className">Generally passed as the "GetType().Name" parameter</param>
        /// <param name="methodName">Name of the method in which logging is needed</param>
        /// <param name="message">Contents to log</param>
        public static void WriteDebug(string className, string methodName, string message)
        {
            lock (mWriteLock)
            {
               Initialize();
                
                // Verbose lines are written only when the level lets Verbose events through.
                if (mTracer!=null && mTracer.Switch.ShouldTrace(TraceEventType.Verbose))
                {
                    mTracer.TraceEvent(TraceEventType.Verbose, 0,
                        DebugTracer.mPayloadFormat, DebugPerformanceMonitor.Count, Thread.CurrentThread.ManagedThreadId,
                        "DEBUG", className, methodName, message);
                }
            }
        }

        /// <summary>
        /// Method to log informational logs
        /// </summary>
        /// <param name="className">Generally passed as the "GetType().Name" parameter</param>
        /// <param name="methodName">Name of the method in which logging is needed</param>
        /// <param name="payload">Contents to log</param>
        public static void WriteInfo(string className, string methodName, string payload)
        {
            lock (mWriteLock)
            {
                Initialize();
                if (mTracer != null && mTracer.Switch.ShouldTrace(TraceEventType.Information))
                {                    
                    mTracer.TraceEvent(TraceEventType.Information, 0,
                        DebugTracer.mPayloadFormat, DebugPerformanceMonitor.Count, Thread.CurrentThread.ManagedThreadId,
                        "INFO", className, methodName, payload);
                }
            }
        }

        /// <summary>
        /// Method to log warning (warning) logs 
        /// </summary>
        /// <param name="className">Generally passed as the "GetType().Name" parameter</param>
        /// <param name="methodName">Name of the method in which logging is needed</param>
        /// <param name="payload">Contents to log</param>
        public static void WriteWarning(string className, string methodName, string payload)
        {
            lock (mWriteLock)
            {
                Initialize();
                if (mTracer != null && mTracer.Switch.ShouldTrace(TraceEventType.Warning))
                {
                    mTracer.TraceEvent(TraceEventType.Warning, 0,
                        DebugTracer.mPayloadFormat, DebugPerformanceMonitor.Count, Thread.CurrentThread.ManagedThreadId,
                        "WARN", className, methodName, payload);
                }
            }
        }

        public static List<string> Errorcollection
        {
            get { return errorcollection; }
            set { errorcollection = value; }
        }

        public static List<int> ErrorCodes
        {
            get { return errorCodes; }

            set { errorCodes = value; }
        }

        /// <summary>
        /// Method to log errors and exceptions
        /// </summary>
        /// <param name="className">Generally passed as the "GetType().Name" parameter</param>
        /// <param name="methodName">Name of the method in which logging is needed</param>
        /// <param name="payload">Contents to log</param>
        public static void WriteError(string className, string methodName, string payload)
        {
            lock (mWriteLock)
            {
                Initialize();
                if (mTracer != null && mTracer.Switch.ShouldTrace(TraceEventType.Error))
                {
                    mTracer.TraceEvent(TraceEventType.Error, 0,
                        DebugTracer.mPayloadFormat, DebugPerformanceMonitor.Count, Thread.CurrentThread.ManagedThreadId,
                        "ERROR", className, methodName, payload);
                }
            }
        }

        /// For PI 
        public static void WriteErrorForPI(int errorCode, string errorDiscription)
        {
            // Both lists are recreated together if either is null, which drops any entries held by
            // the other one. Codes and descriptions keep matching indexes.
            lock (mWriteLock)
            {
                if (errorCodes == null || errorcollection == null)
                {
                    errorCodes = new List<int>();
                    errorcollection = new List<string>();
                }
                errorCodes.Add(errorCode);
                errorcollection.Add(errorDiscription);
                oldErrorCode = errorCode;
            }

        }

        /// For PI - Stored error will be clear when analysis start or history changed
        public static void ClearPIErrors()
        {
            // This runs without mWriteLock, so it can overlap with WriteErrorForPI.
            if (errorCodes != null)
                errorCodes.Clear();
            if (errorcollection != null)
                errorcollection.Clear();
        }

        #endregion
    }
}
