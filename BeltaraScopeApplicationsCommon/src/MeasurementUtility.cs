/*
 * Maps a source name to its channel category with a single stateless static lookup. The four Ch
 * inputs map to Live, the four Ref sources to Ref, the four Math sources to Math, and Undefined or
 * any other value to Undefined. No input makes it throw; an unlisted enum value just falls through
 * to Undefined.
 */
using System;
using Zalrotor.Scope.AL.Scale.Areaquery;
using Zalrotor.Scope.AL.Scale.BasicMeasurement;
using Zalrotor.Scope.AL.Scale.Waveform;
using Zalrotor.Scope.AL.Scale.Param;
using Zalrotor.Scope.AL.Scale;
using Zalrotor.PI.Supportability;
using nsP = Zalrotor.Scope.AL.Scale.BasicMeasurement;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Components.Common.Plot;
using Beltara.Scope.Applications.Common;
using Beltara.Framework.Logging;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// To handle utility functions for measurement.
    /// </summary>
    public class MeasurementUtility
    {
        /// <summary>
        /// Gets the source channel type.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns></returns>
        public static SourceChannelType GetSourceChannelType(SourceName channel)
        {
            // Starts as Undefined, so the result has a defined value even before the switch runs;
            // every branch below then overwrites it.
            SourceChannelType DestinationType = SourceChannelType.Undefined;
            // Cases are grouped by kind, four per kind, so adding a new source name means adding a
            // case here or it will be reported as Undefined by the default branch.
            switch (channel)
            {
                case SourceName.Ch1:
                    DestinationType = SourceChannelType.Live;
                    break;
                case SourceName.Ch2:
                    DestinationType = SourceChannelType.Live;
                    break;
                case SourceName.Ch3:
                    DestinationType = SourceChannelType.Live;
                    break;
                case SourceName.Ch4:
                    DestinationType = SourceChannelType.Live;
                    break;
                case SourceName.Ref1:
                    DestinationType = SourceChannelType.Ref;
                    break;
                case SourceName.Ref2:
                    DestinationType = SourceChannelType.Ref;
                    break;
                case SourceName.Ref3:
                    DestinationType = SourceChannelType.Ref;
                    break;
                case SourceName.Ref4:
                    DestinationType = SourceChannelType.Ref;
                    break;
                case SourceName.Math1:
                    DestinationType = SourceChannelType.Math;
                    break;
                case SourceName.Math2:
                    DestinationType = SourceChannelType.Math;
                    break;
                case SourceName.Math3:
                    DestinationType = SourceChannelType.Math;
                    break;
                case SourceName.Math4:
                    DestinationType = SourceChannelType.Math;
                    break;
                // Listed explicitly although the default branch gives the same result; both return
                // Undefined.
                case SourceName.Undefined:
                    DestinationType = SourceChannelType.Undefined;
                    break;
                default:
                    DestinationType = SourceChannelType.Undefined;
                    break;
            }
            return DestinationType;
        }
    }//End of class MeasurementUtility
}
