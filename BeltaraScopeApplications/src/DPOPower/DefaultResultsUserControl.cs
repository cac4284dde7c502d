/*
 * Shows a message in place of results through the base control's label, with an optional second
 * label for a measurement name above it. The constructor taking a result retitles the message
 * "Results Not Applicable"; the one without keeps the base text. The name label is created on
 * first use by any of the three name methods, so they can be called in any order.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.ModulesCW;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.DPOPower
{
    public class DefaultResultsUserControl : BaseResultsUserControl
    {
        /// <summary>
        /// The base subscribes to result before the message is retitled.
        /// </summary>
        public DefaultResultsUserControl(IMeasurementResult result)
            : base(result)
        {
            DefaultSetup();
        }

        private void DefaultSetup()
        {
            this.beltaraLabel1.Text = "Results Not Applicable";
        }
        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultResultsUserControl()
        {

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Replaces the message text shown in the base label.
        /// </summary>
        public void SetDisplayMessage(string msg)
        {
            this.beltaraLabel1.Text = msg;
        }


        /// <summary>
        /// A newly built label is already visible, so setting a name shows it without
        /// EnableMeasurementName.
        /// </summary>
        public void SetMeasurementName(string name)
        {
            if (beltaraLabel2 == null)
            {
                ConstructMessageName();
            }
            this.beltaraLabel2.Text = name;
        }

        public void EnableMeasurementName()
        {
            if (beltaraLabel2 == null)
            {
                ConstructMessageName();
            }
            this.beltaraLabel2.Visible = true;
            this.beltaraLabel2.Enabled = true;
        }

        public void DisableMeasurementName()
        {
            if (beltaraLabel2 == null)
            {
                ConstructMessageName();
            }
            this.beltaraLabel2.Visible = false;
            this.beltaraLabel2.Enabled = false;
        }



        #endregion

        /// <summary>
        /// Builds the name label and adds it to the main panel at (250, 5), above the message at
        /// (241, 90); its text stays "MeasurementName" until SetMeasurementName runs.
        /// </summary>
        private void ConstructMessageName()
        {
            this.beltaraLabel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.Controls.Add(this.beltaraLabel2);
            this.beltaraLabel2.Arrow = false;
            this.beltaraLabel2.AutoSize = true;
            this.beltaraLabel2.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.beltaraLabel2.Invert = false;
            this.beltaraLabel2.LineWidth = ((short)(1));
            this.beltaraLabel2.Location = new Point(250, 5);
            this.beltaraLabel2.Name = "beltaraLabel2";
            this.beltaraLabel2.Size = new Size(126, 15);
            this.beltaraLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;         
            this.beltaraLabel2.TabIndex = 0;
            this.beltaraLabel2.Text = "MeasurementName";
            
        }
        /// <summary>
        /// Null until ConstructMessageName runs; each public name method checks for that first.
        /// </summary>
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel2;
    }
}
