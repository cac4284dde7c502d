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
    /// <summary>
    /// The scope's acquisition store: Open("CH1"), "MATH1", "REF1" gives the source's current waveform (the item
    /// is the waveform itself, empty when the source holds none) with its TOC.
    /// </summary>
    public class DataStore
    {
        /// <summary>Starts tracking changes of the items; the TOCs already change with every acquisition.</summary>
        public static void StartSequence()
        {
            ScopeDevice.Instance.Write("data store: sequence started");
        }

        /// <summary>Has the scope acquire once (Single, or one pass of Run): every item gets a new TOC.</summary>
        public void Acquire()
        {
            ScopeDevice.Instance.Acquire();
        }

        public IDataWrapper Open(string name)
        {
            return new DataWrapper(name);
        }

        private class DataWrapper : NormalizedVector, IDataWrapper, IDataStatus
        {
            private readonly string mName;
            private readonly long mToc;

            public DataWrapper(string name) : this(name, ScopeDevice.Instance.GetWaveform(name)) { }

            private DataWrapper(string name, INormalizedVector wfm) : base(wfm ?? new NormalizedVector { SourceName = name })
            {
                mName = name;
                mToc = ScopeDevice.Instance.GetToc(name);
            }

            public string Name { get { return mName; } }
            public INormalizedVector Waveform { get { return this; } }
            public long TOC { get { return mToc; } }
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
namespace Proxies { internal static class NamespaceMarker { } }
