namespace Zalrotor.Components.Common.Plot
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    using Material = System.Windows.Media.Media3D.Material;

    /// <summary>
    /// 3D renderer for plotting XY data.
    /// </summary>
    public class XYData3DRenderer : Rendererd3DBase
    {
        /// <summary>
        /// Method to plot data series.
        /// </summary>
        /// <param name="_series">Data series to plot.</param>
        protected override void PlotData(IDataSeries _series)
        {
            MeshGeometry3D mesh = new MeshGeometry3D();
            MaterialGroup materialGroup = new MaterialGroup();

            // The same material group is used for both the front and back faces, so the surface
            // looks the same from either side.
            materialGroup.Children.Add((Material)new DiffuseMaterial(this.GetBrush()));

            if (this.enableMetallicSurface)
            {
                materialGroup.Children.Add((Material)new SpecularMaterial(Brushes.White, 90.0));
            }

            GeometryModel3D model = new GeometryModel3D(mesh, materialGroup);
            model.BackMaterial = materialGroup;
            this.modelGroup.Children.Add(model);

            // The model is already in the group before its mesh is filled with geometry.
            this.PlotData(_series, mesh);

            if (this.scaleTransform == null)
            {
                this.InitScaleTransform();
            }
        }

        /// <summary>
        /// Plots data for a given series and mesh
        /// </summary>
        /// <param name="_series">Data series to plot.</param>
        /// <param name="mesh">Mesh on which to plot data.</param>
        protected virtual void PlotData(IDataSeries _series, MeshGeometry3D mesh)
        {
            Point3D[] points = this.GetPoints3D(_series);
            this.PlotData(points, mesh);
        }

        /// <summary>
        /// Returns the data converted into points on a 3D grid.
        /// </summary>
        /// <param name="_series">Data series to plot.</param>
        /// <returns>Array of <see cref="Point3D"/> representing the data set.</returns>
        protected Point3D[] GetPoints3D(IDataSeries _series)
        {
            Point3D[] points = new Point3D[_series.XAxisData.Length];

            // The Z range falls back to 0..1 when it is unset or both limits are zero. An equal
            // non-zero pair is mirrored around zero; for example, 5..5 becomes -5..5.
            if (double.IsNaN(this.zAxisMax) || double.IsNaN(this.zAxisMin))
            {
                this.zAxisMax = 1;
                this.zAxisMin = 0;
            }
            else if (this.zAxisMin == 0 && this.zAxisMax == 0)
            {
                this.zAxisMax = 1;
                this.zAxisMin = 0;
            }
            else if (this.zAxisMin == this.zAxisMax)
            {
                this.zAxisMin = -this.zAxisMax;
            }

            for (int i = 0; i < _series.XAxisData.Length; i++)
            {
                double x = Utils3D.Data2Point(_series.XAxisData[i], 1, 0, this.xAxisMax, this.xAxisMin);
                double y = Utils3D.Data2Point(_series.YAxisData[i], 1, 0, this.yAxisMax, this.yAxisMin);
                // Every point takes Z from zAxisMin, so the whole series lies on the bottom Z
                // plane and only its extrusion gives it height.
                double z = Utils3D.Data2Point(this.zAxisMin, 1, 0, this.zAxisMax, this.zAxisMin);
                x *= this.gridSize;
                z *= this.gridSize;
                y *= this.gridSize;
                // A value scaled to the full grid size is clamped to gridSize - 1, then shifted
                // into the range gridMin..gridMax. For example, with a grid size of 100, a value
                // of 100 becomes 99 - 50 = 49.
                x = x >= this.gridSize ? this.gridSize - 1 : x;
                z = z >= this.gridSize ? this.gridSize - 1 : z;
                y = y >= this.gridSize ? this.gridSize - 1 : y;
                x += this.gridMin;
                z += this.gridMin;
                y += this.gridMin;

                points[i] = new Point3D(x, y, z);
            }

            return points;
        }

        /// <summary>
        /// Plots the <see cref="Point3D"/> objects
        /// </summary>
        /// <param name="points"><see cref="Point3D"/> objects to plot</param>
        /// <param name="mesh">mesh used for plotting</param>
        protected virtual void PlotData(Point3D[] points, MeshGeometry3D mesh)
        {
            Point3D[] points3D = new Point3D[4];
            // The extrusion height is the Z span times half the grid size. For example, a Z span
            // of 0..1 with a grid size of 100 gives 50.
            double signalHeight = (this.zAxisMax - this.zAxisMin) * (this.gridSize / 2);

            // Each pair of neighbouring points becomes one vertical quad. A series with fewer than
            // two points adds no geometry.
            for (int i = 0; i < points.Length - 1; i++)
            {
                points3D[0] = new Point3D(points[i].X, points[i].Y, points[i].Z);
                points3D[1] = new Point3D(points[i].X, points[i].Y, points[i].Z + signalHeight);
                points3D[2] = new Point3D(points[i + 1].X, points[i + 1].Y, points[i + 1].Z + signalHeight);
                points3D[3] = new Point3D(points[i + 1].X, points[i + 1].Y, points[i + 1].Z);
                this.CreateRectangleSurface(points3D[0], points3D[1], points3D[2], points3D[3], mesh);
            }
        }
    }
}
