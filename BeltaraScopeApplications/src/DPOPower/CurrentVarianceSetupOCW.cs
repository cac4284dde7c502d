/*
 * Dialog that edits the current-variance parameters of one device in one of two modes, fixed by
 * the title passed to the constructor. The caller fills the text boxes by setting the properties
 * before showing the dialog. OK parses every visible box with the invariant culture, and only when
 * all of them parse does it store the values for the active mode and close with DialogResult.OK.
 * Cancel closes without touching any stored value.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Beltara.Scope.Applications.DPOPower;

namespace Beltara.Scope.Applications.Common.PowerPlots.SourceConfiguration
{
    /// <summary>
    /// OCW to set up how the on-state value of the device varies with the current: for an IGBT
    /// "Vce(Sat)" with its minimum and the coefficients A to D, for a MOSFET "Rds(On)" with its
    /// minimum and one coefficient. OK takes the values typed in; Cancel leaves them as they were.
    /// </summary>
    public class CurrentVarianceSetupOCW : BaseOCW
    {
        /// <summary>
        /// Only an exact, case-sensitive match selects the four-coefficient mode; any other title
        /// gives the one-coefficient layout.
        /// </summary>
        private const string VCE_SAT = "Vce(Sat)";

        private bool mIsVceSat;
        private double mVCEMin;
        private double mRDSMin;
        private double mCoefficient;
        /// <summary>
        /// Holds A to D at indexes 0 to 3. OK replaces the whole array rather than writing into it.
        /// </summary>
        private double[] mCoefficients = new double[4];

        public CurrentVarianceSetupOCW(string title)
        {
            InitializeComponent();
            // The mode is fixed here and read again by okButton_Click, so it cannot change after
            // construction.
            mIsVceSat = (title == VCE_SAT);
            this.Text = title + " Setup";
            this.minLabel.Text = title + " Min";
            // Vce(Sat) has the coefficients A to D, Rds(On) only the first.
            this.coefficientLabel1.Text = mIsVceSat ? "A Coefficient" : "Coefficient";
            this.coefficientLabel2.Visible = this.coefficientTextBox2.Visible = mIsVceSat;
            this.coefficientLabel3.Visible = this.coefficientTextBox3.Visible = mIsVceSat;
            this.coefficientLabel4.Visible = this.coefficientTextBox4.Visible = mIsVceSat;
        }

        #region Properties

        public double VCEMin
        {
            get { return mVCEMin; }
            // VCEMin and RDSMin share minTextBox, so the box shows whichever of the two was set
            // last.
            set { mVCEMin = value; minTextBox.Text = Format(value); }
        }

        public double RDSMin
        {
            get { return mRDSMin; }
            set { mRDSMin = value; minTextBox.Text = Format(value); }
        }

        public double Coefficient
        {
            get { return mCoefficient; }
            set { mCoefficient = value; coefficientTextBox1.Text = Format(value); }
        }

        /// <summary>
        /// A_Coefficient and Coefficient share coefficientTextBox1 but keep separate backing
        /// values.
        /// </summary>
        public double A_Coefficient
        {
            get { return mCoefficients[0]; }
            set { mCoefficients[0] = value; coefficientTextBox1.Text = Format(value); }
        }

        public double B_Coefficient
        {
            get { return mCoefficients[1]; }
            set { mCoefficients[1] = value; coefficientTextBox2.Text = Format(value); }
        }

        public double C_Coefficient
        {
            get { return mCoefficients[2]; }
            set { mCoefficients[2] = value; coefficientTextBox3.Text = Format(value); }
        }

        public double D_Coefficient
        {
            get { return mCoefficients[3]; }
            set { mCoefficients[3] = value; coefficientTextBox4.Text = Format(value); }
        }

        #endregion

        #region Event handlers

        private void okButton_Click(object sender, EventArgs e)
        {
            // c2 to c4 start at 0 because the short-circuit test below assigns them only in the
            // Vce(Sat) mode, and the compiler needs them definitely assigned.
            double min, c1, c2 = 0, c3 = 0, c4 = 0;
            // A value that is not a number keeps the dialog open.
            if (!Parse(minTextBox, out min) || !Parse(coefficientTextBox1, out c1)
                || (mIsVceSat && (!Parse(coefficientTextBox2, out c2) || !Parse(coefficientTextBox3, out c3) || !Parse(coefficientTextBox4, out c4))))
            {
                return;
            }

            // Only the fields of the active mode are written; the other mode's values stay as they
            // were.
            if (mIsVceSat)
            {
                mVCEMin = min;
                mCoefficients = new double[] { c1, c2, c3, c4 };
            }
            else
            {
                mRDSMin = min;
                mCoefficient = c1;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        /// <summary>
        /// G6 with the invariant culture keeps six significant digits and a '.' decimal point:
        /// 0.0123456789 shows as "0.0123457", and 1e-9 as "1E-09".
        /// </summary>
        private static string Format(double value)
        {
            return value.ToString("G6", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// NumberStyles.Float accepts a sign, a decimal point and an exponent such as "1e-3", but
        /// no thousands separator, so "1,5" fails.
        /// </summary>
        private static bool Parse(TextBox textBox, out double value)
        {
            bool isValid = double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            if (!isValid)
            {
                // The failing box gets focus with its text selected, so the user lands on the
                // first value that did not parse.
                textBox.Focus();
                textBox.SelectAll();
            }
            return isValid;
        }

        #region Windows Form Designer generated code

        private Label minLabel;
        private TextBox minTextBox;
        private Label coefficientLabel1;
        private TextBox coefficientTextBox1;
        private Label coefficientLabel2;
        private TextBox coefficientTextBox2;
        private Label coefficientLabel3;
        private TextBox coefficientTextBox3;
        private Label coefficientLabel4;
        private TextBox coefficientTextBox4;
        private Button okButton;
        private Button cancelButton;

        private void InitializeComponent()
        {
            this.minLabel = new System.Windows.Forms.Label();
            this.minTextBox = new System.Windows.Forms.TextBox();
            this.coefficientLabel1 = new System.Windows.Forms.Label();
            this.coefficientTextBox1 = new System.Windows.Forms.TextBox();
            this.coefficientLabel2 = new System.Windows.Forms.Label();
            this.coefficientTextBox2 = new System.Windows.Forms.TextBox();
            this.coefficientLabel3 = new System.Windows.Forms.Label();
            this.coefficientTextBox3 = new System.Windows.Forms.TextBox();
            this.coefficientLabel4 = new System.Windows.Forms.Label();
            this.coefficientTextBox4 = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // minLabel
            // 
            this.minLabel.Location = new System.Drawing.Point(12, 15);
            this.minLabel.Name = "minLabel";
            this.minLabel.Size = new System.Drawing.Size(110, 20);
            // 
            // minTextBox
            // 
            this.minTextBox.Location = new System.Drawing.Point(130, 12);
            this.minTextBox.Name = "minTextBox";
            this.minTextBox.Size = new System.Drawing.Size(100, 20);
            this.minTextBox.TabIndex = 0;
            // 
            // coefficientLabel1
            // 
            this.coefficientLabel1.Location = new System.Drawing.Point(12, 45);
            this.coefficientLabel1.Name = "coefficientLabel1";
            this.coefficientLabel1.Size = new System.Drawing.Size(110, 20);
            // 
            // coefficientTextBox1
            // 
            this.coefficientTextBox1.Location = new System.Drawing.Point(130, 42);
            this.coefficientTextBox1.Name = "coefficientTextBox1";
            this.coefficientTextBox1.Size = new System.Drawing.Size(100, 20);
            this.coefficientTextBox1.TabIndex = 1;
            // 
            // coefficientLabel2
            // 
            this.coefficientLabel2.Location = new System.Drawing.Point(12, 75);
            this.coefficientLabel2.Name = "coefficientLabel2";
            this.coefficientLabel2.Size = new System.Drawing.Size(110, 20);
            this.coefficientLabel2.Text = "B Coefficient";
            // 
            // coefficientTextBox2
            // 
            this.coefficientTextBox2.Location = new System.Drawing.Point(130, 72);
            this.coefficientTextBox2.Name = "coefficientTextBox2";
            this.coefficientTextBox2.Size = new System.Drawing.Size(100, 20);
            this.coefficientTextBox2.TabIndex = 2;
            // 
            // coefficientLabel3
            // 
            this.coefficientLabel3.Location = new System.Drawing.Point(12, 105);
            this.coefficientLabel3.Name = "coefficientLabel3";
            this.coefficientLabel3.Size = new System.Drawing.Size(110, 20);
            this.coefficientLabel3.Text = "C Coefficient";
            // 
            // coefficientTextBox3
            // 
            this.coefficientTextBox3.Location = new System.Drawing.Point(130, 102);
            this.coefficientTextBox3.Name = "coefficientTextBox3";
            this.coefficientTextBox3.Size = new System.Drawing.Size(100, 20);
            this.coefficientTextBox3.TabIndex = 3;
            // 
            // coefficientLabel4
            // 
            this.coefficientLabel4.Location = new System.Drawing.Point(12, 135);
            this.coefficientLabel4.Name = "coefficientLabel4";
            this.coefficientLabel4.Size = new System.Drawing.Size(110, 20);
            this.coefficientLabel4.Text = "D Coefficient";
            // 
            // coefficientTextBox4
            // 
            this.coefficientTextBox4.Location = new System.Drawing.Point(130, 132);
            this.coefficientTextBox4.Name = "coefficientTextBox4";
            this.coefficientTextBox4.Size = new System.Drawing.Size(100, 20);
            this.coefficientTextBox4.TabIndex = 4;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(74, 170);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(155, 170);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // CurrentVarianceSetupOCW
            // 
            this.ClientSize = new System.Drawing.Size(250, 205);
            this.Controls.Add(this.minLabel);
            this.Controls.Add(this.minTextBox);
            this.Controls.Add(this.coefficientLabel1);
            this.Controls.Add(this.coefficientTextBox1);
            this.Controls.Add(this.coefficientLabel2);
            this.Controls.Add(this.coefficientTextBox2);
            this.Controls.Add(this.coefficientLabel3);
            this.Controls.Add(this.coefficientTextBox3);
            this.Controls.Add(this.coefficientLabel4);
            this.Controls.Add(this.coefficientTextBox4);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "CurrentVarianceSetupOCW";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
