// Stand-in for the scope's own program: loads a scene into the scope stand-in, opens the scope window and
// starts the power-analysis plug-in in its control-window area. Its Scope menu stands in for the scope's own
// acquisition, cursor and zoom controls: after a cursor or zoom change the scope asks the application to re-analyse.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower;
using ScopeStandIn;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.Interface;

namespace ScopeHost
{
    /// <summary>The scope window: a menu, the scope screen and, at the bottom, the control-window area.</summary>
    public class ScopeWindow : Form, IBeltaraScope
    {
        private readonly Panel controlWindowArea = new Panel { Dock = DockStyle.Bottom, Height = 290 };

        public ScopeWindow(string scene)
        {
            Text = "Scope - " + scene;
            Width = 1040;
            Height = 768;
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Save Setup...", null, (s, e) => SaveSetup());
            file.DropDownItems.Add("Recall Setup...", null, (s, e) => RecallSetup());
            file.DropDownItems.Add("Default Setup", null, (s, e) => PowerMeasurementManager.Instance.SetDefaultProperties(new XmlDocument()));
            menu.Items.Add(file);
            ToolStripMenuItem scope = new ToolStripMenuItem("Scope");
            scope.DropDownItems.Add("Single", null, (s, e) => ScopeDevice.Instance.Acquire());
            scope.DropDownItems.Add("Move Cursors", null, (s, e) => MoveCursors());
            scope.DropDownItems.Add("Zoom In", null, (s, e) => ZoomIn());
            menu.Items.Add(scope);
            ToolStripMenuItem analyze = new ToolStripMenuItem("Analyze");
            analyze.DropDownItems.Add(DPOPowerApplication.Instance.Name, null, (s, e) => StartApplication());
            ToolStripMenuItem help = new ToolStripMenuItem("Help");
            help.DropDownItems.Add("About " + DPOPowerApplication.Instance.Name, null, (s, e) => DPOPowerApplication.Instance.ShowAbout());
            help.DropDownItems.Add(DPOPowerApplication.Instance.Name + " Help", null, (s, e) => ShowHelp());
            menu.Items.Add(analyze);
            menu.Items.Add(help);
            Controls.Add(controlWindowArea);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        /// <summary>
        /// Asks the application to show its help; there is no help viewer here, so the scope says which file and
        /// topic the application's control window names.
        /// </summary>
        public void ShowHelp()
        {
            DPOPowerApplication.Instance.ShowHelp();
            foreach (Control control in controlWindowArea.Controls)
            {
                BeltaraApplicationCW controlWindow = control as BeltaraApplicationCW;
                if (controlWindow != null)
                {
                    string helpFileName;
                    string contextID;
                    controlWindow.ReturnHelpInformation(out helpFileName, out contextID);
                    MessageBox.Show(this, "No help viewer here. Help would open " + helpFileName + " at topic " + contextID + ".", "Help");
                }
            }
        }

        /// <summary>A cursor change: the vertical bars move 5 % inwards (back out when they meet) and the selected
        /// measurement is post-analysed.</summary>
        private void MoveCursors()
        {
            ScopeDevice scope = ScopeDevice.Instance;
            double position = scope.GetNumber("cursorMgr.cursor1VBarPos", 0) + 5;
            position = position >= 50 ? 10 : position;
            scope.SetParameter("cursorMgr.state", 0, "ON");
            scope.SetParameter("cursorMgr.cursor1VBarPos", 0, position.ToString(CultureInfo.InvariantCulture));
            scope.SetParameter("cursorMgr.cursor2VBarPos", 0, (100 - position).ToString(CultureInfo.InvariantCulture));
            PowerMeasurementManager.Instance.PostProcess(PowerMeasurementManager.Instance.SelectedMeasurementDisplayName, PostAnalysisMode.Cursor);
        }

        /// <summary>A zoom change: the zoom factor (zoomMgr.horzScale) doubles and the selected measurement is
        /// post-analysed.</summary>
        private void ZoomIn()
        {
            ScopeDevice scope = ScopeDevice.Instance;
            scope.SetParameter("zoomMgr.state", 0, "ON");
            scope.SetParameter("zoomMgr.horzScale", 0, (scope.GetNumber("zoomMgr.horzScale", 0) * 2).ToString(CultureInfo.InvariantCulture));
            PowerMeasurementManager.Instance.PostProcess(PowerMeasurementManager.Instance.SelectedMeasurementDisplayName, PostAnalysisMode.Zoom);
        }

        /// <summary>The scope's setup file: the application writes its part through ISaveRecall.</summary>
        private void SaveSetup()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Setup (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    XmlDocument setup = new XmlDocument();
                    PowerMeasurementManager.Instance.SetProperties(setup);
                    setup.Save(dialog.FileName);
                }
            }
        }

        private void RecallSetup()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Setup (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    XmlDocument setup = new XmlDocument();
                    setup.Load(dialog.FileName);
                    PowerMeasurementManager.Instance.LoadProperties(setup);
                }
            }
        }

        /// <summary>Starts the plug-in and shows its control window; closing it closes the scope window.</summary>
        public void StartApplication()
        {
            Control controlWindow = DPOPowerApplication.Instance.Start();
            if (controlWindow.Parent != controlWindowArea)
            {
                controlWindowArea.Controls.Add(controlWindow);
                controlWindow.Disposed += (s, e) => Close();
            }
        }
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: ScopeHost <scene-folder>  (a folder holding CH1.csv ... REF1.csv ...)");
                return 2;
            }

            Installer.InstallDataFiles();
            try
            {
                ScopeDevice.LoadScene(args[0]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ScopeHost: the scene " + args[0] + " can't be loaded: " + e.Message);
                return 2;
            }

            Application.EnableVisualStyles();
            ScopeWindow window = new ScopeWindow(args[0]);
            AILClass.Instance.SetParentForm(window);
            window.StartApplication();
            Application.Run(window);
            return 0;
        }
    }
}
