// Stand-in for the scope's application-window library (Zalrotor.Scope.Applications.UI.CommonControls): the
// control-window frame with its title, five navigation tabs, the Run/Single/Recalc sequencer and a small
// progress line, and the file chooser.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zalrotor.Scope.UI.Constants;

namespace Zalrotor.Scope.Applications.UI.CommonControls
{
    /// <summary>The base of the panes shown under the navigation tabs.</summary>
    public class NavigationBasePane : UserControl
    {
        /// <summary>
        /// The scope lays its panes out in pixels at its own font: a pane does not rescale its controls
        /// to the font (a larger default font would push them under the sequencer).
        /// </summary>
        public new AutoScaleMode AutoScaleMode { get; set; }

        public virtual bool DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            return true;
        }
    }

    /// <summary>The title line of a control window.</summary>
    public class CWWithTitleControl : Label
    {
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    /// <summary>Five navigation tabs; a click (or SendClickEvent) on "NAVIGATION_PANELn" reaches the frame.</summary>
    public class NavigationPanel : UserControl
    {
        public class ClickArgNavPanel : EventArgs
        {
            public ClickArgNavPanel(string itemName)
            {
                ItemName = itemName;
            }

            public string ItemName { get; private set; }
        }

        private const int TabCount = 5;
        private readonly RadioButton[] tabs = new RadioButton[TabCount];
        private readonly Action<object, ClickArgNavPanel> navigate;

        public NavigationPanel(Action<object, ClickArgNavPanel> navigate)
        {
            this.navigate = navigate;
            for (int i = 0; i < TabCount; i++)
            {
                string name = "NAVIGATION_PANEL" + (i + 1);
                tabs[i] = new RadioButton
                {
                    Appearance = Appearance.Button,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Bounds = new Rectangle(0, i * 50, 76, 48)
                };
                tabs[i].Click += (s, e) => SendClickEvent(this, name);
                Controls.Add(tabs[i]);
            }
        }

        public string Tab1Caption { get { return tabs[0].Text; } set { tabs[0].Text = value; } }
        public string Tab2Caption { get { return tabs[1].Text; } set { tabs[1].Text = value; } }
        public string Tab3Caption { get { return tabs[2].Text; } set { tabs[2].Text = value; } }
        public string Tab4Caption { get { return tabs[3].Text; } set { tabs[3].Text = value; } }
        public string Tab5Caption { get { return tabs[4].Text; } set { tabs[4].Text = value; } }

        public void SendClickEvent(object sender, string itemName)
        {
            int index;
            if (itemName != null && itemName.StartsWith("NAVIGATION_PANEL") &&
                int.TryParse(itemName.Substring("NAVIGATION_PANEL".Length), out index) && index >= 1 && index <= TabCount)
            {
                tabs[index - 1].Checked = true;
            }

            navigate(sender, new ClickArgNavPanel(itemName));
        }
    }

    /// <summary>The sequencer: Run/Stop, Single, Recalc and Clear buttons.</summary>
    public class AppSequencerControl : UserControl
    {
        public class ClickArgAppSeqCtrl : EventArgs
        {
            public ClickArgAppSeqCtrl(string itemName)
            {
                ItemName = itemName;
            }

            public string ItemName { get; private set; }
        }

        /// <summary>Run, Stop, Single or Recalc was clicked.</summary>
        public event EventHandler<ClickArgAppSeqCtrl> OnAppSeqCtrlRunBtnClick;

        /// <summary>Clear was clicked.</summary>
        public event EventHandler<ClickArgAppSeqCtrl> OnAppSeqCtrlClearBtnClick;

        public AppSequencerControl()
        {
            Size = new Size(90, 140);
            RunBtnHandle = AddButton("Run", 0);
            stopButton = AddButton("Stop", 0);
            stopButton.Visible = false;
            SingleBtnHandle = AddButton("Single", 1);
            RecalcBtnHandle = AddButton("Recalc", 2);
            Button clear = AddButton("Clear", 3);

            // Run and Stop share one place: a click on either shows the other. Stop is its own
            // button, so disabling RunBtnHandle while a run is going leaves Stop usable.
            RunBtnHandle.Click += (s, e) =>
            {
                ShowStop(true);
                OnAppSeqCtrlRunBtnClick?.Invoke(this, new ClickArgAppSeqCtrl("Run"));
            };
            stopButton.Click += (s, e) =>
            {
                ShowStop(false);
                OnAppSeqCtrlRunBtnClick?.Invoke(this, new ClickArgAppSeqCtrl("Stop"));
            };
            SingleBtnHandle.Click += (s, e) => OnAppSeqCtrlRunBtnClick?.Invoke(this, new ClickArgAppSeqCtrl("Single"));
            RecalcBtnHandle.Click += (s, e) => OnAppSeqCtrlRunBtnClick?.Invoke(this, new ClickArgAppSeqCtrl("Recalc"));
            clear.Click += (s, e) => OnAppSeqCtrlClearBtnClick?.Invoke(this, new ClickArgAppSeqCtrl("Clear"));
        }

        private readonly Button stopButton;

        public Button RunBtnHandle { get; private set; }

        public Button SingleBtnHandle { get; private set; }

        public Button RecalcBtnHandle { get; private set; }

        /// <summary>Back to idle: Run in place of Stop, all buttons enabled.</summary>
        public void SetDefaults()
        {
            ShowStop(false);
            RunBtnHandle.Enabled = true;
            SingleBtnHandle.Enabled = true;
            RecalcBtnHandle.Enabled = true;
        }

        private void ShowStop(bool stop)
        {
            stopButton.Visible = stop;
            RunBtnHandle.Visible = !stop;
        }

        private Button AddButton(string text, int row)
        {
            Button button = new Button { Text = text, Bounds = new Rectangle(0, row * 34, 86, 32) };
            Controls.Add(button);
            return button;
        }
    }

    /// <summary>
    /// The application's control window: title, navigation tabs on the left, the pane of the active tab,
    /// the sequencer and a small progress line.
    /// </summary>
    public class BeltaraApplicationCW : UserControl
    {
        protected CWWithTitleControl m_objCWWithTitleControl;

        protected NavigationPanel m_objNavigationPanel;

        private readonly UserControl[] tabPanels = new UserControl[5];
        private readonly Label smallProgress;
        // The pane sits below the title line, where ApplicationControlWindow expects it: its selected-measurement
        // grid at (631, 41) in the window stands at (547, 6) in the Select pane.
        private readonly Point paneLocation = new Point(84, 35);

        public BeltaraApplicationCW()
        {
            Size = new Size(1000, 285);
            // The window has its binding context from the start: Mono makes row 0 of every grid in
            // it current again when a pane shown later creates the context.
            BindingContext = new BindingContext();
            m_objCWWithTitleControl = new CWWithTitleControl { Bounds = new Rectangle(0, 0, 600, 18), Font = new Font("Arial", 9F, FontStyle.Bold) };
            m_objNavigationPanel = new NavigationPanel((s, e) => ShowNavigationPanel(s, e)) { Bounds = new Rectangle(0, 20, 78, 256) };
            AppSequencerControl = new AppSequencerControl { Location = new Point(896, 15) };
            smallProgress = new Label { Bounds = new Rectangle(600, 0, 290, 18), Visible = false };
            Button close = new Button { Text = "X", Bounds = new Rectangle(972, 0, 24, 18) };
            close.Click += (s, e) => OnCloseButtonClick(s, e);

            Controls.Add(m_objCWWithTitleControl);
            Controls.Add(m_objNavigationPanel);
            Controls.Add(AppSequencerControl);
            Controls.Add(smallProgress);
            Controls.Add(close);
        }

        public string ApplicationName { get; set; }

        public AppSequencerControl AppSequencerControl { get; private set; }

        /// <summary>"NAVIGATION_PANEL1" ... "NAVIGATION_PANEL5": the tab shown.</summary>
        public string ActiveNavigationState { get; private set; } = string.Empty;

        public bool SmallProgressControlVisible
        {
            get { return smallProgress.Visible; }
            set { smallProgress.Visible = value; }
        }

        public string SmallProgressControlText
        {
            get { return smallProgress.Text; }
            set { smallProgress.Text = value; }
        }

        public void SetTab1Panel(UserControl panel) { SetTabPanel(0, panel); }
        public void SetTab2Panel(UserControl panel) { SetTabPanel(1, panel); }
        public void SetTab3Panel(UserControl panel) { SetTabPanel(2, panel); }
        public void SetTab4Panel(UserControl panel) { SetTabPanel(3, panel); }
        public void SetTab5Panel(UserControl panel) { SetTabPanel(4, panel); }

        /// <summary>Shows the pane of the clicked tab and hides the others.</summary>
        public virtual void ShowNavigationPanel(object sender, NavigationPanel.ClickArgNavPanel e)
        {
            ActiveNavigationState = e.ItemName;
            for (int i = 0; i < tabPanels.Length; i++)
            {
                if (tabPanels[i] != null)
                {
                    tabPanels[i].Visible = ActiveNavigationState == "NAVIGATION_PANEL" + (i + 1);
                }
            }
        }

        public virtual void ReturnHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            p_strHelpFileName = string.Empty;
            p_ContextID = string.Empty;
        }

        /// <summary>Closes the application's control window.</summary>
        public virtual void OnCloseButtonClick(object sender, EventArgs e)
        {
            Control parent = Parent;
            if (parent != null)
            {
                parent.Controls.Remove(this);
            }

            Dispose();
        }

        public virtual bool DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            return true;
        }

        private void SetTabPanel(int index, UserControl panel)
        {
            if (tabPanels[index] != null && tabPanels[index] != panel)
            {
                Controls.Remove(tabPanels[index]);
            }

            tabPanels[index] = panel;
            if (panel != null)
            {
                panel.Location = paneLocation;
                panel.Visible = ActiveNavigationState == "NAVIGATION_PANEL" + (index + 1);
                if (!Controls.Contains(panel))
                {
                    Controls.Add(panel);
                }

                panel.SendToBack();
            }
        }
    }

    /// <summary>A path box with a browse button; a path the user enters or picks raises OnFilePathChange.</summary>
    public class BeltaraFileChooser : UserControl
    {
        public enum FileDialogTypes { OpenFile, SaveFile, SelectFolder }

        public enum ItemTypes { FilesOnly, FoldersOnly, FilesAndFolders }

        public delegate void FilePathChangedEventHandler(object sender, EventArgs e);

        public event FilePathChangedEventHandler OnFilePathChange;

        private readonly TextBox pathBox = new TextBox { Dock = DockStyle.Fill };
        private readonly Button browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };

        public BeltaraFileChooser()
        {
            Controls.Add(pathBox);
            Controls.Add(browse);
            pathBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    TakePath(pathBox.Text.Trim());
                }
            };
            pathBox.Leave += (s, e) => TakePath(pathBox.Text.Trim());
            browse.Click += (s, e) => Browse();
        }

        private string fileDirPath = string.Empty;

        public string FileDirPath
        {
            get { return fileDirPath; }
            set { fileDirPath = value ?? string.Empty; pathBox.Text = fileDirPath; }
        }

        public FileDialogTypes DialogType { get; set; }

        public ItemTypes ShowItemType { get; set; }

        public string BeltaraKeyBoardTitle { get; set; }

        public string FileFilter { get; set; }

        private void Browse()
        {
            using (FileDialog dialog = DialogType == FileDialogTypes.SaveFile ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
            {
                dialog.Title = BeltaraKeyBoardTitle;
                dialog.Filter = FileFilter;
                dialog.FileName = Path.GetFileName(FileDirPath);
                dialog.InitialDirectory = Path.GetDirectoryName(FileDirPath);
                if (dialog is SaveFileDialog) ((SaveFileDialog)dialog).OverwritePrompt = false;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // The scope, a Windows program, hands back "folder\name": the file name after a backslash.
                    string picked = dialog.FileName;
                    int slash = picked.LastIndexOf('/');
                    TakePath(slash < 0 ? picked : picked.Substring(0, slash) + "\\" + picked.Substring(slash + 1));
                }
            }
        }

        private void TakePath(string path)
        {
            if (path.Length == 0 || path == FileDirPath)
            {
                pathBox.Text = FileDirPath;
                return;
            }

            FileDirPath = path;
            OnFilePathChange?.Invoke(this, EventArgs.Empty);
        }
    }
}
