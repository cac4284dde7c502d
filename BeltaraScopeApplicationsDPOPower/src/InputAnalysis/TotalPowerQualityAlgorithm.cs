/*
 * Runs total power quality by delegating to CurrentHarmonicsAlgorithmClass. Execute takes both
 * waveforms from the shared CurrentHarmonicsData and validates them, then passes the cursor
 * settings and data object to a harmonics run. It copies back that run's PQ object, output
 * collection and data object.
 */
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
	public class TotalPowerQualityAlgorithm : BasePowerAlgorithm
	{
        private CurrentHarmonicsData dataObj;
        protected bool mIsLINEFrequercyTypeAuto;
		

        public TotalPowerQualityAlgorithm()
		{
            // Each instance starts with its own data object, which callers can replace through
            // TPQData before Execute.
            dataObj = new CurrentHarmonicsData(true);
		}

        public CurrentHarmonicsData TPQData
		{
			get { return  dataObj; }
			set { dataObj = value; }
		}

        public bool  IsLINEFrequercyTypeAuto
		{
            get{ return mIsLINEFrequercyTypeAuto;}
            set { mIsLINEFrequercyTypeAuto = value; }
		}
        public override MeasurementStatus Execute()
        {
            mVoltageWaveform = dataObj.VoltageWaveform;
            mCurrentWaveform = dataObj.CurrentWaveform;
            ValidateWaveform(mVoltageWaveform, mCurrentWaveform);
            CurrentHarmonicsAlgorithmClass obj=new CurrentHarmonicsAlgorithmClass();
            obj.CursorGating = CursorGating;
            obj.Cursor1Pos = Cursor1Pos;
            obj.Cursor2Pos = Cursor2Pos;
            if (this.dataObj != null)
            {
                dataObj.VoltageWaveform = mVoltageWaveform;
                dataObj.CurrentWaveform = mCurrentWaveform;
                obj.dataObj = dataObj;
                obj.Execute();
                // The harmonics run's PQ object, output and data object replace this instance's,
                // so later reads of TPQData see that run's results.
                dataObj.PQObj = obj.PqObj;
                this.mOutput = obj.dataObj.Output;
                this.dataObj = obj.dataObj;
            }
            return MeasurementStatus.Pass;
        }

        
	}
}
