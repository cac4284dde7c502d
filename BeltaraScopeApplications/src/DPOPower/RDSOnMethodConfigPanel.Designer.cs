namespace Beltara.Scope.Applications.DPOPower
{
    public class RDSOnMethodConfigPanel : BaseUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_resMethodBeltaraLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_resistanceMethodBeltaraButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_staticBeltaraLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_dynamicBeltaraLabel;

        public RDSOnMethodConfigPanel()
        {
            InitializeComponent();
        }

        public RDSOnMethodConfigPanel(Common.Interfaces.IConfiguration confogiration)
            : base(confogiration)
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            bProcessEvents = false;
            UpdateResistanceMethod("ResistanceMethod");
            bProcessEvents = true;
            m_resMethodBeltaraLabel.BringToFront();
        }
        private void UpdateResistanceMethod(string propertyName)
        {
            bool resistanceMethod = (bool)GetConfiguration(propertyName);
            SelectBeltaraButtonFromBeltaraButtonPad(m_resistanceMethodBeltaraButtonPad, resistanceMethod == true ? "v/i" : "dv/di", true);
        }

        #region Update user interface
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            bProcessEvents = false;
            base.HandlePropertyChanged(sender, e);
            switch(e.PropertyName)
            {
                case "ResistanceMethod":
                    UpdateResistanceMethod("ResistanceMethod");
                    break;
            }
            bProcessEvents = true;
        }
        #endregion

        protected void m_resistanceMethodBeltaraButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null && bProcessEvents)
            {
                string strResistanceMethod = ((Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton)pObjParent).ButtonText;
                SetConfiguration("ResistanceMethod", strResistanceMethod == "v/i" ? true : false);
            }
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_resistanceMethodBeltaraButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_resMethodBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_staticBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_dynamicBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_resistanceMethodBeltaraButtonPad);
            this.mMainPanel.Controls.Add(this.m_resMethodBeltaraLabel);
            this.mMainPanel.Controls.Add(this.m_staticBeltaraLabel);
            this.mMainPanel.Controls.Add(this.m_dynamicBeltaraLabel);

            // 
            // m_resistanceMethodBeltaraButtonPad
            // 
            this.m_resistanceMethodBeltaraButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Radio;
            this.m_resistanceMethodBeltaraButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_resistanceMethodBeltaraButtonPad.ButtonImageList = null;
            this.m_resistanceMethodBeltaraButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Top;
            this.m_resistanceMethodBeltaraButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] 
            {
                new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("v/i", new System.Drawing.Point(10, 0), true, ""),
                new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("dv/di", new System.Drawing.Point(0, 50), true, "") 
            });
            this.m_resistanceMethodBeltaraButtonPad.Caption = "";
            this.m_resistanceMethodBeltaraButtonPad.CurrentPage = 0;
            this.m_resistanceMethodBeltaraButtonPad.EnabledEx = true;
            this.m_resistanceMethodBeltaraButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_resistanceMethodBeltaraButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.TopDown;
            this.m_resistanceMethodBeltaraButtonPad.Location = new System.Drawing.Point(3, 28);
            this.m_resistanceMethodBeltaraButtonPad.Name = "m_resistanceMethodBeltaraButtonPad";
            this.m_resistanceMethodBeltaraButtonPad.Size = new System.Drawing.Size(80, 97);
            this.m_resistanceMethodBeltaraButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Automatic;
            this.m_resistanceMethodBeltaraButtonPad.TabIndex = 1;
            this.m_resistanceMethodBeltaraButtonPad.Text = "PWR:Config:Method:ButtonPad";
            this.m_resistanceMethodBeltaraButtonPad.UICurrentEnum = ((long)(0));
            this.m_resistanceMethodBeltaraButtonPad.UICurrentStringValue = null;
            this.m_resistanceMethodBeltaraButtonPad.UIParamID = null;
            this.m_resistanceMethodBeltaraButtonPad.UIParamIndex = 0;
            this.m_resistanceMethodBeltaraButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_resistanceMethodBeltaraButtonPad_ButtonClicked);
            // 
            // m_resMethodBeltaraLabel
            // 
            this.m_resMethodBeltaraLabel.Arrow = false;
            this.m_resMethodBeltaraLabel.AutoSize = true;
            this.m_resMethodBeltaraLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_resMethodBeltaraLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_resMethodBeltaraLabel.Invert = false;
            this.m_resMethodBeltaraLabel.LineWidth = ((short)(1));
            this.m_resMethodBeltaraLabel.Location = new System.Drawing.Point(8, 24);
            this.m_resMethodBeltaraLabel.Name = "m_resMethodBeltaraLabel";
            this.m_resMethodBeltaraLabel.Size = new System.Drawing.Size(125, 15);
            this.m_resMethodBeltaraLabel.TabIndex = 2;
            this.m_resMethodBeltaraLabel.Text = "Resistance Type";

            this.m_staticBeltaraLabel.Arrow = false;
            this.m_staticBeltaraLabel.AutoSize = true;
            this.m_staticBeltaraLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_staticBeltaraLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_staticBeltaraLabel.Invert = false;
            this.m_staticBeltaraLabel.LineWidth = ((short)(1));
            this.m_staticBeltaraLabel.Location = new System.Drawing.Point(85, 52);
            this.m_staticBeltaraLabel.Name = "m_staticBeltaraLabel";
            this.m_staticBeltaraLabel.Size = new System.Drawing.Size(300, 15);
            this.m_staticBeltaraLabel.TabIndex = 2;
            this.m_staticBeltaraLabel.Text = "(for Switching device)";

            this.m_dynamicBeltaraLabel.Arrow = false;
            this.m_dynamicBeltaraLabel.AutoSize = true;
            this.m_dynamicBeltaraLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_dynamicBeltaraLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_dynamicBeltaraLabel.Invert = false;
            this.m_dynamicBeltaraLabel.LineWidth = ((short)(1));
            this.m_dynamicBeltaraLabel.Location = new System.Drawing.Point(82, 89);
            this.m_dynamicBeltaraLabel.Name = "m_dynamicBeltaraLabel";
            this.m_dynamicBeltaraLabel.Size = new System.Drawing.Size(300, 15);
            this.m_dynamicBeltaraLabel.TabIndex = 2;
            this.m_dynamicBeltaraLabel.Text = "(for PN junction/Diode)";
            // 
            // RDSOnMethodConfigPanel
            // 
            this.Name = "RDSOnMethodConfigPanel";

            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
