using System.Collections.Generic;

namespace Beltara.Scope.Applications.Common.Utils
{
    /// <summary>
    /// This is an utility that holds the list of names for the waveforms displayed in the user interface and the actual names available in the scope
    /// The scope uses CH1, CH2 etc for waveform names, where as the Display Name is Ch1.
    /// This class holds the translation between a name in he user interface and a name in datastore
    /// Refer BeltaraDataStore.DataSourceName for the list of names available in the scope
    /// </summary>
    /// 
    public class WfmNameTranslationTable
    {
        /// <summary>
        /// The eight tables are filled once in the static constructor and only read afterwards.
        /// Each forward table has a reverse partner that must be edited alongside it, or a round
        /// trip such as display name to data store name and back returns "".
        /// </summary>
        private static Dictionary<string, string> DisplayNameToDataStoreNameList;
        private static Dictionary<string, string> DataStoreNameToDisplayNameList;
        private static Dictionary<string, string> DisplayNameToIsdbNameList;
        private static Dictionary<string, string> IsdbNameToDisplayNameList;
        private static Dictionary<string, string> IsdbNameToDataStoreNameList;
        private static Dictionary<string, string> DataStoreNameToIsdbNameList;
        private static Dictionary<string, string> DataStoreNameToBeltaraInputSelectorNameList;
        private static Dictionary<string, string> BeltaraInputSelectorNameToDataStoreNameList;

        // static constructor to initialize the translation table
        static WfmNameTranslationTable()
        {
            // Display name to datastore name list 
            DisplayNameToDataStoreNameList = new Dictionary<string, string>();
            DataStoreNameToDisplayNameList = new Dictionary<string, string>();
            DisplayNameToIsdbNameList = new Dictionary<string, string>();
            IsdbNameToDisplayNameList = new Dictionary<string, string>();
            IsdbNameToDataStoreNameList = new Dictionary<string, string>();
            DataStoreNameToIsdbNameList = new Dictionary<string, string>();
            DataStoreNameToBeltaraInputSelectorNameList = new Dictionary<string, string>();
            BeltaraInputSelectorNameToDataStoreNameList = new Dictionary<string, string>();
            // add the Ch1,Ch2,Ch3,Ch4,Ref1,Ref2,Ref3,Ref4.Math1,Math2,Math3,Math4...etc display name to DataStore name 
            DisplayNameToDataStoreNameList.Add("Ch1", "CH1");
            DisplayNameToDataStoreNameList.Add("Ch2", "CH2");
            DisplayNameToDataStoreNameList.Add("Ch3", "CH3");
            DisplayNameToDataStoreNameList.Add("Ch4", "CH4");

            DisplayNameToDataStoreNameList.Add("Ref1", "REF1");
            DisplayNameToDataStoreNameList.Add("Ref2", "REF2");
            DisplayNameToDataStoreNameList.Add("Ref3", "REF3");
            DisplayNameToDataStoreNameList.Add("Ref4", "REF4");

            DisplayNameToDataStoreNameList.Add("Math1", "MATH1");
            DisplayNameToDataStoreNameList.Add("Math2", "MATH2");
            DisplayNameToDataStoreNameList.Add("Math3", "MATH3");
            DisplayNameToDataStoreNameList.Add("Math4", "MATH4");

            // Search1 to Search8 exist only in the display and data store tables. The ISDB and
            // input selector lookups return "" for them.
            DisplayNameToDataStoreNameList.Add("Search1", "SEARCH1");
            DisplayNameToDataStoreNameList.Add("Search2", "SEARCH2");
            DisplayNameToDataStoreNameList.Add("Search3", "SEARCH3");
            DisplayNameToDataStoreNameList.Add("Search4", "SEARCH4");
            DisplayNameToDataStoreNameList.Add("Search5", "SEARCH5");
            DisplayNameToDataStoreNameList.Add("Search6", "SEARCH6");
            DisplayNameToDataStoreNameList.Add("Search7", "SEARCH7");
            DisplayNameToDataStoreNameList.Add("Search8", "SEARCH8");


            // Datastore name to dispay name table
            DataStoreNameToDisplayNameList.Add("CH1", "Ch1");
            DataStoreNameToDisplayNameList.Add("CH2", "Ch2");
            DataStoreNameToDisplayNameList.Add("CH3", "Ch3");
            DataStoreNameToDisplayNameList.Add("CH4", "Ch4");

            DataStoreNameToDisplayNameList.Add("REF1", "Ref1");
            DataStoreNameToDisplayNameList.Add("REF2", "Ref2");
            DataStoreNameToDisplayNameList.Add("REF3", "Ref3");
            DataStoreNameToDisplayNameList.Add("REF4", "Ref4");

            DataStoreNameToDisplayNameList.Add("MATH1", "Math1");
            DataStoreNameToDisplayNameList.Add("MATH2", "Math2");
            DataStoreNameToDisplayNameList.Add("MATH3", "Math3");
            DataStoreNameToDisplayNameList.Add("MATH4", "Math4");

            DataStoreNameToDisplayNameList.Add("SEARCH1", "Search1");
            DataStoreNameToDisplayNameList.Add("SEARCH2", "Search2");
            DataStoreNameToDisplayNameList.Add("SEARCH3", "Search3");
            DataStoreNameToDisplayNameList.Add("SEARCH4", "Search4");
            DataStoreNameToDisplayNameList.Add("SEARCH5", "Search5");
            DataStoreNameToDisplayNameList.Add("SEARCH6", "Search6");
            DataStoreNameToDisplayNameList.Add("SEARCH7", "Search7");
            DataStoreNameToDisplayNameList.Add("SEARCH8", "Search8");

            // Add Display name to ISDB name 
            // Note: isdb uses WFMch1 for Ch1 and WFMmath1 for Math1, there is no WFMref1, WFMref2. They are all Just WFMref.
            // So, for Ref channel, for all possible Ref channel number...Add WFMref.
            // Later when the admin structure is created, use the translation API to get the ISDB name using the DisplayName..passing WFMref alone doesn't work, we need WFMref1...etc
            // So, in the isdb and other API's make sure to use this Translation Table API to get the acutal WFM Name for a given Ref name. 
            DisplayNameToIsdbNameList.Add("Ch1", "WFMch1");
            DisplayNameToIsdbNameList.Add("Ch2", "WFMch2");
            DisplayNameToIsdbNameList.Add("Ch3", "WFMch3");
            DisplayNameToIsdbNameList.Add("Ch4", "WFMch4");

            DisplayNameToIsdbNameList.Add("Ref1", "WFMref1");
            DisplayNameToIsdbNameList.Add("Ref2", "WFMref2");
            DisplayNameToIsdbNameList.Add("Ref3", "WFMref3");
            DisplayNameToIsdbNameList.Add("Ref4", "WFMref4");

            DisplayNameToIsdbNameList.Add("Math1", "WFMmath1");
            DisplayNameToIsdbNameList.Add("Math2", "WFMmath2");
            DisplayNameToIsdbNameList.Add("Math3", "WFMmath3");
            DisplayNameToIsdbNameList.Add("Math4", "WFMmath4");

            // The upper-case data store names are keys here too, so GetIsdbNameForDisplayName
            // accepts either "Ch1" or "CH1". IsDisplayName still returns false for "CH1".
            DisplayNameToIsdbNameList.Add("CH1", "WFMch1");
            DisplayNameToIsdbNameList.Add("CH2", "WFMch2");
            DisplayNameToIsdbNameList.Add("CH3", "WFMch3");
            DisplayNameToIsdbNameList.Add("CH4", "WFMch4");

            DisplayNameToIsdbNameList.Add("REF1", "WFMref1");
            DisplayNameToIsdbNameList.Add("REF2", "WFMref2");
            DisplayNameToIsdbNameList.Add("REF3", "WFMref3");
            DisplayNameToIsdbNameList.Add("REF4", "WFMref4");

            DisplayNameToIsdbNameList.Add("MATH1", "WFMmath1");
            DisplayNameToIsdbNameList.Add("MATH2", "WFMmath2");
            DisplayNameToIsdbNameList.Add("MATH3", "WFMmath3");
            DisplayNameToIsdbNameList.Add("MATH4", "WFMmath4");

            // Now add ISDB name to DisplayName
            IsdbNameToDisplayNameList.Add("WFMch1", "Ch1");
            IsdbNameToDisplayNameList.Add("WFMch2", "Ch2");
            IsdbNameToDisplayNameList.Add("WFMch3", "Ch3");
            IsdbNameToDisplayNameList.Add("WFMch4", "Ch4");

            IsdbNameToDisplayNameList.Add("WFMref1", "Ref1");
            IsdbNameToDisplayNameList.Add("WFMref2", "Ref2");
            IsdbNameToDisplayNameList.Add("WFMref3", "Ref3");
            IsdbNameToDisplayNameList.Add("WFMref4", "Ref4");

            IsdbNameToDisplayNameList.Add("WFMmath1", "Math1");
            IsdbNameToDisplayNameList.Add("WFMmath2", "Math2");
            IsdbNameToDisplayNameList.Add("WFMmath3", "Math3");
            IsdbNameToDisplayNameList.Add("WFMmath4", "Math4");

            // add ISDB name to DataStore Name
            IsdbNameToDataStoreNameList.Add("WFMch1", "CH1");
            IsdbNameToDataStoreNameList.Add("WFMch2", "CH2");
            IsdbNameToDataStoreNameList.Add("WFMch3", "CH3");
            IsdbNameToDataStoreNameList.Add("WFMch4", "CH4");

            IsdbNameToDataStoreNameList.Add("WFMref1", "REF1");
            IsdbNameToDataStoreNameList.Add("WFMref2", "REF2");
            IsdbNameToDataStoreNameList.Add("WFMref3", "REF3");
            IsdbNameToDataStoreNameList.Add("WFMref4", "REF4");

            IsdbNameToDataStoreNameList.Add("WFMmath1", "MATH1");
            IsdbNameToDataStoreNameList.Add("WFMmath2", "MATH2");
            IsdbNameToDataStoreNameList.Add("WFMmath3", "MATH3");
            IsdbNameToDataStoreNameList.Add("WFMmath4", "MATH4");

            DataStoreNameToIsdbNameList.Add("CH1", "WFMch1");
            DataStoreNameToIsdbNameList.Add("CH2", "WFMch2");
            DataStoreNameToIsdbNameList.Add("CH3", "WFMch3");
            DataStoreNameToIsdbNameList.Add("CH4", "WFMch4");

            DataStoreNameToIsdbNameList.Add("REF1", "WFMref1");
            DataStoreNameToIsdbNameList.Add("REF2", "WFMref2");
            DataStoreNameToIsdbNameList.Add("REF3", "WFMref3");
            DataStoreNameToIsdbNameList.Add("REF4", "WFMref4");

            DataStoreNameToIsdbNameList.Add("MATH1", "WFMmath1");
            DataStoreNameToIsdbNameList.Add("MATH2", "WFMmath2");
            DataStoreNameToIsdbNameList.Add("MATH3", "WFMmath3");
            DataStoreNameToIsdbNameList.Add("MATH4", "WFMmath4");


            // The insertion order CH, then MATH, then REF fixes the indices from
            // GetSourceIndexForDataStoreName: CH1 to CH4 are 0 to 3, MATH1 to MATH4 are 4 to 7,
            // and REF1 to REF4 are 8 to 11. Reordering these lines changes those indices. This
            // order differs from the SourceName enum, which lists Ref before Math.
            DataStoreNameToBeltaraInputSelectorNameList.Add("CH1", "Chan1");
            DataStoreNameToBeltaraInputSelectorNameList.Add("CH2", "Chan2");
            DataStoreNameToBeltaraInputSelectorNameList.Add("CH3", "Chan3");
            DataStoreNameToBeltaraInputSelectorNameList.Add("CH4", "Chan4");

            DataStoreNameToBeltaraInputSelectorNameList.Add("MATH1", "Math1");
            DataStoreNameToBeltaraInputSelectorNameList.Add("MATH2", "Math2");
            DataStoreNameToBeltaraInputSelectorNameList.Add("MATH3", "Math3");
            DataStoreNameToBeltaraInputSelectorNameList.Add("MATH4", "Math4");

            DataStoreNameToBeltaraInputSelectorNameList.Add("REF1", "Ref1");
            DataStoreNameToBeltaraInputSelectorNameList.Add("REF2", "Ref2");
            DataStoreNameToBeltaraInputSelectorNameList.Add("REF3", "Ref3");
            DataStoreNameToBeltaraInputSelectorNameList.Add("REF4", "Ref4");

            BeltaraInputSelectorNameToDataStoreNameList.Add("Chan1", "CH1");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Chan2", "CH2");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Chan3", "CH3");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Chan4", "CH4");

            BeltaraInputSelectorNameToDataStoreNameList.Add("Math1", "MATH1");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Math2", "MATH2");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Math3", "MATH3");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Math4", "MATH4");

            BeltaraInputSelectorNameToDataStoreNameList.Add("Ref1", "REF1");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Ref2", "REF2");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Ref3", "REF3");
            BeltaraInputSelectorNameToDataStoreNameList.Add("Ref4", "REF4");
        }

        /// <summary>
        /// Returns the DataStoreName (Beltara.Scope.ScopeDataStore.WfmInfo.DataSourceName) given the DisplayName (used in the user interface)
        /// </summary>
        /// <param name="displayName">Display name used in the UI</param>
        /// <returns></returns>
        ///     
        public static string GetDataStoreNameForDisplayName(string displayName)
        {
            // Only this getter guards against null and empty input. Every other lookup calls
            // ContainsKey directly, and that throws ArgumentNullException on null.
            if (string.IsNullOrEmpty(displayName))
            {
                return string.Empty;
            }
            if (DisplayNameToDataStoreNameList.ContainsKey(displayName))
            {
                return DisplayNameToDataStoreNameList[displayName];
                
            }

            // Unknown names give "" rather than null or an exception. Callers must test for the
            // empty string.
            return "";
        }

        /// <summary>
        /// Returns the DisplayName (used in the user interface) given the DataStoreName (Beltara.Scope.ScopeDataStore.WfmInfo.DataSourceName)
        /// </summary>
        /// <param name="dataStoreName">DataStoreName (Beltara.Scope.ScopeDataStore.WfmInfo.DataSourceName) </param>
        /// <returns></returns>
        public static string GetDisplayNameForDataStoreName(string dataStoreName)
        {
            // A null dataStoreName throws ArgumentNullException from ContainsKey.
            if (DataStoreNameToDisplayNameList.ContainsKey(dataStoreName))
            {
                return DataStoreNameToDisplayNameList[dataStoreName];
                
            }

            return "";
        }

        /// <summary>
        /// Returns the ISDBName (used in the ISDB Systen) given the DisplayName (used in the user interface)
        /// </summary>
        /// <param name="displayName">DisplayName (used in the user interface)</param>
        /// <returns></returns>
        /// 
        public static string GetIsdbNameForDisplayName(string displayName)
        {
            if (DisplayNameToIsdbNameList.ContainsKey(displayName))
            {
                return DisplayNameToIsdbNameList[displayName];
            }

            return "";
        }

        /// <summary>
        /// Returns the DisplayName (used in the user interface) given the ISDBName 
        /// </summary>
        /// <param name="isdbName">IsdbName</param>
        /// <returns></returns>
        public static string GetDisplayNameForIsdbName(string isdbName)
        {
            if (IsdbNameToDisplayNameList.ContainsKey(isdbName))
            {
                return IsdbNameToDisplayNameList[isdbName];
            }

            return "";
        }

        /// <summary>
        /// Returns the DataStoreName(used in the DataStore System) given the ISDBName 
        /// </summary>
        /// <param name="isdbName">IsdbName</param>
        /// <returns></returns>
        public static string GetDataStoreNameForIsdbName(string isdbName)
        {
            if (IsdbNameToDataStoreNameList.ContainsKey(isdbName))
            {
                return IsdbNameToDataStoreNameList[isdbName];
            }

            return "";
        }

        /// <summary>
        /// Returns the IsdbName(used in the ISDB System) given the DataStoreName 
        /// </summary>
        /// <param name="dataStoreName">DataStoreName</param>
        /// <returns></returns>
        public static string GetIsdbNameForDataStoreName(string dataStoreName)
        {
            if (DataStoreNameToIsdbNameList.ContainsKey(dataStoreName))
            {
                return DataStoreNameToIsdbNameList[dataStoreName];
            }

            return "";
        }

        /// <summary>
        /// Covers channels, math and reference waveforms only. SEARCH names and unknown names
        /// return "".
        /// </summary>
        public static string GetBeltaraInputSelectorNameForDataStoreName(string dataStoreName)
        {
            if (DataStoreNameToBeltaraInputSelectorNameList.ContainsKey(dataStoreName))
            {
                return DataStoreNameToBeltaraInputSelectorNameList[dataStoreName];
            }

            return "";
        }

        public static string GetDataStoreNameForBeltaraInputSelectorName(string beltaraInputSelectorName)
        {
            if (BeltaraInputSelectorNameToDataStoreNameList.ContainsKey(beltaraInputSelectorName))
            {
                return BeltaraInputSelectorNameToDataStoreNameList[beltaraInputSelectorName];
            }

            return "";
        }

        /// <summary>
        /// Check whether the DisplayName is correct
        /// </summary>
        /// <param name="displayName">DisplayName</param>
        /// <returns></returns>
        public static bool IsDisplayName(string displayName)
        {
            // Tests only the mixed-case display names, including Search1 to Search8. The
            // upper-case forms return false.
            return DisplayNameToDataStoreNameList.ContainsKey(displayName);
        }

        /// <summary>
        /// Check whether the IsdbName is correct
        /// </summary>
        /// <param name="isdbName">IsdbName</param>
        /// <returns></returns>
        public static bool IsIsdbName(string isdbName)
        {
            // Recognises only the twelve WFMch, WFMref and WFMmath names that the ISDB tables
            // hold.
            return IsdbNameToDataStoreNameList.ContainsKey(isdbName);
        }

        /// <summary>
        /// Check whether the WFM name is a valid DataStoreName
        /// </summary>
        /// <param name="dataStoreName">DataStoreName</param>
        /// <returns></returns>
        public static bool IsDataStoreName(string dataStoreName)
        {
            // Includes SEARCH1 to SEARCH8, although those have no ISDB or input selector name.
            return DataStoreNameToDisplayNameList.ContainsKey(dataStoreName);
        }

        public static int GetSourceIndexForDataStoreName(string dataStoreName)
        {
            // Builds the index from the key order of the input selector table. Dictionary
            // enumerates in insertion order only while nothing has been removed, and the tables
            // are never modified after construction. Names not in that table, including every
            // SEARCH name, give -1.
            List<string> dataStoreNameList = new List<string>(DataStoreNameToBeltaraInputSelectorNameList.Keys);
            return dataStoreNameList.IndexOf(dataStoreName);
        }

        /// <summary>
        /// sourceIndex must lie within Constants.Sources. A -1 from GetSourceIndexForDataStoreName,
        /// or any other index out of range, throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetSourceStringForDisplayName(int sourceIndex)
        {
            // The copy is made on every call; the list is only indexed, never changed.
            List<string> sourceListString = new List<string>(Constants.Sources);
            return sourceListString[sourceIndex];
        }
    }
}
