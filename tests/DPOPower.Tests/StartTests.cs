using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Beltara.Scope.Applications.DPOPower;
using Xunit;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;

namespace DPOPower.Tests
{
    /// <summary>
    /// The start: the application object creates the control window with its five panes. It runs in an
    /// application domain of its own, as a started program has its own manager, so the window it leaves
    /// subscribed to the manager doesn't reach the other tests. Run with nothing selected gives message 502
    /// and leaves Run, not Stop, on the sequencer.
    /// </summary>
    [Collection("Scope")]
    public class StartTests
    {
        [Fact]
        public void StartShowsFivePanesTheCategoriesAndRunWithNothingSelectedKeepsRun()
        {
            AppDomain domain = AppDomain.CreateDomain("Start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(StartInThisDomain);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void StartInThisDomain()
        {
            Scene.Load(200, 1e-6, Scene.Source("CH1", "V", Scene.Square(0, 1, 20)));
            using (Form scope = new Form())
            {
                AILClass.Instance.SetParentForm(scope);
                Control window = DPOPowerApplication.Instance.Start();
                scope.Controls.Add(window);
                scope.Show();
                Application.DoEvents();

                List<Control> all = Descendants(window).ToList();
                Assert.Single(all.OfType<SelectNavigationBasePane>());
                Assert.Single(all.OfType<ConfigNavigationBasePane>());
                Assert.Single(all.OfType<ResultsNavigationBasePane>());
                Assert.Single(all.OfType<PlotsNavigationBasePane>());
                Assert.Single(all.OfType<ReportNavigationBasePane>());

                BeltaraTab categories = Descendants(all.OfType<SelectNavigationBasePane>().Single()).OfType<BeltaraTab>().First();
                Assert.Equal(new[] { "Switching Analysis", "Timing Analysis", "Magnetics", "Input Analysis", "Output Analysis", "Amplitude" },
                    categories.Items);

                AppSequencerControl sequencer = all.OfType<AppSequencerControl>().Single();
                sequencer.RunBtnHandle.PerformClick();
                Application.DoEvents();
                Assert.True(sequencer.RunBtnHandle.Visible);
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
