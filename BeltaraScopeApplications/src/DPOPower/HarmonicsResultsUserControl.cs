/*
 * Shows a harmonics measurement result as a name label and a View Results button that opens a
 * separate detailed results window. The window is created on the first click, and again after it
 * has been disposed. Each click reads five result tables and the measurement name from the
 * result's configuration and passes them to the window. Property changes are moved onto the UI
 * thread. They refresh the label, and once the window exists they refresh it, or clear and hide
 * it, depending on the property that changed.
 */
using System;
using Zalrotor.Scope.UI.CommonControls;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Summary description for HarmonicsResultsUserControl.
    /// </summary>
    public class HarmonicsResultsUserControl : BaseResultsUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stays null until the first button click, so property changes before then only update the
        /// label.
        /// </summary>
        private CurrentHarmonicsResultsOCW currentHarmonicsResultsOCW;
        /// <summary>
        /// Keys passed to GetConfiguration to fetch the detailed tables and the measurement name.
        /// </summary>
        private string PropertyResultHarmonicsDBuADiffTable = "ResultHarmonicsDBuADiffTable";
        private string PropertyResultHarmonicsADiffTable = "ResultHarmonicsADiffTable";
        private string PropertyResultHarmonicsDBuAPerTable = "ResultHarmonicsDBuAPerTable";
        private string PropertyResultHarmonicsAPerTable = "ResultHarmonicsAPerTable";
        private string PropertyResultSmallTable = "ResultSmallTable";
        private string PropertyMeasurementName = "MeasurementName";
        private BeltaraPushButton m_viewResultsBeltaraPushButton;
        private BeltaraLabel MeasurementName;

        public HarmonicsResultsUserControl(global::Beltara.Scope.Applications.Common.Interfaces.IMeasurementResult result): base(result)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            
            // Hides the label inherited from the base control, which this panel does not use.
            beltaraLabel1.Enabled = false;
            beltaraLabel1.Visible = false;
            CurrentHarmonicsResults resultHarm;
            // The cast throws InvalidCastException if the result is not a CurrentHarmonicsResults.
            resultHarm = (CurrentHarmonicsResults)result;
            MeasurementName.Text = resultHarm.MeasurementDisplayName;
        }

        /// <summary>
        /// Whether the detailed results form exists and is not disposed
        /// </summary>
        /// <returns>Return The result value</returns>
        private bool IsOCWFormNotDisposed()
        {

            if (currentHarmonicsResultsOCW != null  && !currentHarmonicsResultsOCW.IsDisposed)
                return true;
            else
                return false;

        }



        /// <summary>
        /// Builds the window only when none is usable, then pushes fresh data into it on every
        /// call, so a reused window always shows the current tables.
        /// </summary>
        private void InitalizeDetailedResult()
        {
            string MeasurementName;
            if (!IsOCWFormNotDisposed())
            {
                // Convert.ToString turns a null setting into an empty string, so a missing name
                // matches neither branch below and the table height stays at the window's default.
                // A name containing both strings gets 268, because the first test wins.
                MeasurementName = Convert.ToString(GetConfiguration(PropertyMeasurementName));
                currentHarmonicsResultsOCW = new CurrentHarmonicsResultsOCW();
                if(MeasurementName.Contains("CurrentHarmonics"))
                    currentHarmonicsResultsOCW.SetResultTableHeight(268);
                else if(MeasurementName.Contains("TotalPowerQuality"))
                    currentHarmonicsResultsOCW.SetResultTableHeight(353);
            }
            // All five tables are read again on each call rather than cached, because
            // HandlePropertyChanged calls this method to refresh a visible window.
            DataTable ResultHarmonicsDBuADiffTable = (DataTable)GetConfiguration(PropertyResultHarmonicsDBuADiffTable);
            DataTable ResultHarmonicsADiffTable = (DataTable)GetConfiguration(PropertyResultHarmonicsADiffTable);
            DataTable ResultHarmonicsDBuAPerTable = (DataTable)GetConfiguration(PropertyResultHarmonicsDBuAPerTable);
            DataTable ResultHarmonicsAPerTable = (DataTable)GetConfiguration(PropertyResultHarmonicsAPerTable);
            DataTable ResultSmallTable = (DataTable)GetConfiguration(PropertyResultSmallTable);
            string strMeasurementName = Convert.ToString(GetConfiguration(PropertyMeasurementName));


            // If any table is null, the window is not updated and keeps whatever it showed before,
            // even if it was just created.
            if (ResultHarmonicsDBuADiffTable != null && ResultHarmonicsADiffTable != null && ResultHarmonicsDBuAPerTable != null && ResultHarmonicsAPerTable != null && ResultSmallTable != null)
            {
                currentHarmonicsResultsOCW.ShowResultOCW(ResultHarmonicsDBuADiffTable, ResultHarmonicsADiffTable, ResultHarmonicsDBuAPerTable,
                    ResultHarmonicsAPerTable, ResultSmallTable,strMeasurementName);
              
            }
        }

        private void m_viewResultsBeltaraPushButton_Click(object sender, EventArgs e)
        {
            InitalizeDetailedResult();
        }
        #region Private Function
        /// <summary>
        /// Set the Measurement Name.
        /// </summary>
        private void SetMeasmntName()
        {
            // Reads "MeasurementDisplayName"; a null value leaves the label text unchanged.
            object value = GetConfiguration("MeasurementDisplayName");
            if (value != null)
            {
                MeasurementName.Text = value.ToString();
            }
        }
        #endregion
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // BeginInvoke posts the same call to the UI thread without waiting, and the early
            // return keeps this thread from touching controls.
            if (this.InvokeRequired)
            {
                // We are not on the main thread. Invoke the handler on the main thread instead.
                BeginInvoke((MethodInvoker)(() => HandlePropertyChanged(sender, e)));
                return;
            }

            // The label is refreshed before the window check, so it updates even before the window
            // has been opened.
            SetMeasmntName();
            if (currentHarmonicsResultsOCW == null)
            {
                return;
            }
            string propertyName = e.PropertyName;
            // Only a change to the small table triggers a refresh. A change to one of the other
            // four tables alone does not redraw the window until the next click or small-table
            // change.
            if (propertyName == PropertyResultSmallTable)
            {
                DataTable resultSmallTable = (DataTable)GetConfiguration(PropertyResultSmallTable);
                if (resultSmallTable != null)
                {
                    // A hidden window is not refreshed here, because the next button click reloads
                    // it anyway.
                    if (currentHarmonicsResultsOCW.Visible)
                    {
                        InitalizeDetailedResult();
                    }
                }
                else
                {
                    // A null small table means the results are gone, so the window is emptied and
                    // hidden rather than left showing stale values.
                    currentHarmonicsResultsOCW.Cleartables();
                    if (currentHarmonicsResultsOCW.Visible)
                    {
                        currentHarmonicsResultsOCW.Visible = false;
                    }
                }
            }
            else if (propertyName == "ResultOCWVisible")
            {
                if (currentHarmonicsResultsOCW.Visible)
                {
                    currentHarmonicsResultsOCW.Visible = false;
                }
            }
        }
        


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
		
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_viewResultsBeltaraPushButton = new BeltaraPushButton();
            this.MeasurementName = new BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.MeasurementName);
            this.mMainPanel.Controls.Add(this.m_viewResultsBeltaraPushButton);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.m_viewResultsBeltaraPushButton, 0);
            this.mMainPanel.Controls.SetChildIndex(this.MeasurementName, 0);
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.Location = new System.Drawing.Point(241, 92);
            // 
            // m_viewResultsBeltaraPushButton
            // 
            this.m_viewResultsBeltaraPushButton.BackColor = System.Drawing.Color.Transparent;
            this.m_viewResultsBeltaraPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.MomentOn;
            this.m_viewResultsBeltaraPushButton.ButtonText = "View Results";
            this.m_viewResultsBeltaraPushButton.Caption = "";
            this.m_viewResultsBeltaraPushButton.CaptionID = "";
            this.m_viewResultsBeltaraPushButton.CaptionIndex = -1;
            this.m_viewResultsBeltaraPushButton.DrawingMargin = 4;
            this.m_viewResultsBeltaraPushButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.m_viewResultsBeltaraPushButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.NONE;
            this.m_viewResultsBeltaraPushButton.EnumStrings = null;
            this.m_viewResultsBeltaraPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_viewResultsBeltaraPushButton.ImageColor = System.Drawing.Color.White;
            this.m_viewResultsBeltaraPushButton.ImageColorParamID = "";
            this.m_viewResultsBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_viewResultsBeltaraPushButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.MANUAL;
            this.m_viewResultsBeltaraPushButton.IndexEnumString = -1;
            this.m_viewResultsBeltaraPushButton.Location = new System.Drawing.Point(238, 77);
            this.m_viewResultsBeltaraPushButton.Name = "m_viewResultsBeltaraPushButton";
            this.m_viewResultsBeltaraPushButton.Size = new System.Drawing.Size(129, 42);
            this.m_viewResultsBeltaraPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL_LARGE;
            this.m_viewResultsBeltaraPushButton.TabIndex = 0;
            this.m_viewResultsBeltaraPushButton.Text = "PWR:Result:PowerDevice:CurrentHarmonicsPanel:ViewResults:beltaraPushButton";
            this.m_viewResultsBeltaraPushButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_viewResultsBeltaraPushButton.UICurrentStringValue = null;
            this.m_viewResultsBeltaraPushButton.UIParamID = null;
            this.m_viewResultsBeltaraPushButton.UIParamIndex = 0;
            this.m_viewResultsBeltaraPushButton.VectorImageSource = null;
            this.m_viewResultsBeltaraPushButton.Click += new System.EventHandler(this.m_viewResultsBeltaraPushButton_Click);
            // 
            // MeasurementName
            // 
            this.MeasurementName.Arrow = false;
            this.MeasurementName.AutoSize = true;
            this.MeasurementName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MeasurementName.Invert = false;
            this.MeasurementName.LineWidth = ((short)(1));
            this.MeasurementName.Location = new System.Drawing.Point(248, 11);
            this.MeasurementName.Name = "MeasurementName";
            this.MeasurementName.Size = new System.Drawing.Size(119, 15);
            this.MeasurementName.TabIndex = 24;
            this.MeasurementName.Text = "Harmonics";
            // 
            // HarmonicsResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "HarmonicsResultsUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
