// Stand-in for the scope's UI control library (Zalrotor.Scope.UI.CommonControls): plain Windows Forms
// controls that show their text, hold their values and raise their events when the user acts on them (a
// drop-down also when code sets another selection).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.Constants;

namespace Zalrotor.Scope.UI.CommonControls
{
    public class BeltaraLabel : Label
    {
        public bool Arrow { get; set; }

        public bool Invert { get; set; }

        public int LineWidth { get; set; }

        public bool DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            return true;
        }
    }

    public class BeltaraPanel : Panel
    {
    }

    public class BeltaraTextbox : TextBox
    {
    }

    public class BeltaraLine : Control
    {
        public BeltaraLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color LineColor { get; set; } = Color.White;

        public EnumLineDirection LineDirection { get; set; }

        public EnumLineType LineType { get; set; }

        public string SQEName { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(LineColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }

    /// <summary>A push button: Text is the control's identifier; it shows Caption and ButtonText.</summary>
    public class BeltaraPushButton : Button
    {
        public enum drawingTypes { None = 0, NONE = 0, ImageOnly, _Square, StandardButton, LETTER, Triangle, Bitmap }

        private string id = string.Empty;
        private string buttonText = string.Empty;
        private string caption = string.Empty;

        public BeltaraPushButton()
        {
            // The scope's buttons show an '&' as written ("Vert & Horiz"), not as a mnemonic.
            UseMnemonic = false;
        }

        public new string Text
        {
            get { return id; }
            set { id = value ?? string.Empty; }
        }

        public string ButtonText
        {
            get { return buttonText; }
            set { buttonText = value ?? string.Empty; ShowFace(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; ShowFace(); }
        }

        private ButtonLabelOption buttonLabel;
        private CaptionSourceOption captionSource;

        public ButtonLabelOption ButtonLabel
        {
            get { return buttonLabel; }
            set { buttonLabel = value; ShowFace(); }
        }

        public CaptionSourceOption CaptionSource
        {
            get { return captionSource; }
            set { captionSource = value; ShowFace(); }
        }

        public ButtonTypes ButtonMode { get; set; }
        public FaceContentOption FaceContents { get; set; }
        public ControlSizeOption SizeMode { get; set; }
        public string VectorImageSource { get; set; }
        public string UICurrentStringValue { get; set; }
        public string UIParamID { get; set; }
        public int UIParamIndex { get; set; }
        public string CaptionID { get; set; }
        public int CaptionIndex { get; set; }
        public int DrawingMargin { get; set; }
        public Size DrawingSize { get; set; }
        public drawingTypes DrawingType { get; set; }
        public string[] EnumStrings { get; set; }
        public Color ImageColor { get; set; }
        public string ImageColorParamID { get; set; }
        public int ImageColorParamIndex { get; set; }
        public ImageColorSource ImageColorSource { get; set; }
        public int IndexEnumString { get; set; }

        /// <summary>
        /// The face shows the caption where the button takes its label from it (UseCaption, or a caption
        /// set as an expression, as the report buttons do); otherwise the button text.
        /// </summary>
        private void ShowFace()
        {
            bool useCaption = buttonLabel == ButtonLabelOption.UseCaption || captionSource == CaptionSourceOption.Expression;
            base.Text = (useCaption && caption.Length > 0) || buttonText.Length == 0 ? caption : buttonText;
        }
    }

    /// <summary>A button of a button pad that stays selected.</summary>
    public class BeltaraRadioButton : RadioButton
    {
        public BeltaraRadioButton()
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public string ButtonText
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
    }

    public class ButtonTextItem
    {
        public ButtonTextItem(string text, Point location, bool enabled, string vectorImageSource)
        {
            Text = text;
            Location = location;
            Enabled = enabled;
            VectorImageSource = vectorImageSource;
        }

        public string Text { get; set; }
        public Point Location { get; set; }
        public bool Enabled { get; set; }
        public string VectorImageSource { get; set; }
        public IconGraphicsNameSpace.IAIGraphicObject CustomVectorImage { get; set; }
        public bool UseCustomVectorImage { get; set; }
    }

    /// <summary>The items of a button pad or tab strip: every change rebuilds the owner's buttons once.</summary>
    public class RebuildingCollection<T> : Collection<T>
    {
        private readonly Action rebuild;
        private bool adding;

        internal RebuildingCollection(Action rebuild)
        {
            this.rebuild = rebuild;
        }

        public void AddRange(IEnumerable<T> items)
        {
            adding = true;
            foreach (T item in items)
            {
                Add(item);
            }

            adding = false;
            rebuild();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (!adding) rebuild();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            rebuild();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            rebuild();
        }
    }
    /// <summary>A pad of buttons, one per item of ButtonTextArray; a click raises ButtonClicked(button, index).</summary>
    public class BeltaraButtonPad : UserControl
    {
        public delegate void OnButtonClick(object sender, EventArgs e);

        public event OnButtonClick ButtonClicked;

        private readonly Label captionLabel = new Label { AutoSize = false, Height = 26 };
        private long currentEnum;

        public BeltaraButtonPad()
        {
            ButtonTextArray = new RebuildingCollection<ButtonTextItem>(Rebuild);
            Controls.Add(captionLabel);
        }

        public RebuildingCollection<ButtonTextItem> ButtonTextArray { get; private set; }

        public string Caption
        {
            get { return captionLabel.Text; }
            set { captionLabel.Text = value; captionLabel.Visible = !string.IsNullOrEmpty(value); LayoutButtons(); }
        }

        public ActionType ActionType { get; set; }
        public LayoutOrder LayoutOrder { get; set; }
        public ControlSizeOption SizeMode { get; set; }
        public ButtonLabelOption ButtonLabel { get; set; }
        public FaceContentOption FaceContents { get; set; }
        public ImageList ButtonImageList { get; set; }
        public string UICurrentStringValue { get; set; }
        public string UIParamID { get; set; }
        public int UIParamIndex { get; set; }
        public int CurrentPage { get; set; }
        public bool AttachedToTabs { get; set; }

        public bool EnabledEx
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>Index of the selected button.</summary>
        public long UICurrentEnum
        {
            get { return currentEnum; }
            set { currentEnum = value; ShowSelection(); }
        }

        public void ClearControlList()
        {
            ButtonTextArray.Clear();
        }

        private bool IsActionPad
        {
            get
            {
                return ActionType == ActionType.ActionButton || ActionType == ActionType.AutomationActionBox ||
                       ActionType == ActionType.ImmediateActionListDrive;
            }
        }

        internal void Rebuild()
        {
            foreach (Control old in Controls.Cast<Control>().Where(c => c != captionLabel).ToList())
            {
                Controls.Remove(old);
                old.Dispose();
            }

            for (int i = 0; i < ButtonTextArray.Count; i++)
            {
                ButtonTextItem item = ButtonTextArray[i];
                ButtonBase button;
                if (IsActionPad)
                {
                    button = new BeltaraPushButton { ButtonText = item.Text, VectorImageSource = item.VectorImageSource };
                }
                else
                {
                    button = new BeltaraRadioButton { ButtonText = item.Text };
                }

                button.Enabled = item.Enabled;
                button.Font = Font;
                int index = i;
                button.Click += (s, e) => RaiseButtonClicked(s, index);
                Controls.Add(button);
            }

            LayoutButtons();
            ShowSelection();
        }

        private void RaiseButtonClicked(object button, int index)
        {
            if (!IsActionPad)
            {
                currentEnum = index;
            }

            ButtonClicked?.Invoke(button, new ButtonIndexArgs(index));
        }

        private void ShowSelection()
        {
            List<BeltaraRadioButton> radios = Controls.OfType<BeltaraRadioButton>().ToList();
            if (currentEnum >= 0 && currentEnum < radios.Count)
            {
                radios[(int)currentEnum].Checked = true;
            }
        }

        /// <summary>
        /// A horizontal pad puts its buttons in one row. Any other pad fills a grid row by row: as many
        /// 80-pixel columns as the pad's width holds (one full-width column for a narrow pad), rows up to
        /// 66 pixels apart under a 28-pixel caption line. Callers move single buttons by these steps
        /// (e.g. the Select pane's "SOA X-Y (DPX)" by -160/+79 to the first column of a new row).
        /// </summary>
        private void LayoutButtons()
        {
            List<Control> buttons = Controls.Cast<Control>().Where(c => c != captionLabel).ToList();
            int top = string.IsNullOrEmpty(captionLabel.Text) ? 0 : 28;
            captionLabel.SetBounds(0, 0, Width, captionLabel.Height);
            if (buttons.Count == 0)
            {
                return;
            }

            if (LayoutOrder == LayoutOrder.Horizontal)
            {
                int width = Math.Max(20, Width / buttons.Count);
                for (int i = 0; i < buttons.Count; i++)
                {
                    buttons[i].SetBounds(i * width, top, width, Math.Max(20, Height - top));
                }

                return;
            }

            int columns = Math.Max(1, Math.Min(buttons.Count, Width / 80));
            int rows = (buttons.Count + columns - 1) / columns;
            int pitch = Math.Max(24, Math.Min(66, (Height - top) / rows));
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].SetBounds((i % columns) * 80, top + (i / columns) * pitch, columns == 1 ? Width : 75, pitch - 5);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutButtons();
        }


        /// <summary>Click argument: its text is the index of the clicked button.</summary>
        private class ButtonIndexArgs : EventArgs
        {
            private readonly int index;

            public ButtonIndexArgs(int index)
            {
                this.index = index;
            }

            public override string ToString()
            {
                return index.ToString();
            }
        }
    }

    /// <summary>A drop-down list with a caption; picking an item, or setting SelectedIndex to another item, raises ChangeString(this, item).</summary>
    public class BeltaraDropDown : UserControl
    {
        public event ChangeStringHandler ChangeString;

        // An empty caption takes no room: the list then fills the control.
        private readonly Label captionLabel = new Label { Dock = DockStyle.Top, Height = 16, Visible = false };
        private readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private string[] items = new string[0];

        public BeltaraDropDown()
        {
            Controls.Add(combo);
            Controls.Add(captionLabel);
            combo.SelectionChangeCommitted += (s, e) => ChangeString?.Invoke(this, combo.SelectedItem as string);
            combo.MouseDown += (s, e) => OnMouseDown(e);
        }

        public string Caption
        {
            get { return captionLabel.Text; }
            set { captionLabel.Text = value; captionLabel.Visible = !string.IsNullOrEmpty(value); }
        }

        public string[] Items
        {
            get { return items; }
            set
            {
                // The selected position stays when the new list still has it.
                int selected = combo.SelectedIndex;
                items = value ?? new string[0];
                combo.Items.Clear();
                combo.Items.AddRange(items.Select(i => (object)(i ?? string.Empty)).ToArray());
                combo.SelectedIndex = selected < combo.Items.Count ? selected : -1;
            }
        }

        public long SelectedIndex
        {
            get { return combo.SelectedIndex; }
            set
            {
                // A change made from code raises ChangeString with the new item: the callers rely on it (a
                // trajectory click on the Switching Loss plot sets the per-cycle view this way).
                int index = (value >= 0 && value < combo.Items.Count) ? (int)value : -1;
                if (index == combo.SelectedIndex)
                {
                    return;
                }

                combo.SelectedIndex = index;
                if (index >= 0)
                {
                    ChangeString?.Invoke(this, combo.SelectedItem as string);
                }
            }
        }

        public string UICurrentStringValue
        {
            get { return combo.SelectedItem as string ?? string.Empty; }
            set
            {
                int index = value == null ? -1 : Array.IndexOf(items, value);
                if (index >= 0)
                {
                    combo.SelectedIndex = index;
                }
            }
        }

        public long UICurrentEnum
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public long UICurrentEnumIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public object UICurrentNumericValue { get; set; }
        public CaptionSourceOption CaptionSource { get; set; }
        public CaptionSourceOption ListItemSource { get; set; }
        public ControlSizeOption SizeMode { get; set; }
        public string UIParamID { get; set; }
        public int UIParamIndex { get; set; }
        public bool ShowGrayedListItems { get; set; }
        public string[] ValueItems { get; set; }
        public bool[] GrayedItems { get; set; }
    }

    /// <summary>
    /// A value display with a caption. Text is the control's identifier. A value the user enters goes
    /// through the display's MPKModel (in Tag) when it has one, and raises ChangeValue(this, text).
    /// </summary>
    public class BeltaraDisplay : UserControl
    {
        public enum PopupOptions { None = 0, enNoPopup = 0, MPK, KEYPAD, Keypad = KEYPAD, Numeric = KEYPAD, LargeEntry, Expandable }

        public event ChangeValueHandler ChangeValue;

        public event OnDisplayMouseDownDelegate OnDisplayMouseDown;

        private readonly Label captionLabel = new Label { Dock = DockStyle.Top, Height = 16 };
        private readonly TextBox valueBox = new TextBox { Dock = DockStyle.Fill };
        private string id = string.Empty;
        private string value = string.Empty;

        public BeltaraDisplay()
        {
            Controls.Add(valueBox);
            Controls.Add(captionLabel);
            valueBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Commit();
                    e.SuppressKeyPress = true;
                }
            };
            valueBox.Leave += (s, e) => Commit();
            valueBox.MouseDown += (s, e) => OnDisplayMouseDown?.Invoke(this, e);
            MouseDown += (s, e) => OnDisplayMouseDown?.Invoke(this, e);
        }

        public new string Text
        {
            get { return id; }
            set { id = value ?? string.Empty; }
        }

        public string Caption
        {
            get { return captionLabel.Text; }
            set { captionLabel.Text = value; }
        }

        public bool ShowCaption
        {
            get { return captionLabel.Visible; }
            set { captionLabel.Visible = value; }
        }

        public ContentAlignment CaptionAlign
        {
            get { return captionLabel.TextAlign; }
            set { captionLabel.TextAlign = value; }
        }

        public string UICurrentStringValue
        {
            get { return value; }
            set { this.value = value ?? string.Empty; valueBox.Text = this.value; }
        }

        /// <summary>The parameter the display edits: its identifier.</summary>
        public string UIParamID
        {
            get { return string.IsNullOrEmpty(id) ? Name : id; }
        }

        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public bool AppControl { get; set; }
        public CaptionSourceOption CaptionSource { get; set; }
        public bool IncDecButtonEnable { get; set; }
        public string ISDBPrecisionFormat { get; set; }
        public string BuddyISDBPrecisionFormat { get; set; }
        public MPKConnectionType MPKConnection { get; set; }
        public int UIParamIndex { get; set; }
        public string BuddyParamID { get; set; }
        public int BuddyParamIndex { get; set; }
        public PopupOptions Popup { get; set; }
        public string CoarseIncrementDelta { get; set; }
        public string FineIncrementDelta { get; set; }
        public ControlSizeOption SizeMode { get; set; }

        /// <summary>Takes the text the user typed as the display's new value.</summary>
        private void Commit()
        {
            string entered = valueBox.Text.Trim();
            if (entered == value || entered.Length == 0)
            {
                valueBox.Text = value;
                return;
            }

            double number;
            if (!MPKModel.TryParseWithUnits(entered, out number))
            {
                valueBox.Text = value;
                return;
            }

            MPKModel model = Tag as MPKModel;
            if (model != null)
            {
                model.Value = Math.Max(model.Min, Math.Min(model.Max, number));
                UICurrentStringValue = model.Process();
            }
            else
            {
                double limit;
                if (MPKModel.TryParseWithUnits(MinValue, out limit)) number = Math.Max(limit, number);
                if (MPKModel.TryParseWithUnits(MaxValue, out limit)) number = Math.Min(limit, number);
                UICurrentStringValue = number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            ChangeValue?.Invoke(this, value);
        }
    }

    public class BeltaraTabItem
    {
        public BeltaraTabItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>A column of tabs, one per item of TabText; a click selects it and raises OnTabChange.</summary>
    public class BeltaraTab : UserControl
    {
        public delegate void TabChange(object sender, EventArgs e);

        public event TabChange OnTabChange;

        private int currentTab;

        public BeltaraTab()
        {
            TabText = new RebuildingCollection<BeltaraTabItem>(Rebuild);
        }

        public RebuildingCollection<BeltaraTabItem> TabText { get; private set; }

        public string[] Items
        {
            get { return TabText.Select(t => t.Text).ToArray(); }
        }

        public Size TabSize { get; set; } = new Size(80, 35);

        public string SQEName { get; set; }

        public int CurrentTab
        {
            get { return currentTab; }
            set { currentTab = value; ShowSelection(); }
        }

        internal void Rebuild()
        {
            foreach (Control old in Controls.Cast<Control>().ToList())
            {
                Controls.Remove(old);
                old.Dispose();
            }

            for (int i = 0; i < TabText.Count; i++)
            {
                int index = i;
                RadioButton tab = new RadioButton
                {
                    Appearance = Appearance.Button,
                    Text = TabText[i].Text,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Bounds = new Rectangle(0, i * TabSize.Height, TabSize.Width, TabSize.Height),
                    // The scope draws its tabs dark; these plain light tabs keep the system's text colour.
                    ForeColor = SystemColors.ControlText
                };
                tab.Click += (s, e) =>
                {
                    currentTab = index;
                    OnTabChange?.Invoke(this, EventArgs.Empty);
                };
                Controls.Add(tab);
            }
            // The tab strip is as high as its tabs (the designer's size is only a placeholder).
            Size = new Size(Math.Max(Width, TabSize.Width), TabText.Count * TabSize.Height);

            // The strip grows to show all its tabs.
            Size = new Size(TabSize.Width, Math.Max(TabText.Count * TabSize.Height, Height));
            ShowSelection();
        }

        private void ShowSelection()
        {
            if (currentTab >= 0 && currentTab < Controls.Count)
            {
                ((RadioButton)Controls[currentTab]).Checked = true;
            }
        }

    }

    /// <summary>
    /// The source selector: tabs Chan, Math and Ref, each with four source buttons (Chan1 ... Ref4).
    /// A tab click raises OnTabClick, a button click sets CurrentButton and raises OnButtonClick.
    /// </summary>
    public class BeltaraInputSelector : UserControl
    {
        public class ClickArg : EventArgs
        {
            public ClickArg(string itemName)
            {
                ItemName = itemName;
            }

            public string ItemName { get; private set; }
        }

        public delegate void TabClickNotify(object sender, ClickArg e);

        public delegate void ButtonClickNotify(object sender, ClickArg e);

        public event TabClickNotify OnTabClick;

        public event ButtonClickNotify OnButtonClick;

        private static readonly string[] Tabs = { "Chan", "Math", "Ref" };
        private readonly FlowLayoutPanel tabRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
        private readonly FlowLayoutPanel buttonRow = new FlowLayoutPanel { Dock = DockStyle.Fill };
        private string currentTab = Tabs[0];
        private string currentButton;

        public BeltaraInputSelector()
        {
            Controls.Add(buttonRow);
            Controls.Add(tabRow);
            foreach (string tab in Tabs)
            {
                Button tabButton = new Button { Text = tab, Width = 60, Height = 26 };
                tabButton.Click += (s, e) =>
                {
                    ShowTab(tab);
                    OnTabClick?.Invoke(this, new ClickArg(tab));
                };
                tabRow.Controls.Add(tabButton);
            }

            ShowTab(currentTab);
        }

        public string CurrentTab
        {
            get { return currentTab; }
        }

        public string CurrentButton
        {
            get { return currentButton; }
            set
            {
                currentButton = value;
                string tab = value == null ? null : Tabs.FirstOrDefault(t => value.StartsWith(t));
                ShowTab(tab ?? currentTab);
            }
        }

        public bool SetTabsVisible
        {
            get { return tabRow.Visible; }
            set { tabRow.Visible = value; }
        }

        public ControlSizeOption SizeMode { get; set; }
        public long UICurrentEnumIndex { get; set; }
        public object UICurrentNumericValue { get; set; }
        public string UICurrentStringValue { get; set; }
        public int UIParamIndex { get; set; }

        private void ShowTab(string tab)
        {
            currentTab = tab;
            buttonRow.Controls.Clear();
            for (int i = 1; i <= 4; i++)
            {
                string name = tab + i;
                RadioButton button = new RadioButton
                {
                    Appearance = Appearance.Button,
                    Text = name,
                    Width = 44,
                    Height = 30,
                    Checked = name == currentButton
                };
                button.Click += (s, e) =>
                {
                    currentButton = name;
                    OnButtonClick?.Invoke(this, new ClickArg(name));
                };
                buttonRow.Controls.Add(button);
            }
        }
    }
}
