namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// The eye diagram plot.
    /// </summary>
    public class EyeDiagramPlot : Plot, IEyeDiagramPlot
    {
        
        /// <summary>
        /// Initialize the eye diagram plot with appropriate axis type and graph attribute.
        /// </summary>
        /// <param name="_dataSrc">The data source used by the plot.</param>
        public EyeDiagramPlot(IPlotDataSource _dataSrc)
            : base(_dataSrc)
        {
            // Both axes use a linear scale; the cursor managers are aligned to the bottom and left
            // edges so each axis carries its own data cursors.
            xAxis = new XAxis();
            xAxis.Init(new LinearScale(), new AxisRenderer(), new DataCursorManager(DataCursorAlignment.Bottom, 2, 2));
            yAxis = new YAxis();
            yAxis.Init(new LinearScale(), new AxisRenderer(), new DataCursorManager(DataCursorAlignment.Left, 2, 2));
            // No third axis is passed; rendering uses the eye-diagram renderer titled at top
            // center, with a 3D surface renderer for the 3D view.
            Init(xAxis, yAxis, null,  
                    new EyeDiagramPlotRenderer(Position.TopCenter),
                    new SurfacePlotRenderer3D(),                                                          
                    new DataMaskManager(), "Eye Diagram");
        }
    }
}
