/*
 * Tracks which probe is set on each source, using the "signalPathMgr.probeType" ISDB parameter.
 * The constructor fixes the list of known probe names, binds the parameter and registers
 * OnParamChange, and the finalizer removes that registration.
 * ValidSourcesAndTheirProbesForStaticDeskew maps each source's current probe to its position in
 * the known list. OnParamChange turns ISDB changes into ProbeStateChanged events.
 */
using System;
using System.Collections.Generic;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Error;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.ISDBClient;

namespace Beltara.Scope.Applications.DPOPower
{
    public class BaseProbeManager : IProbeManager
    {
        #region Constants
        public const string ProbeType_ISDBName = "signalPathMgr.probeType";
        #endregion

        #region Events

        List<ProbeInfo> PreviousSources = new List<ProbeInfo>();

        public event EventHandler<ProbeStateEventArgs> ProbeStateChanged;
        #endregion

        #region Variables
        
        private CISDBParameter probeType;
        private string[] m_strArrProbeList;
       
        #endregion

        #region Constructors/Destructors

        public BaseProbeManager(string[] strArrProbeList)
        {           
            // A null or empty list becomes a single empty name. Index 0 therefore always exists,
            // and ValidSourcesAndTheirProbesForStaticDeskew relies on that as its fallback.
            if (strArrProbeList != null && strArrProbeList.Length > 0)
            {
                m_strArrProbeList = strArrProbeList;
            }
            else
            {
                m_strArrProbeList = new string[] {""};
            }

            Initialize();
        }

        #endregion

        #region Helpers
        private void Initialize()
        {
            //Called constructor to initialize variables.
            ConnectToISDBParameters();     
            SubscribeToISDBNotifications();

        }

        #endregion

        #region IProbeManager members
      
        /// <summary>
        /// Returns one entry per source, pairing its channel index with the position of its
        /// selected probe in the known list. The match is case-sensitive and the first match wins.
        /// With a list {"A","B"}, a source set to "B" gets 1, and a source set to "C" falls back to
        /// 0.
        /// </summary>
        public List<ProbeInfo> ValidSourcesAndTheirProbesForStaticDeskew()
        {
            
            List<ProbeInfo> validSourceList = new List<ProbeInfo>();
            List<ProbeInfo> currentSetSource = new List<ProbeInfo>();

            //Get Currently set probe for each source.
            UtilityClass.GetCurrentlySetSourcesAndTheirProbes(currentSetSource, m_strArrProbeList);

            //From the entire list of probe get a list those for which calibrator is defined.
            
            bool probeFound = false;
            foreach (ProbeInfo source in currentSetSource)
            {
                probeFound = false;
                for (int index = 0; index < m_strArrProbeList.Length; index++)
                {
                    if (string.Equals(m_strArrProbeList[index], source.ProbeSelected))
                    {
                        validSourceList.Add(new ProbeInfo((long)source.ChannelIndex, index));
                        probeFound = true;
                        break;
                    }
                }
                if (!probeFound)
                {
                    validSourceList.Add(new ProbeInfo((long)source.ChannelIndex, 0));
                }
            }
            return validSourceList;
        }

                                
        #endregion

        #region ISDB Helpers
        private void ConnectToISDBParameters()
        {
            // Can be null if the parameter is not found. Both the subscribe and unsubscribe steps
            // check for that.
            probeType = CISDBClient.ISDBParameter[ProbeType_ISDBName];
        }

        private void SubscribeToISDBNotifications()
        {
            if (probeType != null)
                probeType.AddNotification(new ISDBParameterNotify(OnParamChange));
        }

        /// <summary>
        /// Runs for every notification from the bound parameter but only acts on the probe-type
        /// name. The parameter index is taken as the source position.
        /// </summary>
        private void OnParamChange(CNotifyChangedParameterData p_parameterData)
        {
            DebugTracer.WriteDebug(GetType().Name, "OnParamChange", "Enter for p_parameterData " + p_parameterData.ToString());
            DebugTracer.WriteDebug(GetType().Name, "OnParamChange", "Enter for p_parameterData StringValue " + p_parameterData.StringValue);
            if (p_parameterData.ParameterName.Equals(ProbeType_ISDBName))
            {
                DebugTracer.WriteDebug(GetType().Name, "OnParamChange", "Enter for p_parameterData ParamName is " + p_parameterData.ParameterName);
                int paramIndex = (int)p_parameterData.ParameterIndex;
                var probeName = p_parameterData.StringValue;


                // The source list is fetched only to bound-check the index. An index beyond the
                // current sources raises no event.
                List<ProbeInfo> currentSetSource = new List<ProbeInfo>();
                
                //Get Currently set probe for each source.
                UtilityClass.GetCurrentlySetSourcesAndTheirProbes(currentSetSource, m_strArrProbeList);

                if (paramIndex < currentSetSource.Count)
                    OnProbeStateChanged(new ProbeStateEventArgs(ProbeType_ISDBName, 
                        paramIndex, probeName));
            }

            DebugTracer.WriteDebug(GetType().Name, "OnParamChange", "Exit");
        }

        protected virtual void OnProbeStateChanged(ProbeStateEventArgs e)
        {
            // Raises the event only when there are subscribers and the arguments are not null.
            if (ProbeStateChanged != null && e != null)
            {
                DebugTracer.WriteDebug(GetType().Name, "OnProbeStateChanged", "Just do");
                ProbeStateChanged(this, e);
            }
        }

      

        /// <summary>
        /// Removes the ISDB notification so the parameter no longer calls back into this object
        /// once it is finalized.
        /// </summary>
        ~BaseProbeManager()
        {
            //Called destructor to release COM objects properly.
            UnsubscribeISDBNotifications();            
        }

        private void UnsubscribeISDBNotifications()
        {
            if(probeType!=null)
                probeType.RemoveNotification(new ISDBParameterNotify(OnParamChange));
            
            DebugTracer.WriteDebug(this.GetType().Name, "UnsubscribeISDBNotifications", "Exiting");
        }
        #endregion

    }
}
