namespace Zalrotor.Components.Common.Plot
{
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    using Material = System.Windows.Media.Media3D.Material;

    /// <summary>
    /// Draws the data series of a plot as one surface: each series is a row of the surface, and
    /// neighbouring rows are joined by rectangles.
    /// </summary>
    public class SurfacePlotRenderer3D : XYData3DRenderer
    {
        /// <summary>
        /// Points of the series plotted before the current one; null before the first row.
        /// </summary>
        protected Point3D[] previousRow;

        protected override void PlotData(IDataSeries _series)
        {
            Point3D[] row = this.GetPoints3D(_series);

            // The first series of the data source starts a new surface; the rows of the surface
            // are laid out along Z in series order.
            int seriesCount = this.plot.DataSource.DataSeriesCount;
            int rowIndex = 0;
            while (rowIndex < seriesCount && this.plot.DataSource.GetDataSeries(rowIndex) != _series)
            {
                rowIndex++;
            }

            if (rowIndex == 0)
            {
                this.previousRow = null;
            }

            double rowStep = seriesCount > 1 ? (this.gridSize - 1) / (seriesCount - 1) : 0;
            for (int i = 0; i < row.Length; i++)
            {
                row[i].Z = this.gridMin + rowIndex * rowStep;
            }

            if (this.previousRow != null)
            {
                MeshGeometry3D mesh = new MeshGeometry3D();
                MaterialGroup materialGroup = new MaterialGroup();
                materialGroup.Children.Add((Material)new DiffuseMaterial(this.GetBrush()));
                if (this.enableMetallicSurface)
                {
                    materialGroup.Children.Add((Material)new SpecularMaterial(Brushes.White, 90.0));
                }

                GeometryModel3D model = new GeometryModel3D(mesh, materialGroup);
                model.BackMaterial = materialGroup;
                this.modelGroup.Children.Add(model);

                int count = System.Math.Min(row.Length, this.previousRow.Length);
                for (int i = 0; i < count - 1; i++)
                {
                    this.CreateRectangleSurface(this.previousRow[i], row[i], row[i + 1], this.previousRow[i + 1], mesh);
                }
            }

            this.previousRow = row;

            if (this.scaleTransform == null)
            {
                this.InitScaleTransform();
            }
        }
    }
}
