// Stand-in for the scope's acquisition data store and application bridge: hands out the ScopeDevice waveforms with their change tokens.
using Beltara.Interface.Proxies;
using Beltara.Scope.Support;
using ScopeStandIn;

namespace Beltara.Interface.Proxies
{
    /// <summary>A data-store item (a waveform source).</summary>
    public interface IDataWrapper
    {
        string Name { get; }
        INormalizedVector Waveform { get; }
    }

    /// <summary>Change state of a data-store item: TOC changes with each acquisition.</summary>
    public interface IDataStatus
    {
        long TOC { get; }
    }
}

namespace Beltara.Scope.Applications.Common
{
    /// <summary>The scope's acquisition store: Open("CH1"), "MATH1", "REF1" give the source's current waveform and TOC.</summary>
    public class DataStore
    {
        /// <summary>Starts tracking changes of the items; the TOCs already change with every acquisition.</summary>
        public static void StartSequence()
        {
            ScopeDevice.Instance.Write("data store: sequence started");
        }

        public IDataWrapper Open(string name)
        {
            return new DataWrapper(name);
        }

        private class DataWrapper : IDataWrapper, IDataStatus
        {
            private readonly string mName;

            public DataWrapper(string name) { mName = name; }

            public string Name { get { return mName; } }
            public INormalizedVector Waveform { get { return ScopeDevice.Instance.GetWaveform(mName); } }
            public long TOC { get { return ScopeDevice.Instance.GetToc(mName); } }
        }
    }
}

namespace Zalrotor.Scope.Applications.Common.Proxies
{
    /// <summary>Bridge from the application to the scope's own software.</summary>
    public class ApplicationBridgeProxy
    {
        private static readonly ApplicationBridgeProxy mInstance = new ApplicationBridgeProxy();

        public static ApplicationBridgeProxy getApplicationBridgeProxy() { return mInstance; }

        public string getScopeVersion()
        {
            return ScopeDevice.Instance.GetParameter("hwAccount.Scope_version", 0);
        }
    }
}

namespace BeltaraDataSources.Interface { internal static class NamespaceMarker { } }
