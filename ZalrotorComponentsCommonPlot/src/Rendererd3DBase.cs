namespace Zalrotor.Components.Common.Plot
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Abstarct base renderer for a 3D plot.
    /// </summary>
    public abstract class Rendererd3DBase : IPlotRenderer3D, IDisposable
    {
        /// <summary>
        /// Flag to indicate if to show axes or not
        /// </summary>
        protected bool showAxes = true;

        /// <summary>
        /// Specifies the grid size.
        /// </summary>
        protected double gridSize = 100;

        /// <summary>
        /// Specifies the grid min.
        /// </summary>
        protected double gridMin = -1;

        /// <summary>
        /// Specifies the grid max.
        /// </summary>
        protected double gridMax = 1;

        /// <summary>
        /// Specifies the x-axis max.
        /// </summary>
        protected double xAxisMax = double.NaN;

        /// <summary>
        /// Specifies the x-axis min.
        /// </summary>
        protected double xAxisMin = double.NaN;

        /// <summary>
        /// Specifies the y-axis max.
        /// </summary>
        protected double yAxisMax = double.NaN;

        /// <summary>
        /// Specifies the y-axis min.
        /// </summary>
        protected double yAxisMin = double.NaN;

        /// <summary>
        /// Specifies the z-axis max.
        /// </summary>
        protected double zAxisMax = double.NaN;

        /// <summary>
        /// Specifies the z-axis min.
        /// </summary>
        protected double zAxisMin = double.NaN;

        /// <summary>
        /// Specifies the x-axis label for a 3d plot.
        /// </summary>
        protected string xAxisLabel = "";

        /// <summary>
        /// Specifies the y-axis label for a 3d plot.
        /// </summary>
        protected string yAxisLabel = "";

        /// <summary>
        /// Specifies the z-axis label for a 3d plot.
        /// </summary>
        protected string zAxisLabel = "";

        /// <summary>
        /// <see cref="IPlot"/> object to be used by the renderer.
        /// </summary>
        protected IPlot plot;

        /// <summary>
        /// Specifies the viewport for a 3D plot.
        /// </summary>
        protected Viewport3D viewPort;

        /// <summary>
        /// Specifies the model group in the <see cref="ModelGroup"/>
        /// </summary>
        protected Model3DGroup modelGroup;

        /// <summary>
        /// Specifies the Scaletransform3D object.
        /// </summary>
        protected ScaleTransform3D scaleTransform;

        /// <summary>
        /// Specifies the image to apply onto the surface of the rectangle.
        /// </summary>
        protected System.Drawing.Bitmap surfaceImage;

        /// <summary>
        /// Specifies enabling metallic property for the grid.
        /// </summary>
        protected bool enableMetallicSurface;

        /// <summary>
        /// Gets or sets whether to enable a metallic surface on the grid.
        /// </summary>
        public bool EnableMetallicFinishing
        {
            get
            {
                return this.enableMetallicSurface;
            }

            set
            {
                this.enableMetallicSurface = value;
            }
        }

        /// <summary>
        /// Gets or sets the x-axis label for the plot.
        /// </summary>
        public string XAxisLabel
        {
            get
            {
                return this.xAxisLabel;
            }

            set
            {
                this.xAxisLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the y-axis label for the plot.
        /// </summary>
        public string YAxisLabel
        {
            get
            {
                return this.yAxisLabel;
            }

            set
            {
                this.yAxisLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the z-axis label for the plot.
        /// </summary>
        public string ZAxisLabel
        {
            get
            {
                return this.zAxisLabel;
            }

            set
            {
                this.zAxisLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to show axes on the grid for the plot.
        /// </summary>
        public bool ShowAxes
        {
            get
            {
                return this.showAxes;
            }

            set
            {
                this.showAxes = value;
            }
        }

        /// <summary>
        /// Gets or sets the viewport on which the grid is to be drawn
        /// </summary>
        public Viewport3D ViewPort
        {
            get
            {
                return this.viewPort;
            }

            set
            {
                this.viewPort = value;
                // The viewport's camera must already be set when this property is assigned,
                // because InitScaleTransform reads Camera.Transform.
                this.InitScaleTransform();
            }
        }

        /// <summary>
        /// Gets or sets the model group, contained in the viewport.
        /// </summary>
        public Model3DGroup ModelGroup
        {
            get
            {
                return this.modelGroup;
            }

            set
            {
                this.modelGroup = value;
            }
        }

        /// <summary>
        /// Gets or sets the 3-dimensional grid size.
        /// </summary>
        public double GridSize
        {
            get
            {
                return this.gridSize;
            }

            set
            {
                // The grid size is kept at 100 or more, and the grid is centred on the origin. For
                // example, setting 200 gives a range of -100 to 100. The field defaults leave the
                // range at -1 to 1 until this setter runs.
                this.gridSize = Math.Max(100, value);
                this.gridMin = -1 * this.gridSize / 2;
                this.gridMax = this.gridSize / 2;
            }
        }

        /// <summary>
        /// Gets or sets the max value of the x-axis.
        /// </summary>
        public double XAxisMax
        {
            get
            {
                return this.xAxisMax;
            }

            set
            {
                this.xAxisMax = value;
            }
        }

        /// <summary>
        /// Gets or sets the min value of the x-axis.
        /// </summary>
        public double XAxisMin
        {
            get
            {
                return this.xAxisMin;
            }

            set
            {
                this.xAxisMin = value;
            }
        }

        /// <summary>
        /// Gets or sets the max value of the y-axis.
        /// </summary>
        public double YAxisMax
        {
            get
            {
                return this.yAxisMax;
            }

            set
            {
                this.yAxisMax = value;
            }
        }

        /// <summary>
        /// Gets or sets the min value of the y-axis.
        /// </summary>
        public double YAxisMin
        {
            get
            {
                return this.yAxisMin;
            }

            set
            {
                this.yAxisMin = value;
            }
        }

        /// <summary>
        /// Gets or sets the max value of the z-axis.
        /// </summary>
        public double ZAxisMax
        {
            get
            {
                return this.zAxisMax;
            }

            set
            {
                this.zAxisMax = value;
            }
        }

        /// <summary>
        /// Gets or sets the min value of the z-axis.
        /// </summary>
        public double ZAxisMin
        {
            get
            {
                return this.zAxisMin;
            }

            set
            {
                this.zAxisMin = value;
            }
        }

        /// <summary>
        /// Gets or sets the image to texture the 3d grid with.
        /// </summary>
        public System.Drawing.Bitmap SurfaceImage
        {
            get
            {
                return this.surfaceImage;
            }

            set
            {
                this.surfaceImage = value;
            }
        }

        /// <summary>
        /// Method to be inherited and provide a plotting of a data series.
        /// </summary>
        /// <param name="_series">Data series to plot.</param>
        protected virtual void PlotData(IDataSeries _series)
        {
        }

        /// <summary>
        /// Creates a Mesh for a given set of points to represent the surface of the 3D plot as a rectangle.
        /// </summary>
        /// <param name="p0">Vertex 0.</param>
        /// <param name="p1">Vertex 1.</param>
        /// <param name="p2">Vertex 2.</param>
        /// <param name="p3">Vertex 3.</param>
        /// <param name="mesh">Mesh to create.</param>
        /// <param name="wireframeMesh">Wireframe for the surface, leave NULL to draw the surface.</param>
        public virtual void CreateRectangleSurface(Point3D p0, Point3D p1, Point3D p2, Point3D p3, MeshGeometry3D mesh, MeshGeometry3D wireframeMesh = null)
        {
            // This is the full span of the grid range. The texture V value flips Y over that span,
            // while the texture U value uses X unscaled.
            double sum = this.gridMax - this.gridMin;

            mesh.Positions.Add(p0);
            mesh.Positions.Add(p1);
            mesh.Positions.Add(p2);
            mesh.Positions.Add(p3);
            mesh.TextureCoordinates.Add(new Point(p0.X, (sum - p0.Y) / sum));
            mesh.TextureCoordinates.Add(new Point(p1.X, (sum - p1.Y) / sum));
            mesh.TextureCoordinates.Add(new Point(p2.X, (sum - p2.Y) / sum));
            mesh.TextureCoordinates.Add(new Point(p3.X, (sum - p3.Y) / sum));

            // The four new vertices take the last four slots. They form two triangles, (0,1,2) and
            // (0,2,3), so p0..p3 must go around the quad's edge in order.
            int meshidx = mesh.Positions.Count - 4;
            mesh.TriangleIndices.Add(meshidx);
            mesh.TriangleIndices.Add(meshidx + 1);
            mesh.TriangleIndices.Add(meshidx + 2);
            mesh.TriangleIndices.Add(meshidx);
            mesh.TriangleIndices.Add(meshidx + 2);
            mesh.TriangleIndices.Add(meshidx + 3);

            // When a wireframe mesh is given, it gets the same quad as the surface, but its
            // texture coordinates come from X and Z.
            if (wireframeMesh != null)
            {
                wireframeMesh.Positions.Add(p0);
                wireframeMesh.Positions.Add(p1);
                wireframeMesh.Positions.Add(p2);
                wireframeMesh.Positions.Add(p3);
                wireframeMesh.TextureCoordinates.Add(new Point(p0.X, p0.Z));
                wireframeMesh.TextureCoordinates.Add(new Point(p1.X, p1.Z));
                wireframeMesh.TextureCoordinates.Add(new Point(p2.X, p2.Z));
                wireframeMesh.TextureCoordinates.Add(new Point(p3.X, p3.Z));

                meshidx = wireframeMesh.Positions.Count - 4;
                wireframeMesh.TriangleIndices.Add(meshidx);
                wireframeMesh.TriangleIndices.Add(meshidx + 1);
                wireframeMesh.TriangleIndices.Add(meshidx + 2);
                wireframeMesh.TriangleIndices.Add(meshidx);
                wireframeMesh.TriangleIndices.Add(meshidx + 2);
                wireframeMesh.TriangleIndices.Add(meshidx + 3);
            }
        }

        /// <summary>
        /// Method to return a <see cref="System.Windows.Media.Brush"/> object for painting the plot.
        /// </summary>
        /// <returns><see cref="Brush"/> for the Plot.</returns>
        protected virtual Brush GetBrush()
        {
            return this.surfaceImage == null ? Utils3D.GetDefaultBrush() : Utils3D.GetImageBrush(this.surfaceImage);
        }

        /// <summary>
        /// Initializes the Scale transform to use for adjusting 3D perception of depth.
        /// </summary>
        protected virtual void InitScaleTransform()
        {
            // The first ScaleTransform3D found in the camera's Transform3DGroup is kept. If the
            // camera has no such group, scaleTransform stays as it was.
            Transform3DGroup tg = this.viewPort.Camera.Transform as Transform3DGroup;
            if (tg != null)
            {
                foreach (Transform3D t in tg.Children)
                {
                    if (t is ScaleTransform3D)
                    {
                        this.scaleTransform = t as ScaleTransform3D;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Plot the data for the given plot
        /// </summary>
        /// <param name="_plot">Plot to draw data for</param>
        public void PlotData(IPlot _plot)
        {
            if (_plot == null || _plot.DataSource == null)
            {
                return;
            }

            this.plot = _plot;
            IPlotDataSource ds = this.plot.DataSource;
            int seriesCnt = ds.DataSeriesCount;
            // A NaN limit means "automatic" and is filled from the data source. Once filled, these
            // limits are no longer NaN, so later calls keep the first data source's range.
            if (double.IsNaN(this.xAxisMax))
            {
                this.xAxisMax = ds.XDataMax;
            }

            if (double.IsNaN(this.xAxisMin))
            {
                this.xAxisMin = ds.XDataMin;
            }

            if (double.IsNaN(this.yAxisMax))
            {
                this.yAxisMax = ds.YDataMax;
            }

            if (double.IsNaN(this.yAxisMin))
            {
                this.yAxisMin = ds.YDataMin;
            }

            if (double.IsNaN(this.zAxisMax))
            {
                this.zAxisMax = ds.ZDataMax;
            }

            if (double.IsNaN(this.zAxisMin))
            {
                this.zAxisMin = ds.ZDataMin;
            }

            // Each series is plotted first, and the grid is added after them to the same model
            // group.
            for (int i = 0; i < seriesCnt; ++i)
            {
                this.PlotData(ds.GetDataSeries(i));
            }

            if (this.showAxes)
            {
                Utils3D.PlotGrid(this.viewPort.RenderSize, this.modelGroup, this.xAxisMax, this.yAxisMax, this.zAxisMax, this.xAxisMin, this.yAxisMin, this.zAxisMin, this.gridMax, this.gridMin, this.plot);
            }
        }

        /// <summary>
        /// Dispose method for the class <see cref="Rendererd3DBase"/>.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
