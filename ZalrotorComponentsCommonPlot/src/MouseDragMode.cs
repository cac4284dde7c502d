namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Enumeration for the mouse drag mode on the plot.
    /// </summary>
    public enum MouseDragMode
    { 
        /// <summary>
        /// PAN is 0, so an unset drag mode pans the waveform or the mask coordinates.
        /// </summary>
        PAN,                    // Used to pan the waveform or mask coordinates.
        SELECTZOOM,             // Used to select a rectangular area to zoom in.
        CUSTOM,                 // Application defined usage.
        NONE,                   // Neither pan nor select zoom is chosen.
    }
}
