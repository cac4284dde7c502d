using System;
using System.Collections.Generic;
using System.Linq;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// This class holds Description for the Available MeasurementCategory
    /// </summary>
    public class MeasurementCategoryNameMapping : Dictionary<MeasurementCategory, string>
    {
        /// <summary>
        /// constructor
        /// </summary>
        public MeasurementCategoryNameMapping()
        {
            Initialize();
        }

        /// <summary>
        /// This method initializes the Dictionary for the public interface.
        /// </summary>
        private void Initialize()
        {
            Add(MeasurementCategory.SwitchingAnalysis, Constants.SwitchingAnalysis);
            // ModulationAnalysis and Time both map to the timing-analysis text, so
            // GetSortedCategoryNames merges them into one entry.
            Add(MeasurementCategory.ModulationAnalysis, Constants.TimingAnalysis);
            Add(MeasurementCategory.Time, Constants.TimingAnalysis);
            Add(MeasurementCategory.Magnetics, Constants.Magnetics);
            Add(MeasurementCategory.InputAnalysis, Constants.InputAnalysis);
            Add(MeasurementCategory.OutputAnalysis, Constants.OutputAnalysis);
            Add(MeasurementCategory.Amplitude, Constants.Amplitude); 
            Add(MeasurementCategory.None, Constants.None);
        }

        /// <summary>
        /// This method returns the sorted list of MeasurementCategory Names
        /// for the provided list of MeasurementCategory List
        /// </summary>
        /// <param name="categoryList">List of MeasurementCategories</param>
        /// <returns>List of MeasurementCategory Names in string</returns>
        public List<string> GetSortedCategoryNames(List<MeasurementCategory> categoryList)
        {
            List<string> sortedCategoryNames = new List<string>();
            //Sorting MeasurementCategories based on their values
            categoryList.Sort();
            foreach (MeasurementCategory category in categoryList)
            {
                // Skips names already present, so categories that share text appear once, at the
                // position of the lowest enum value; a category with no mapping throws
                // KeyNotFoundException.
                if (!sortedCategoryNames.Contains(this[category]))
                {
                    sortedCategoryNames.Add(this[category]);
                }
            }
            return sortedCategoryNames;
        }

    }

}
