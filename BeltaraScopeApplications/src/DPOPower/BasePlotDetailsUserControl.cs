/*
 * Base for plot-detail user controls that keeps one IConfiguration, listens to its PropertyChanged
 * event, and reads or writes named settings through it. Subclasses attach the configuration
 * through the constructor or RegisterForConfigChangedEvent, override HandlePropertyChanged to
 * react, and detach with UnsubscribeConfigChangedEvent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.PowerPlots;


namespace Beltara.Scope.Applications.DPOPower
{
    public class BasePlotDetailsUserControl : UserControl
    {
        protected IConfiguration mPlotDetailsConfiguration = null;
        protected bool bProcessEvents = true;

        
        #region Constructor & Destructor

        public BasePlotDetailsUserControl(IConfiguration plotConfig)
                 
        {
            RegisterForConfigChangedEvent(plotConfig);
        }

        /// <summary>
        /// Leaves the configuration null, so SetConfiguration does nothing and GetConfiguration
        /// returns null until RegisterForConfigChangedEvent is called.
        /// </summary>
        public BasePlotDetailsUserControl()
        {

        }

        #endregion //Constructor & Destructor

        #region Event [un]registration and handling
          protected void RegisterForConfigChangedEvent(IConfiguration plotConfig)
        {
            // A null argument keeps any earlier configuration and adds no handler.
            if (plotConfig != null)
            {
                mPlotDetailsConfiguration = plotConfig;
                mPlotDetailsConfiguration.PropertyChanged += new PropertyChangedEventHandler(HandlePropertyChanged);
            }
        }
          protected virtual void UnsubscribeConfigChangedEvent()
        {
            if ( mPlotDetailsConfiguration != null)
            {
                // A new delegate instance still removes the handler added earlier, because
                // delegate equality compares target and method.
                mPlotDetailsConfiguration.PropertyChanged -= new PropertyChangedEventHandler(this.HandlePropertyChanged);
            }

        }


        protected virtual void HandlePropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // A null PropertyName signals that all properties changed, and that case is skipped
            // here.
            if (e.PropertyName != null)
            {
                Object val;
                val = mPlotDetailsConfiguration.GetProperty(e.PropertyName);

            }
        }


        #endregion

        protected void SetConfiguration(String propertyName, Object  value)
        {
            if (mPlotDetailsConfiguration != null)
            {
                mPlotDetailsConfiguration.SetProperty(propertyName, value);
            }

        }
        protected Object GetConfiguration(String propertyName)
        {
            Object val = null;
            if (mPlotDetailsConfiguration != null)
            {
                val = mPlotDetailsConfiguration.GetProperty(propertyName);
            }
            return val;

        }

    }
}
