/*
 * Holds the autoset type and a list of active sources through plain properties with no
 * constructor, so the type starts at the enum's zero value and the list stays null until a caller
 * assigns one.
 */
using System.Collections.Generic;

using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class SourceAutosetConfiguration : BaseMeasurementConfiguration
    {
        private PreRequisiteType sourceAutosetType;
        private IList<SourceName> activeSourceList;
        
        public PreRequisiteType SourceAutosetType
        {
            get { return sourceAutosetType; }
            set { sourceAutosetType = value; }
        }

        public IList<SourceName> ActiveSourceList
        {
            get { return activeSourceList; }
            set { activeSourceList = value; }
        }

    }
}
