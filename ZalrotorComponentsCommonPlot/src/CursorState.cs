namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Enumeration for the mouse cursor state over the plot.
    /// </summary>
    public enum CursorState
    {
        /// <summary>
        /// The DRAG and HOVER members are split by cursor orientation. A horizontal data cursor
        /// moves along the Y axis, and a vertical one moves along the X axis.
        /// </summary>
        MOUSE_MOVE,
        MOUSE_DOWN,
        MOUSE_DRAG,
        HORZDATACURSOR_DRAG,
        HORZDATACURSOR_HOVER,
        VERTDATACURSOR_DRAG,
        VERTDATACURSOR_HOVER,
    }
}
