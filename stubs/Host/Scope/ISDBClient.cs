// Stand-in for the scope's settings-database client (Zalrotor.Scope.ISDBClient), backed by the ScopeDevice stand-in.
using System.Globalization;
using ScopeStandIn;

namespace Zalrotor.Scope.ISDBClient
{
    public delegate void ISDBParameterNotify(CNotifyChangedParameterData data);

    /// <summary>What a registered notification receives after a write.</summary>
    public class CNotifyChangedParameterData
    {
        public string ParameterName { get; set; }
        public long ParameterIndex { get; set; }
        public string StringValue { get; set; }

        public override string ToString()
        {
            return ParameterName + "[" + ParameterIndex + "]=" + StringValue;
        }
    }

    public static class CISDBClient
    {
        private static readonly ISDBParameterTable mTable = new ISDBParameterTable();

        /// <summary>Parameters by name, e.g. CISDBClient.ISDBParameter["horzCmdr.mainRecLength"].</summary>
        public static ISDBParameterTable ISDBParameter { get { return mTable; } }
    }

    public class ISDBParameterTable
    {
        public CISDBParameter this[string name] { get { return new CISDBParameter(name, 0); } }
    }

    /// <summary>One scope setting; p[i] is element i, p alone is element 0.</summary>
    public class CISDBParameter
    {
        private readonly string mName;
        private readonly long mIndex;

        public CISDBParameter(string name, long index)
        {
            mName = name;
            mIndex = index;
        }

        public CISDBParameter this[long index] { get { return new CISDBParameter(mName, index); } }

        public string StringValue
        {
            get { return ScopeDevice.Instance.GetParameter(mName, mIndex); }
            set { ScopeDevice.Instance.SetParameter(mName, mIndex, value); }
        }

        public string SyncStringValue
        {
            get { return StringValue; }
            set { StringValue = value; }
        }

        public double dValue
        {
            get { double d; return double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0; }
            set { StringValue = value.ToString("R", CultureInfo.InvariantCulture); }
        }

        public double SyncdValue
        {
            get { return dValue; }
            set { dValue = value; }
        }

        public long lValue
        {
            get { return (long)dValue; }
            set { StringValue = value.ToString(CultureInfo.InvariantCulture); }
        }

        public float SyncfValue
        {
            get { return (float)dValue; }
            set { dValue = value; }
        }

        public void AddNotification(ISDBParameterNotify notify)
        {
            ScopeDevice.Instance.AddNotification(mName, notify);
        }

        public void RemoveNotification(ISDBParameterNotify notify)
        {
            ScopeDevice.Instance.RemoveNotification(mName, notify);
        }
    }
}

namespace ISDBClient { internal static class NamespaceMarker { } }
