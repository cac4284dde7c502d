using System;
using System.Collections.Generic;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// This class holds Description for the Available MeasurementState
    /// </summary>
    public class MeasurementStateNameMapping : Dictionary<MeasurementState, string>
    {
        /// <summary>
        /// A lazily created single instance; the null check is not locked, so two threads could
        /// each build their own instance on first use.
        /// </summary>
        private static MeasurementStateNameMapping uniqueInstance;

        private MeasurementStateNameMapping()
        {
            Initialize();
        }


        public static MeasurementStateNameMapping GetMeasurementStateNameMappingObject()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new MeasurementStateNameMapping();
            }
            return uniqueInstance;
        }


        /// <summary>
        /// This method initializes the Dictionary for the public interface.
        /// </summary>
        private void Initialize()
        {
            Add(MeasurementState.UnKnown, "UnKnown");
            Add(MeasurementState.NotStarted, "Not Started");
            Add(MeasurementState.Running, "Running");
            Add(MeasurementState.Success, "Success");
            Add(MeasurementState.Fail, "Fail");
        }

        /// <summary>
        /// This method returns the Measurement DisplayState for the provided MeasurementState Enum
        /// </summary>
        /// <param name="state">MeasurementState</param>
        /// <returns>Measurement Display State of type string</returns>
        public string GetMeasurementDisplayState(MeasurementState state)
        {
            // Defaults to the UnKnown text, so any state without an entry still yields a string.
            string displayState = this[MeasurementState.UnKnown];
            try
            {
                if (ContainsKey(state))
                {
                    displayState = this[state];
                }
            }
            catch (ArgumentNullException e)
            {
                displayState = "Measurement State" + e.Message;
            }
            return displayState;
        }
    }

    /// <summary>
    /// This class holds Description for the Available MeasurementResultState
    /// </summary>
    public class MeasurementResultStateNameMapping : Dictionary<MeasurementResultState, string>
    {
        private static MeasurementResultStateNameMapping uniqueInstance;

        private MeasurementResultStateNameMapping()
        {
            Initialize();
        }


        public static MeasurementResultStateNameMapping GetMeasurementResultStateNameMappingObject()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new MeasurementResultStateNameMapping();
            }
            return uniqueInstance;
        }


        /// <summary>
        /// This method initializes the Dictionary for the public interface.
        /// </summary>
        private void Initialize()
        {
            Add(MeasurementResultState.UnKnown, "UnKnown");
            Add(MeasurementResultState.NotAvailable, "Not Available");
            Add(MeasurementResultState.Success, "Success");
            Add(MeasurementResultState.Fail, "Fail");
        }

        /// <summary>
        /// This method returns the Measurement Result DisplayState for the provided MeasurementResultState Enum
        /// </summary>
        /// <param name="state">MeasurementResultState</param>
        /// <returns>Measurement Result Display State of type string</returns>
        public string GetMeasurementResultDisplayState(MeasurementResultState state)
        {
            // Values without an entry fall back to the UnKnown text.
            string displayState = this[MeasurementResultState.UnKnown];
            try
            {
                if (ContainsKey(state))
                {
                    displayState = this[state];
                }
            }
            catch (ArgumentNullException e)
            {
                displayState = "Measurement State" + e.Message;
            }
            return displayState;
        }


    }

}
