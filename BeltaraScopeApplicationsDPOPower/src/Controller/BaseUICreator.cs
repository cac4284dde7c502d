/*
 * Builds the WinForms panels for measurement configuration and results, and lets a panel that was
 * already built be shown again. Two private switches map a ConfigurationType or ResultsType to a
 * concrete UserControl built from the given configuration or result data. The public Create
 * methods record the panel's first child as a host and copy that host's child controls into a
 * list; the Recreate methods use the same host and list to put the host back into the panel and
 * re-parent each saved child into it. For the Global configuration panel this cache lives in this
 * instance's fields; for other panels it lives in variables the caller passes by ref. Dispose
 * releases only the cached global panel, its saved children and its host.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower.Controller
{
    public class BaseUICreator : IConfigPanelCreator, IDisposable
    {
        /// <summary>
        /// Global configuration panel cached by CreateGlobalConfigpanelUI; null until that method's
        /// first call, then reused by every later call.
        /// </summary>
        private UserControl _mGlobalConfigPanel;

        #region Global Config Panel Control handlers
        /// <summary>
        /// Children of the global panel's host, captured on the first build so
        /// RecreateGloabalPanelUI can add them back; the list is created lazily and stays null if
        /// the host had no children.
        /// </summary>
        private List<Control> mlistGlobalConfigPanelControls;
        /// <summary>
        /// First child of the global panel, the container that the saved children are re-parented
        /// into.
        /// </summary>
        private Control mHandleGlobalConfigPanel;
        #endregion Global Config Panel Control handlers

        /// <summary>
        /// Set once Dispose(bool) has run, so a repeated Dispose call releases nothing a second
        /// time.
        /// </summary>
        protected bool disposed;

        #region c'tor/d'tor
        public BaseUICreator()
        {

        }
        #endregion c'tor/d'tor


        #region IConfigPanelCreator methods

        private void SetUIController(IConfiguration content)
        {
        }


        private void CreatePowerUserControlConfigpanels()
        {
            
        }

        public bool CleanUpPanel()
        {
            DebugTracer.WriteDebug(this.GetType().Name, "CleanUpPanel", "ENTRY");
            DebugTracer.WriteDebug(this.GetType().Name, "CleanUpPanel", "EXIT");
            return false;
        }

        /// <summary>
        /// Maps a results type to its results panel built from the measurement result; some types
        /// share a control class (CH and VH both give HarmonicsResultsUserControl, LR and SR both
        /// give RippleResultsUserControl), and any type not listed leaves panel null.
        /// </summary>
        private UserControl CreateResultspanel(ResultsType resultsType, IMeasurementResult panelconfigdata)
        {
            DebugTracer.WriteDebug("BaseUICreator", "CreateResultspanelUI", "ENTRY - " + resultsType.ToString());

            UserControl panel = null; 
            
            switch (resultsType)
            {
                case ResultsType.More:
                    panel = new BaseResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults://edge measurement
                    panel = new EdgeResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_PQ1://DV measurement
                case ResultsType.DetailedResults_PQ0://PQ measurement
                    panel = new PowerQualityResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_CH:
                    panel = new HarmonicsResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_VH:
                    panel = new HarmonicsResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_HPF0:
                    panel = new HPFPeakFinderResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_HPF1:
                    panel = new HPFSwitchFinderResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_MP0://Magnetics measurement
                    panel = new MagneticPropertyResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_SA0:
                    panel = new SpectralAnalysisResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_SL:
                    panel = new SwitchingLossResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_MA:
                    panel = new DefaultResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_TOT:
                    panel = new TurnOnTimeResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_IRC:
                    panel = new InRushCurrentResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_SOA:
                    panel = new SOAResultsUserControl(panelconfigdata);
                    break;
                case ResultsType.DetailedResults_LR://line ripple
                case ResultsType.DetailedResults_SR://switching ripple
                    panel = new RippleResultsUserControl(panelconfigdata);
                    break;
            }

            return panel;
        }

      
        /// <summary>
        /// Maps a configuration type to its panel; unlisted types return null.
        /// </summary>
        private UserControl CreateConfigPanel(ConfigurationType configType, IConfiguration panelconfigdata)
        {
            DebugTracer.WriteDebug("BaseUICreator", "CreateConfigPanel", "ENTRY - " + configType.ToString());

            UserControl panel = null; 
            
            switch (configType)
            {
                case ConfigurationType.LineRippleFreq:
                    panel = new LineRippleFreqUserControl(panelconfigdata);
                    break;
                case ConfigurationType.SwitchingRippleFreq:
                    panel = new SwitchingRippleFreqUserControl(panelconfigdata);
                    break;
                case ConfigurationType.Global:
                    panel = new GlobalConfigUserControl(panelconfigdata);
                    break;
                case ConfigurationType.DvDtOptions:
                    panel = new DvDtOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.InductanceOptions:
                    panel = new InductanceOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.DiDtOptions:
                    panel = new DiDtOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.TypeAndEdgeSource:
                    panel = new InductanceEdgeSourceUserControl(panelconfigdata);
                    break;
                case ConfigurationType.Input:
                    panel = new TOTInputUserControl(panelconfigdata);
                    break;
                case ConfigurationType.Output:
                    panel = new TOTOutputUserControl(panelconfigdata);
                    break;
                case ConfigurationType.SpectralAnalysisInput:
                    panel = new SpectralAnalysisUserControl(panelconfigdata);
                    break;
                case ConfigurationType.MagneticPropertyOptions:
                    panel = new MagneticPropertyOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.Source:
                    panel = new MagneticPropertySourceUserControl(panelconfigdata);
                    break;
                case ConfigurationType.PhysicalChars1:
                    panel = new PhysicalChar1UserControl(panelconfigdata);
                    break;
                case ConfigurationType.PhysicalChars2:
                    panel = new PhysicalChar2UserControl(panelconfigdata);
                    break;
                case ConfigurationType.InRushCurrent:
                    panel = new InRushCurrentUserControl(panelconfigdata);
                    break;
                case ConfigurationType.PWMType:
                    panel = new HiPowerFinderPWMTypeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.OnOffLevel:
                    panel = new HiPowerFinderOnOffLevelUserControl(panelconfigdata);
                    break;
                case ConfigurationType.SWLOnOffLevel:
                    panel = new SWLOnOffLevelUserControl(panelconfigdata);
                    break;
                case ConfigurationType.Edges:
                    panel = new HiPowerFinderEdgeSourceUserControl(panelconfigdata);
                    break;
                case ConfigurationType.Standard://Harmonics general options
                    panel = new StandardUserControl(panelconfigdata);
                    break;
                case ConfigurationType.IProbeImpedance:
                    panel = new IProbeImpedanceUserControl(panelconfigdata);
                    break;                
                case ConfigurationType.HarmonicsTable:
                    panel = new HarmonicsTableUserControl(panelconfigdata);
                    break;
                case ConfigurationType.FrequencyOptions:
                    panel = new FrequencyOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.FrequencyEdge:
                    panel = new FrequencyEdgeTypeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.DutyCycleEdge:
                    panel = new DutyCycleEdgeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.DutyCycleOptions:
                    panel = new DutyCycleOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.PeriodEdge:
                    panel = new PeriodEdgeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.PeriodOptions:
                    panel = new PeriodOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.PulseWidthEdge:
                    panel = new PulseWidthEdgeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.PulseWidthOptions:
                    panel = new PulseWidthOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.PwmDeviceUserProfile:
                    panel = new PwmDeviceUserProfileTypeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.SwitchingLossOptions:
                    panel = new SwichingLossOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.MaskConfig:
                    panel = new MaskConfigUserControl(panelconfigdata);
                    break;
                case ConfigurationType.RDSOnMethod:
                    panel = new RDSOnMethodConfigPanel(panelconfigdata);
                    break;
                case ConfigurationType.SkewEdge:
                    panel = new SkewEdgeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.SkewOptions:
                    panel = new SkewOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.AmplitudeEdge:
                    panel = new AmplitudeEdgeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.AmplitudeOptions:
                    panel = new AmplitudeOptionsUserControl(panelconfigdata);
                    break;
                case ConfigurationType.SignalType:
                    panel = new SignalTypeUserControl(panelconfigdata);
                    break;
                case ConfigurationType.LineFrequencyConfig:
                    panel = new LineFrequencyUserControl(panelconfigdata);
                    break;

            }

            DebugTracer.WriteDebug("BaseUICreator", "CretaeConfigPanel", "EXIT");
            return panel;
        }

        /// <summary>
        /// Shows again a panel built by CreateConfigpanelUI or CreateResultspanelUI: the saved host
        /// is added back to panelctrl and each saved child is added into panelctrl.Controls[0].
        /// That index names the host only when panelctrl had no other children before the Add,
        /// because Add appends to the end of the collection. Nothing is created; the same control
        /// instances move back, and the ref parameters are read but not reassigned.
        /// </summary>
        public UserControl RecreateConfigPanelUI(ref UserControl panelctrl, ref List<Control> PanelControls, ref Control ConfigPanel)
        {
            panelctrl.Controls.Add(ConfigPanel);
            foreach (Control ctrl in PanelControls)
            {
                // WinForms removes a control from its current parent when it is added to another,
                // so each child leaves wherever it was placed in the meantime.
                panelctrl.Controls[0].Controls.Add(ctrl);
            }
            return panelctrl;
        }
        /// <summary>
        /// Builds a configuration panel and fills the caller's cache so that RecreateConfigPanelUI
        /// can restore it later; the panel is both returned and written to panelctrl.
        /// </summary>
        public UserControl CreateConfigpanelUI(ConfigurationType configType, IConfiguration panelconfigdata, ref UserControl panelctrl, ref List<Control> PanelControls, ref Control ConfigPanel)
        {
            // Requires that configType is one CreateConfigPanel maps and that the resulting panel
            // has at least one child, since Controls[0] is read below without a check.
            panelctrl = CreateConfigPanel(configType, panelconfigdata);
            // The Global panel is returned without capture: PanelControls and ConfigPanel are left
            // as passed in, and the Global panel's cache is held in the instance fields used by
            // CreateGlobalConfigpanelUI.
            if (configType != ConfigurationType.Global)
            {
                foreach (Control ctrl in panelctrl.Controls[0].Controls)
                {
                    // The list is created only when there is a child to add, and it is appended to
                    // but never cleared, so calling again with the same list adds the same entries
                    // again; with zero children a null list stays null.
                    if (PanelControls == null)
                        PanelControls = new List<Control>();
                    PanelControls.Add(ctrl);
                }
                // Only the first child is recorded as the host; any further top-level children of
                // the panel are not captured.
                ConfigPanel = panelctrl.Controls[0];
            }
            return panelctrl;
        }

        /// <summary>
        /// Returns this instance's single global configuration panel, built from the
        /// MeasurementGlobalConfiguration singleton on the first call and re-attached on every
        /// later call, so all callers share one UserControl.
        /// </summary>
        public UserControl CreateGlobalConfigpanelUI()
        {
            if (_mGlobalConfigPanel == null)
            {
                IConfiguration config = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
                _mGlobalConfigPanel = CreateConfigPanel(ConfigurationType.Global, config);

                foreach (Control ctrl in _mGlobalConfigPanel.Controls[0].Controls)
                {
                    if (mlistGlobalConfigPanelControls == null)
                        mlistGlobalConfigPanelControls = new List<Control>();
                    mlistGlobalConfigPanelControls.Add(ctrl);
                }

                mHandleGlobalConfigPanel = _mGlobalConfigPanel.Controls[0];
            }
            else
            {
                // Later calls build nothing new; the cached host and children are put back into
                // the cached panel.
                _mGlobalConfigPanel = RecreateGloabalPanelUI();
            }
            return _mGlobalConfigPanel;
        }
        /// <summary>
        /// Counterpart of RecreateConfigPanelUI that works on the global-panel fields; it expects
        /// CreateGlobalConfigpanelUI to have filled them first.
        /// </summary>
        private UserControl RecreateGloabalPanelUI()
        {
            _mGlobalConfigPanel.Controls.Add(mHandleGlobalConfigPanel);

            foreach (Control ctrl in mlistGlobalConfigPanelControls)
            {
                _mGlobalConfigPanel.Controls[0].Controls.Add(ctrl);
            }
            return _mGlobalConfigPanel;
        }
        /// <summary>
        /// Same capture as CreateConfigpanelUI but with no Global exception: every results panel
        /// has its first child stored in ConfigPanel and that child's children appended to
        /// PanelControls. An unmapped resultsType leaves panelctrl null, so the Controls access
        /// throws NullReferenceException.
        /// </summary>
        public UserControl CreateResultspanelUI(ResultsType resultsType, IMeasurementResult panelconfigdata,
            ref UserControl panelctrl, ref  List<Control> PanelControls, ref Control ConfigPanel)
        {
            panelctrl = CreateResultspanel(resultsType, panelconfigdata);
            foreach (Control ctrl in panelctrl.Controls[0].Controls)
            {
                if (PanelControls == null)
                    PanelControls = new List<Control>();
                PanelControls.Add(ctrl);
            }
            ConfigPanel = panelctrl.Controls[0];
            return panelctrl;
        }

        /// <summary>
        /// Only the More and DetailedResults (edge) results are cached: they are built on first use and re-attached
        /// afterwards. All other types return null.
        /// </summary>
        public UserControl GetResultsPanel(ResultsType resultsType, IMeasurementResult MeasResultsData, ref UserControl MeasResUC, 
            ref List<Control> mlistResultsPanelControls, ref Control mHandleResultsPanel)
        {
            // MeasResUC, mlistResultsPanelControls and mHandleResultsPanel form the caller's cache
            // for one panel and are updated in place through ref.
            UserControl resultPanel = null;
            switch (resultsType)
            {
                case ResultsType.More:
                case ResultsType.DetailedResults:
                    // On the first request the panel is built and captured; the create call writes
                    // MeasResUC both through its ref parameter and through its return value, and
                    // both hold the same panel.
                    if (MeasResUC == null)
                    {
                        MeasResUC = this.CreateResultspanelUI(resultsType, MeasResultsData,
                            ref MeasResUC,
                            ref mlistResultsPanelControls,
                            ref mHandleResultsPanel);
                    }
                    else if ((mHandleResultsPanel != null) && (mlistResultsPanelControls != null))
                        MeasResUC = this.RecreateConfigPanelUI(ref MeasResUC,
                            ref mlistResultsPanelControls,
                            ref mHandleResultsPanel);
                    // If the cache is incomplete (host or list null), the existing panel is
                    // returned as it is without re-attaching anything; a null list occurs when the
                    // panel's host had no children.
                    resultPanel = MeasResUC;
                    break;
            }
            return resultPanel;
        }
        #endregion IConfigPanelCreator methods

       
        #region IDisposable Members
        /// <summary>
        /// With disposing true, releases the cached global panel, its captured children and its
        /// host; panels held in the caller's ref variables are not touched here and remain the
        /// caller's to dispose. With disposing false only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Disposing a control disposes the controls still inside it, so the list and
                    // host calls that follow skip, through the IsDisposed check, any control
                    // already released this way.
                    DisposeUserControl(this._mGlobalConfigPanel);
                    DisposeUserControl(mlistGlobalConfigPanelControls);
                    DisposeUserControl(mHandleGlobalConfigPanel);                    
                }
                this.disposed = true;
            }
        }


        /// <summary>
        /// Disposes one control unless it is null or already disposed, so it can be called on the
        /// same control more than once.
        /// </summary>
        protected void DisposeUserControl(Control control)
        {
            if (control != null && control.IsDisposed == false)
            {
                control.Dispose();
            }
        }
        /// <summary>
        /// A null or empty list is skipped; otherwise each entry goes through the single-control
        /// overload.
        /// </summary>
        protected void DisposeUserControl(List<Control> controlsList)
        {
            if (controlsList != null && controlsList.Count > 0)
            {
                foreach (Control control in controlsList)
                {
                    DisposeUserControl(control);
                }
            }
        }

        /// <summary>
        /// Public entry point that runs the managed clean-up path of Dispose(bool).
        /// </summary>
        public void Dispose()
        {

            Dispose(true);
        }

        #endregion
    }
}
