using System;
using System.Xml;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// Base configuration for measurements.
    /// </summary>
    public class BaseMeasurementConfiguration : BasePropertyInfo, IConfiguration, ISaveRecall
    {
        /// <summary>
        /// Reports the configuration data as text.
        /// </summary>
        public virtual string ReportOutConfigData()
        {
            // Empty text means the base configuration adds nothing to a report; subclasses
            // override to add their settings.
            return String.Empty; //nothing specific to configuration, to be implemented by relevant drop-ins.
        }


        /// <summary>
        /// Virtual no-op hooks; measurements with their own settings override these to read from or
        /// write to the XML document.
        /// </summary>
        public virtual void LoadProperties(XmlDocument srXmlDocument)
        {
            //does nothing for the Base Measurement, but specific measurements override this method.
        }

        public virtual void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            //does nothing for the Base Measurement, but specific measurements override this method.
        }

        public virtual void SetProperties(XmlDocument srXmlDocument)
        {
            // Only entry and exit are traced here; the base class applies no properties.
            DebugTracer.WriteDebug("BaseMeasurement", "setProperty", "entry ");

            DebugTracer.WriteDebug("BaseMeasurement", "setProperty", "exit ");
        }
    }
}
