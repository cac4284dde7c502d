namespace Beltara.Scope.Applications.DPOPower.PowerConstants
{
    /// <summary>
    /// One user harmonics limit table: its number, whether it holds the standard's limits
    /// ("Standard") or edited ones, the equipment class, the input power and power factor the
    /// class C and D limits depend on, and the limits in amperes (index 0 is the fundamental).
    /// </summary>
    public class CHLimitsFileData
    {
        private int table = 1;
        private string tableStandards = "Standard";
        private string harmonicClass = "Class A";
        private double inputPower = 100;
        private double powerFactor = 1;
        private double[] limitsArray;

        public int Table
        {
            get { return table; }
            set { table = value; }
        }

        public string TableStandards
        {
            get { return tableStandards; }
            set { tableStandards = value; }
        }

        public string Class
        {
            get { return harmonicClass; }
            set { harmonicClass = value; }
        }

        public double InputPower
        {
            get { return inputPower; }
            set { inputPower = value; }
        }

        public double PowerFactor
        {
            get { return powerFactor; }
            set { powerFactor = value; }
        }

        public double[] LimitsArray
        {
            get { return limitsArray; }
            set { limitsArray = value; }
        }
    }
}
