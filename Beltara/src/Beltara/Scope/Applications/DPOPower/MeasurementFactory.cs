/*
 * Builds a name-to-type table once, on the first use of Instance, from the concrete
 * BaseBeltaraMeasurement subclasses in that class's assembly that carry a Location attribute. It
 * orders them by XCoordinate, then YCoordinate, and creates and disposes one instance of each to
 * read its name and category. That scan order is the order that RetrieveMeasurementNames returns.
 * CreateMeasurement makes a new instance on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Finds the measurement classes of the plug-in (the classes deriving from
    /// BaseBeltaraMeasurement that carry a Location attribute), groups them by category for the
    /// Select tab and orders them by the attribute's XCoordinate. Creates measurements by name.
    /// </summary>
    public sealed class MeasurementFactory
    {
        /// <summary>
        /// Lazy's default mode runs the reflection scan only once, even with concurrent first
        /// calls.
        /// </summary>
        private static readonly Lazy<MeasurementFactory> instance = new Lazy<MeasurementFactory>(() => new MeasurementFactory());

        private readonly MeasurementCategoryNameMapping categoryNames = new MeasurementCategoryNameMapping();
        /// <summary>
        /// A list, not a dictionary, so the scan order is kept; a duplicate name is kept twice, and
        /// CreateMeasurement returns the first.
        /// </summary>
        private readonly List<KeyValuePair<string, Type>> measurementTypes = new List<KeyValuePair<string, Type>>();
        /// <summary>
        /// Keyed by name, so a duplicate name takes the category of the later class.
        /// </summary>
        private readonly Dictionary<string, MeasurementCategory> measurementCategories = new Dictionary<string, MeasurementCategory>();

        public static MeasurementFactory Instance
        {
            get { return instance.Value; }
        }

        private MeasurementFactory()
        {
            // The false argument means only attributes declared on the class itself count, not
            // inherited ones.
            var located = typeof(BaseBeltaraMeasurement).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(BaseBeltaraMeasurement).IsAssignableFrom(t))
                .Select(t => new { Type = t, Location = t.GetCustomAttributes(typeof(LocationAttribute), false).OfType<LocationAttribute>().FirstOrDefault() })
                .Where(x => x.Location != null)
                .OrderBy(x => x.Location.XCoordinate).ThenBy(x => x.Location.YCoordinate);
            foreach (var item in located)
            {
                try
                {
                    // The instance exists only to read its name and category. A class whose
                    // constructor or properties throw is logged and left out of both tables.
                    using (IMeasurement meas = (IMeasurement)Activator.CreateInstance(item.Type))
                    {
                        measurementTypes.Add(new KeyValuePair<string, Type>(meas.MeasurementName, item.Type));
                        measurementCategories[meas.MeasurementName] = meas.MeasurementCategory;
                    }
                }
                catch (Exception ex)
                {
                    DebugTracer.WriteError("MeasurementFactory", "ctor", item.Type.Name + ": " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Names of the Select tab's categories, in category order; pre-requisite measurements
        /// (category None) have no tab.
        /// </summary>
        public List<string> MeasurementCategoryNames
        {
            get
            {
                // Categories with no name in the mapping are dropped, and Distinct keeps each
                // category once.
                List<MeasurementCategory> categories = measurementCategories.Values
                    .Where(c => c != MeasurementCategory.None && categoryNames.ContainsKey(c)).Distinct().ToList();
                return categoryNames.GetSortedCategoryNames(categories);
            }
        }

        public List<string> RetrieveMeasurementNames(string categoryName)
        {
            // An unknown category name gives an empty list.
            return measurementTypes
                .Where(m => categoryNames.ContainsKey(measurementCategories[m.Key])
                    && measurementCategories[m.Key] != MeasurementCategory.None
                    && categoryNames[measurementCategories[m.Key]] == categoryName)
                .Select(m => m.Key).ToList();
        }

        public IMeasurement CreateMeasurement(string measurementName)
        {
            foreach (KeyValuePair<string, Type> entry in measurementTypes)
            {
                if (entry.Key == measurementName)
                {
                    // The caller gets a new instance; null is returned when no name matches.
                    return (IMeasurement)Activator.CreateInstance(entry.Value);
                }
            }
            return null;
        }
    }
}
