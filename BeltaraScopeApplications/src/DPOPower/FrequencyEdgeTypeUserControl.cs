/*
 * Frequency edge-type panel that, on construction, turns on the inherited edge-type displays,
 * places the edge-type control at (1, 1) and moves the edge-type button pad to point (3, 28).
 */
namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// FrequencyEdgeTypeUserControl
    /// </summary>
    public class FrequencyEdgeTypeUserControl : EdgeUserControl
    {
        #region Constructor
        private const string CLASS_NAME = "FrequencyEdgeTypeUserControl";

        /// <summary>
        /// FrequencyEdgeTypeUserControl
        /// </summary>
        /// <param name="configuration"></param>
        public FrequencyEdgeTypeUserControl(Beltara.Scope.Applications.Common.Interfaces.IConfiguration configuration)
            : base(configuration)
        {
            EnableEdgeTypeDisplays();
            SetEdgeTypeControlPosition(1, 1);
            m_edgeTypeButtonPad.Location = new System.Drawing.Point(3, 28);
        }
        #endregion
    }
}
