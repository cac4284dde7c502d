/*
 * Lets the user pick an edge source from a drop-down and keeps that choice in step with the
 * configuration in both directions. The constructor builds the drop-down with a default list of
 * channel and math sources, then selects the item that matches the configured "EdgeSource". When
 * the user makes a choice, ChangeString writes it back to "EdgeSource". Configuration changes come
 * back through HandlePropertyChanged: an "EdgeSource" change reselects the matching item, and an
 * "InductanceSources" change replaces the list. Any value missing from the list falls back to the
 * first item.
 */
using System;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower
{
    public class EdgeSourceSelectionUserControl : BaseUserControl
    {
        #region --- DECLARATIONS ---

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its Items array is the list that FindItemInDropDown searches, and an "InductanceSources"
        /// change replaces it.
        /// </summary>
        protected BeltaraDropDown mEdgeSourceDropDown;

        #endregion // --- DECLARATIONS ---

        #region Constructors

        public EdgeSourceSelectionUserControl(IConfiguration config)
            : base(config)
        {
            // InitializeComponent must run first, because SetDafault reads
            // mEdgeSourceDropDown.Items and the field is null until InitializeComponent creates
            // it.
            InitializeComponent();
            this.SetDafault();
        }

        private void SetDafault()
        {
            string mEdgeSource;

            mEdgeSource = Convert.ToString(GetConfiguration("EdgeSource"));
            this.SetEdgeSourceValue(mEdgeSource);
        }
        #endregion // Constructors

        #region UI Event Handling

         /// <summary>
         /// Wired to the drop-down's ChangeString event in InitializeComponent. A call with a null
         /// sender is ignored and writes nothing.
         /// </summary>
         protected void HandleDropDownChangeString(object p_objParent, string p_strValue)
        {
            if (p_objParent != null)
            {
                SetConfiguration("EdgeSource", p_strValue);
            }
        }

        #endregion // UI Event Handling

        #region --- INITIALIZE ---

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string mPropertyName = e.PropertyName;
            // The value is read by name from the measurement configuration, not taken from the
            // event arguments. If it reads back as null, the whole event is ignored.
            object mPropertyValue = ((IPropertyInfo)mMeasurementConfiguration).GetProperty(mPropertyName);
            
            if (mPropertyValue != null)
            {
                if (mPropertyName == "EdgeSource")
                {
                    string mEdgeSource = Convert.ToString(mPropertyValue);
                    this.SetEdgeSourceValue(mEdgeSource);
                }
                if (mPropertyName == "InductanceSources")
                {
                    // The list is replaced before the edge source is written, so the first new
                    // entry is already present to be selected. Each non-empty new source list
                    // resets the edge source to that first entry.
                    mEdgeSourceDropDown.Items = (string[])mPropertyValue;
                    // The cast needs the property to hold a string[]; any other non-null type
                    // throws InvalidCastException.
                    string[] mDropDownItems = (string[])mPropertyValue;
                    // An empty list leaves the drop-down with no items and leaves the configured
                    // edge source unchanged.
                    if (mDropDownItems.Length > 0)
                    {
                        SetConfiguration("EdgeSource", mDropDownItems[0]);
                    }
                }
            }
            
        }

        protected void SetEdgeSourceValue(string unit)
        {
            int mFindIndex = FindItemInDropDown(mEdgeSourceDropDown, unit);
            // For example, with the default list "Ch3" gives index 2, while a value not in the
            // list gives -1 and selects index 0 ("Ch1").
            mEdgeSourceDropDown.SelectedIndex = (mFindIndex > -1) ? mFindIndex : 0;
        }

        protected int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            // The search is linear and uses exact, case-sensitive string.Equals. With duplicates
            // the first match wins, and a null p_findItem matches nothing and returns -1.
            string[] DropDownItems = p_dropDown.Items;
            // If not found, index is -1
            int findIndex = -1;

            // Search
            for (int i = 0; i < DropDownItems.Length; i++)
            {
                //Check whether the current item equals to the item we're looking for
                if (DropDownItems[i].Equals(p_findItem))
                {
                    //Set findIndex to match the current index value
                    findIndex = i;
                    // Abort loop now
                    break;
                }
            }
            return findIndex;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The control's own container is released first, and base.Dispose always runs after
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.mEdgeSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.mEdgeSourceDropDown);
            // 
            // mEdgeSourceDropDown
            // 
            this.mEdgeSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.mEdgeSourceDropDown.Caption = "Edge Source";
            this.mEdgeSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.PushButton;
            this.mEdgeSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.mEdgeSourceDropDown.GrayedItems = new bool[1];
            this.mEdgeSourceDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Math1",
        "Math2",
        "Math3",
        "Math4"};
            this.mEdgeSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.PushButton;
            this.mEdgeSourceDropDown.Location = new System.Drawing.Point(149, 79);
            this.mEdgeSourceDropDown.Name = "EdgeSourceSelectionDropDown";
            this.mEdgeSourceDropDown.SelectedIndex = 0;
            this.mEdgeSourceDropDown.ShowGrayedListItems = true;
            this.mEdgeSourceDropDown.Size = new System.Drawing.Size(129, 54);
            this.mEdgeSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Medium;
            this.mEdgeSourceDropDown.TabIndex = 0;
            this.mEdgeSourceDropDown.Tag = "";
            this.mEdgeSourceDropDown.Text = "EdgeSourceSelectionDropDown";
            this.mEdgeSourceDropDown.UICurrentEnum = 0;
            this.mEdgeSourceDropDown.UICurrentEnumIndex = 0;
            this.mEdgeSourceDropDown.UICurrentNumericValue = null;
            this.mEdgeSourceDropDown.UICurrentStringValue = null;
            this.mEdgeSourceDropDown.UIParamID = null;
            this.mEdgeSourceDropDown.UIParamIndex = -1;
            this.mEdgeSourceDropDown.ValueItems = null;
            this.mEdgeSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.HandleDropDownChangeString);
            // 
            // EdgeSourceSelectionUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "EdgeSourceSelectionUserControl";
            this.Size = new System.Drawing.Size(469, 230);

            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion //  InitializeComponent
        #endregion // --- INITIALIZE ---
    }
}
