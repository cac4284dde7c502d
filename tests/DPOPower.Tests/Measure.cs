using Beltara.Scope.Applications.Common;
using System;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using ScopeStandIn;
using Xunit;

namespace DPOPower.Tests
{
    /// <summary>
    /// The manager as the control window drives it: one measurement selected with its sources, run Single.
    /// </summary>
    public static class Measure
    {
        /// <summary>Makes the named measurement the only active one and gives it the sources, in order.</summary>
        public static BaseBeltaraMeasurement Select(string name, params SourceName[] sources)
        {
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.RemoveAllMeasurementsFromActiveList();
            manager.AddMeasurementToActiveList(name);
            BaseBeltaraMeasurement measurement = (BaseBeltaraMeasurement)manager.GetMeasurement();
            for (int i = 0; i < sources.Length; i++)
            {
                measurement.SetSource(i, sources[i]);
            }
            return measurement;
        }

        /// <summary>Runs Single on the active measurements and waits for it to end.</summary>
        public static BaseBeltaraMeasurement Single(BaseBeltaraMeasurement measurement)
        {
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.ProcessMeasurements(SequenceMode.SingleRun);
            Assert.True(manager.Worker.Wait(60000));
            return measurement;
        }

        public static BaseBeltaraMeasurement Single(string name, params SourceName[] sources)
        {
            return Single(Select(name, sources));
        }

        /// <summary>Runs the body with cursor gating on and the scope's bars at the given percentages.</summary>
        public static void Gated(int bar1, int bar2, Action body)
        {
            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            global.CursorGating = CursorGating.ON;
            ScopeDevice.Instance.SetParameter("cursorMgr.cursor1VBarPos", 0, bar1.ToString());
            ScopeDevice.Instance.SetParameter("cursorMgr.cursor2VBarPos", 0, bar2.ToString());
            try
            {
                body();
            }
            finally
            {
                global.CursorGating = CursorGating.OFF;
            }
        }
    }
}
