using System;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Interop;
using PointF3D = System.Windows.Media.Media3D.Point3D;

namespace Zalrotor.Components.Common.Plot
{
    #region Utils3D
    public class Utils3D
    {
        /// <summary>
        /// Returns default LinearGradientBrush
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush GetDefaultBrush()
        {
            // The gradient runs top to bottom. Offsets, not list order, place the colours, with
            // red at the top (0) and blue at the bottom (1).
            return new LinearGradientBrush() // create a brush we want to use for texture for the grids/surface of our 3D object
            {
                StartPoint = new Point(0, 0),
                EndPoint = new Point(0, 1),
                GradientStops =
            {
                new GradientStop(Colors.Blue, 1),
                new GradientStop(Colors.Green, 0.75),
                new GradientStop(Colors.Lime, 0.5),
                new GradientStop(Colors.Yellow, 0.25),
                new GradientStop(Colors.Red, 0)
            },
                ColorInterpolationMode = ColorInterpolationMode.ScRgbLinearInterpolation
            };
        }
        /// <summary>
        /// Creates image brush with bitmap
        /// </summary>
        /// <param name="_image">image to be used</param>
        public static ImageBrush GetImageBrush(System.Drawing.Bitmap _image)
        {
            // Converts the GDI bitmap through an HBITMAP into a WPF BitmapSource at its native
            // size. The BitmapSource holds its own copy, so the HBITMAP is deleted afterwards.
            IntPtr _hBitmap = _image.GetHbitmap();
            ImageBrush _brush =
                new ImageBrush()
                {
                    ImageSource = Imaging.CreateBitmapSourceFromHBitmap
                    (_hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions())
                };
            DeleteObject(_hBitmap);
            return _brush;
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr _hObject);
        /// <summary>
        /// Creates image brush from path
        /// </summary>
        /// <param name="_path">path of the image</param>
        /// <returns></returns>
        public static ImageBrush GetImageBrush(string _path)
        {
            // The Bitmap constructor throws if the path does not point to a readable image file.
            return GetImageBrush(new System.Drawing.Bitmap(_path));
        }
        /// <summary>
        /// Returns a two-color LinearGradientBrush
        /// </summary>
        /// <returns></returns>
        public static Brush GetBrush()
        {
            // The gradient runs vertically from black at the top to the given orange-brown at the
            // bottom.
            return new LinearGradientBrush() // create a brush we want to use for texture for the grids/surface of our 3D object
            {
                StartPoint = new Point(0, 0),
                EndPoint = new Point(0, 1),
                GradientStops =
            {
                new GradientStop(Colors.Black, 0),
                new GradientStop(Color.FromRgb(201,99,51), 1),
                
            },
                ColorInterpolationMode = ColorInterpolationMode.ScRgbLinearInterpolation
            };
        }
        /// <summary>
        /// Maps plot pixel point to plot data
        /// </summary>
        /// <param name="_point">plot pixel point</param>
        /// <param name="pixelMax">Maximum pixel value of plot</param>
        /// <param name="pixelMin">Minium pixel value of plot</param>
        /// <param name="dataMax">Maximum data value</param>
        /// <param name="dataMin">Minium data value</param>
        /// <returns></returns>
        public static double Point2Data(double _point, double pixelMax, double pixelMin, double dataMax, double dataMin)
        {
            // Maps linearly from the pixel range onto the data range. Example: pixels 0..200 and
            // data 10..20 turn point 50 into 50 / 200 * 10 + 10 = 12.5.
            double _pDist = pixelMax - pixelMin;
            double _dDist = dataMax - dataMin;
            double _a1 = pixelMin;
            double _b1 = dataMin;
            // An empty pixel range would divide by zero, so the span is taken as 1 and the result
            // becomes (point - pixelMin) * dataSpan + dataMin.
            if (_pDist == 0)
            {
                _pDist = 1;
            }
            return (_point - _a1) / _pDist * _dDist + _b1;
        }
        /// <summary>
        /// Maps plot data value to plot pixels
        /// </summary>
        /// <param name="_data">plot data</param>
        /// <param name="pixelMax">Maximum pixel value of plot</param>
        /// <param name="pixelMin">Minium pixel value of plot</param>
        /// <param name="dataMax">Maximum data value</param>
        /// <param name="dataMin">Minium data value</param>
        /// <returns></returns>
        public static double Data2Point(double _data, double pixelMax, double pixelMin, double dataMax, double dataMin)
        {
            // This is the inverse of Point2Data. Example: data 10..20 and pixels 0..200 turn value
            // 12.5 into 2.5 / 10 * 200 + 0 = 50.
            double _pDist = pixelMax - pixelMin;
            double _dDist = dataMax - dataMin;
            double _a1 = pixelMin;
            double _b1 = dataMin;
            // An empty data range would divide by zero, so the span is taken as 1 and the result
            // becomes (data - dataMin) * pixelSpan + pixelMin.
            if (_dDist == 0)
            {
                _dDist = 1;
            }
            return (_data - _b1) / _dDist * _pDist + _a1;
        }
        /// <summary>
        /// Creates test data for Waterfall Plot
        /// </summary>
        /// <returns></returns>
        public static double[] GetSineData(int count, float frequency = 1, float amplitude = 1, float phase = 0, float startVal = 0.0f)
        {
            // Produces 20 full sine cycles across count samples, whatever the frequency and
            // amplitude arguments are. The phase is in radians.
            double[] _returnData = new Double[count];
            Random r = new Random();
            double _val = 0;
            startVal = 0;
            for (int i = 0; i < count; i++)
            {
                // Jitter of up to 0.001 alternates in sign on even and odd samples. Because it is
                // multiplied by count below, it shifts a sample by at most 0.001 * count
                // positions, for example by ±1 sample when count is 1000.
                _val = i % 2 == 0 ? r.NextDouble() * 0.001 : -1 * r.NextDouble() * 0.001;
                _returnData[i] = Math.Sin((2 * Math.PI) * (i + startVal + _val * count) / count * 20 + phase);
            }
            return _returnData;
        }

        /// <summary>
        /// Creates a textured mesh
        /// </summary>
        /// <param name="_model">The 3D model group to add the grid to</param>
        /// <param name="points">Points that the 3D grid mesh between</param>
        /// <param name="_brush">Brush to use as texture</param>
        /// <param name="gridHeight">height of grid</param>
        /// <param name="gridWidth">Width of grid</param>
        /// <param name="gridLinesCount">Count of grid lines</param>
        /// <param name="_thickness">thickness of grid lines</param>
        public static void AddGridMesh(Model3DGroup _model, Point3DCollection points, Brush _brush, double gridHeight, double gridWidth, 
            int gridLinesCount = 5, double _thickness = 4)
        {
            // The points must be four corners in order around the quad. Texture coordinates map
            // them to the texture corners (0,0), (0,1), (1,1) and (1,0).
            GeometryModel3D gridmodel = new GeometryModel3D(); // create model
            var gridBrush = GetGridImageBrush(new Size(gridWidth, gridHeight), 
                gridLinesCount, gridLinesCount, _brush, _thickness);//get brush

            var lineMaterial = new DiffuseMaterial();// apply material
            lineMaterial.Brush = gridBrush;
            MeshGeometry3D linemesh = new MeshGeometry3D(); // create model geometry with above defined mesh
            linemesh.Positions = points;
            // Two triangles (0,1,2) and (0,2,3) cover the quad. BackMaterial is also set so the
            // grid plane shows from both sides of the camera.
            linemesh.TriangleIndices = new Int32CollectionConverter().ConvertFromString("0,1,2 0,2,3") as Int32Collection;
            linemesh.TextureCoordinates = new PointCollectionConverter().ConvertFromString("0,0 0,1 1,1 1,0") as PointCollection; // apply texture coordinates
            gridmodel.Material = lineMaterial;
            gridmodel.BackMaterial = lineMaterial;
            gridmodel.Geometry = linemesh;
            _model.Children.Add(gridmodel);
        }
        /// <summary>
        /// Plots a 3D grid
        /// </summary>
        /// <param name="gridSize">Grid size</param>
        /// <param name="_model">The 3D model group to add the grid to</param>
        /// <param name="xAxisMax">Real Maximum X-axis value</param>
        /// <param name="yAxisMax">Real Maximum Y-axis value</param>
        /// <param name="zAxisMax">Real Maximum Z-axis value</param>
        /// <param name="xAxisMin">Real Minimum X-axis value</param>
        /// <param name="yAxisMin">Real Minimum Y-axis value</param>
        /// <param name="zAxisMin">Real Minimum Z-axis value</param>
        public static void PlotGrid(Size gridSize, Model3DGroup _model, double xAxisMax, double yAxisMax, double zAxisMax,
            double xAxisMin, double yAxisMin, double zAxisMin, IPlot _plot = null)
        {
            // Distance in model units between a plane's edge and its axis title.
            double _gap = 50;
            Point3DCollection mesh = new Point3DCollection(); // define mesh for our model

            // The YZ plane lies at xAxisMin. The corners go around the quad in the order
            // AddGridMesh's texture coordinates expect.
            mesh.Add(new Point3D(xAxisMin, yAxisMax, zAxisMax));
            mesh.Add(new Point3D(xAxisMin, yAxisMax, zAxisMin));
            mesh.Add(new Point3D(xAxisMin, yAxisMin, zAxisMin));
            mesh.Add(new Point3D(xAxisMin, yAxisMin, zAxisMax));
            AddGridMesh(_model, mesh, System.Windows.Media.Brushes.Yellow, 
                yAxisMax - yAxisMin, zAxisMax - zAxisMin);
            AddText(_model, System.Windows.Media.Brushes.LightSkyBlue, "Y-Axis",
                       new Vector3D(0, 1, 0), new Vector3D(-1, 0, 0), 
                       new Point3D(xAxisMin - _gap, yAxisMin + (yAxisMax - yAxisMin) / 2, zAxisMax), 8);
            AddTickMarks(_model, Brushes.White, new Vector3D(1, 0, 0), new Vector3D(0, 1, 0), AxisType.Y_AXIS,
                   xAxisMax, yAxisMax, zAxisMax, xAxisMin, yAxisMin, zAxisMin,_plot);
            //End Of YZ Plane
            mesh = new Point3DCollection(); // define mesh for our model

            // The XZ floor plane lies at yAxisMin.
            mesh.Add(new Point3D(xAxisMin, yAxisMin, zAxisMax));
            mesh.Add(new Point3D(xAxisMin, yAxisMin, zAxisMin));
            mesh.Add(new Point3D(xAxisMax, yAxisMin, zAxisMin));
            mesh.Add(new Point3D(xAxisMax, yAxisMin, zAxisMax));
            AddGridMesh(_model, mesh, System.Windows.Media.Brushes.Indigo, 
                yAxisMax - yAxisMin, zAxisMax - zAxisMin);
            AddText(_model, System.Windows.Media.Brushes.LightSkyBlue, "X-Axis",
            new Vector3D(1, 0, 0), new Vector3D(0, 0, -1),
            new Point3D(xAxisMin + (xAxisMax - xAxisMin) / 2, yAxisMin, zAxisMax + _gap), 8);
            AddTickMarks(_model, Brushes.White, new Vector3D(1, 0, 0), new Vector3D(0, 0, -1), AxisType.X_AXIS,
                    xAxisMax, yAxisMax, zAxisMax, xAxisMin, yAxisMin, zAxisMin, _plot);
            //End of XZ Plane
            mesh = new Point3DCollection(); // define mesh for our model
            // The back plane lies at zAxisMin.
            mesh.Add(new Point3D(xAxisMin, yAxisMax, zAxisMin));
            mesh.Add(new Point3D(xAxisMax, yAxisMax, zAxisMin));
            mesh.Add(new Point3D(xAxisMax, yAxisMin, zAxisMin));
            mesh.Add(new Point3D(xAxisMin, yAxisMin, zAxisMin));
            AddGridMesh(_model, mesh, System.Windows.Media.Brushes.PapayaWhip, 
                yAxisMax - yAxisMin,xAxisMax - xAxisMin);
            AddText(_model, System.Windows.Media.Brushes.LightSkyBlue, "Z-Axis",
                        new Vector3D(0, 0, -1), new Vector3D(-1, 0, 0),
                        new Point3D(xAxisMax + _gap, yAxisMin, zAxisMin + (zAxisMax - zAxisMin) / 2), 8);
            AddTickMarks(_model, Brushes.White, new Vector3D(1, 0, 0), new Vector3D(0, 0, -1),
                AxisType.Z_AXIS, xAxisMax, yAxisMax, zAxisMax, xAxisMin, yAxisMin, zAxisMin, _plot);
            //End of ZY Plane
        }
        /// <summary>
        /// Plots a 3D grid
        /// </summary>
        /// <param name="gridSize">Grid size</param>
        /// <param name="_model">The 3D model group to add the grid to</param>
        /// <param name="xAxisMax">Real Maximum X-axis value</param>
        /// <param name="yAxisMax">Real Maximum Y-axis value</param>
        /// <param name="zAxisMax">Real Maximum Z-axis value</param>
        /// <param name="xAxisMin">Real Minimum X-axis value</param>
        /// <param name="yAxisMin">Real Minimum Y-axis value</param>
        /// <param name="zAxisMin">Real Minimum Z-axis value</param>
        public static void PlotGrid(Size gridSize, Model3DGroup _model, double xAxisMax, double yAxisMax, double zAxisMax,
            double xAxisMin, double yAxisMin, double zAxisMin, double _gridMax, double _gridMin,IPlot _plot = null)
        {
            double _gap = 50;
            // An axis title falls back to a default name when there is no plot, no renderer or an
            // empty label.
            string xAxisLabel = _plot == null || _plot.Renderer3D == null ||
                _plot.Renderer3D.XAxisLabel.Length == 0
                ? "X-Axis" : _plot.Renderer3D.XAxisLabel;
            string yAxisLabel = _plot == null || _plot.Renderer3D == null || 
                _plot.Renderer3D.YAxisLabel.Length == 0
                ? "Y-Axis" : _plot.Renderer3D.YAxisLabel;
            string zAxisLabel = _plot == null || _plot.Renderer3D == null 
                || _plot.Renderer3D.ZAxisLabel.Length == 0
                ? "Z-Axis" : _plot.Renderer3D.ZAxisLabel;
            Point3DCollection mesh = new Point3DCollection(); // define mesh for our model

            // All three planes span the same cube from _gridMin to _gridMax. Real axis limits are
            // used only to label the ticks.
            mesh.Add(new Point3D(_gridMin, _gridMax, _gridMax));
            mesh.Add(new Point3D(_gridMin, _gridMax, _gridMin));
            mesh.Add(new Point3D(_gridMin, _gridMin, _gridMin));
            mesh.Add(new Point3D(_gridMin, _gridMin, _gridMax));
            AddGridMesh(_model, mesh, System.Windows.Media.Brushes.Yellow, 
                _gridMax-_gridMin , _gridMax - _gridMin);
            // The Y-axis title stands _gap units outside the YZ plane, centred vertically. The
            // same gap offsets the other titles.
            AddText(_model, System.Windows.Media.Brushes.LightSkyBlue, yAxisLabel,
                       new Vector3D(0, 1, 0), new Vector3D(-1, 0, 0),
                       new Point3D(_gridMin - _gap, _gridMin + (_gridMax - _gridMin) / 2 
                       , _gridMax), 8);
            AddTickMarks(_model, Brushes.White, new Vector3D(1, 0, 0), new Vector3D(0, 1, 0), AxisType.Y_AXIS,
                   xAxisMax, yAxisMax, zAxisMax, xAxisMin, yAxisMin, zAxisMin,
                   _gridMax, _gridMin, _plot);
            //End Of YZ Plane
            mesh = new Point3DCollection(); // define mesh for our model

            mesh.Add(new Point3D(_gridMin, _gridMin, _gridMax));
            mesh.Add(new Point3D(_gridMin, _gridMin, _gridMin));
            mesh.Add(new Point3D(_gridMax, _gridMin, _gridMin));
            mesh.Add(new Point3D(_gridMax, _gridMin, _gridMax));
            AddGridMesh(_model, mesh, System.Windows.Media.Brushes.Indigo,
                 _gridMax - _gridMin, _gridMax - _gridMin);
            AddText(_model, System.Windows.Media.Brushes.LightSkyBlue, xAxisLabel,
            new Vector3D(1, 0, 0), new Vector3D(0, 0, -1),
            new Point3D(_gridMin + (_gridMax - _gridMin) / 2, _gridMin, _gridMax + _gap), 8);
            AddTickMarks(_model, Brushes.White, new Vector3D(1, 0, 0), new Vector3D(0, 0, -1), AxisType.X_AXIS,
                    xAxisMax, yAxisMax, zAxisMax, xAxisMin, yAxisMin, zAxisMin, 
                    _gridMax,_gridMin,_plot);
            //End of XZ Plane
            mesh = new Point3DCollection(); // define mesh for our model
            mesh.Add(new Point3D(_gridMin, _gridMax, _gridMin));
            mesh.Add(new Point3D(_gridMax, _gridMax, _gridMin));
            mesh.Add(new Point3D(_gridMax, _gridMin, _gridMin));
            mesh.Add(new Point3D(_gridMin, _gridMin, _gridMin));
            AddGridMesh(_model, mesh, System.Windows.Media.Brushes.PapayaWhip, 
                _gridMax - _gridMin, _gridMax - _gridMin);
            AddText(_model, System.Windows.Media.Brushes.LightSkyBlue, zAxisLabel,
                        new Vector3D(0, 0, -1), new Vector3D(-1, 0, 0),
                        new Point3D(_gridMax + _gap, _gridMin, _gridMin + (_gridMax - _gridMin) / 2), 8);
            AddTickMarks(_model, Brushes.White, new Vector3D(1, 0, 0), new Vector3D(0, 0, -1),
                AxisType.Z_AXIS, xAxisMax, yAxisMax, zAxisMax, xAxisMin, yAxisMin, zAxisMin,
                 _gridMax, _gridMin, _plot);
            //End of ZY Plane
        }
        /// <summary>
        /// Adds text to 3D space
        /// </summary>
        /// <param name="_model">The 3D model group to add the text to</param>
        /// <param name="text">The text string</param>
        /// <param name="_hDirection">horizonatal direction of the text</param>
        /// <param name="_vDirection">vertical direction of the text</param>
        /// <param name="_brush">Textbox foreground brush</param>
        /// <param name="_center">center of the textbox</param>
        /// <param name="textSize">text size</param>
        public static void AddText(Model3DGroup _model, Brush _brush, string text, Vector3D _hDirection, Vector3D _vDirection,
            Point3D _center, double textSize = 8)
        {
            // The TextBlock is used only as the visual for the brush. The quad's size comes from
            // the FormattedText measured below, so both must use the same font family.
            System.Windows.Controls.TextBlock _tb = new System.Windows.Controls.TextBlock(new Run(text));
            _tb.Foreground = _brush;
            _tb.FontFamily = new FontFamily("Verdana");
            GeometryModel3D _model3D = new GeometryModel3D(); // create model
            DiffuseMaterial _material = new DiffuseMaterial();// apply material
            _material.Brush = new VisualBrush(_tb);
            // Measured width and height in device-independent units become the quad's size in
            // model units. The textSize argument therefore scales the label directly in 3D space.
            FormattedText _formattedText = new FormattedText
                (text, CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight,
                new Typeface("Verdana"), textSize, System.Windows.Media.Brushes.White);
            double _width = _formattedText.Width;
            double _height = _formattedText.Height;
            // our rectangle vertices
            Point3D _v1 = _center - ((_width / 2) * _hDirection) - ((_height /2) * _vDirection);
            Point3D v2 = _v1 + _vDirection*_height;
            Point3D v3 = _v1 + _hDirection * _width;
            Point3D v4 = _v1 + _vDirection * _height + _hDirection * _width;

            Point3DCollection mesh = new Point3DCollection();
            mesh.Add(_v1);
            mesh.Add(v2);
            mesh.Add(v3);
            mesh.Add(v4);
            MeshGeometry3D _geometry = new MeshGeometry3D(); // create model geometry with above defined mesh
            _geometry.Positions = mesh;
            // Texture Y runs downwards, so v1, the bottom-left corner, takes (0,1) and v2, the
            // top-left corner, takes (0,0). Swapping these flips the text upside down.
            _geometry.TextureCoordinates.Add(new Point(0, 1));
            _geometry.TextureCoordinates.Add(new Point(0, 0));
            _geometry.TextureCoordinates.Add(new Point(1, 1));
            _geometry.TextureCoordinates.Add(new Point(1, 0)); // apply texture coordinates
            // Two triangles (v1,v4,v2) and (v1,v3,v4) cover the quad. BackMaterial below keeps the
            // text visible when it is seen from behind.
            _geometry.TriangleIndices.Add(0); // `v1` lies at index 0
            _geometry.TriangleIndices.Add(3); // `v4` lies at index 3
            _geometry.TriangleIndices.Add(1); // `v2` lies at index 1
            _geometry.TriangleIndices.Add(0); // `v1` lies at index 0
            _geometry.TriangleIndices.Add(2); // `v3` lies at index 2
            _geometry.TriangleIndices.Add(3); // `v4` lies at index 3
            _model3D.Material = _material;
            _model3D.BackMaterial = _material;
            _model3D.Geometry = _geometry;
            _model.Children.Add(_model3D);
        }
        /// <summary>
        /// Adds Tick marks to a 3D grid
        /// </summary>
        /// <param name="_model">The 3D model group to add the Tick marks to</param>
        /// <param name="_brush">Tick mark brush</param>
        /// <param name="_hDirection">horizontal direction</param>
        /// <param name="_vDirection">vertical direction</param>
        /// <param name="xAxisMax">Real Maximum X-axis value</param>
        /// <param name="yAxisMax">Real Maximum Y-axis value</param>
        /// <param name="zAxisMax">Real Maximum Z-axis value</param>
        /// <param name="xAxisMin">Real Minimum X-axis value</param>
        /// <param name="yAxisMin">Real Minimum Y-axis value</param>
        /// <param name="zAxisMin">Real Minimum Z-axis value</param>
        /// <param name="_plot">Plot</param>
        /// <param name="_gridLinesCount">Grid lines count</param>
        /// <param name="_gap">tick mark gap</param>
        public static void AddTickMarks(Model3DGroup _model, Brush _brush, Vector3D _hDirection, Vector3D _vDirection, 
            AxisType axisType, double xAxisMax, double yAxisMax, double zAxisMax,
            double xAxisMin, double yAxisMin, double zAxisMin, IPlot _plot = null, int _gridLinesCount = 5,
            double _gap = 20,int decimalPlaces=3)
        {
            string _tickText = "";
            Point3D _tickPoint = new Point3D(0, 0, 0);
            double _value = 0;
            string valueString = "0.##E+00";
            // The loop draws _gridLinesCount + 1 labels, one on each grid line and both edges
            // included. Example: a count of 5 gives labels at 0, 1/5, ..., 5/5 of the range.
            for(int i = 0; i <= _gridLinesCount; i++)
            {
                switch (axisType)
                {
                    case AxisType.X_AXIS:
                        _tickPoint = new Point3D(xAxisMin + (i * (xAxisMax - xAxisMin) / _gridLinesCount)
                            , yAxisMin, zAxisMax + _gap);
                        // Without a plot the label shows the offset from the axis minimum, not the
                        // absolute value. Example: min 100, max 200, count 5, i = 2 gives "40".
                        if (_plot == null)
                        {
                            _tickText = ((i * (xAxisMax - xAxisMin) / _gridLinesCount)).ToString();
                        }
                        else
                        {
                            // The tick position, in model coordinates, is mapped onto the data
                            // source's range so that the label shows the data value.
                            _value = Point2Data(xAxisMin + (i * (xAxisMax - xAxisMin) / _gridLinesCount), xAxisMax, xAxisMin,
                            _plot.DataSource.XDataMax, _plot.DataSource.XDataMin);
                            // "0.##E+00" with the invariant culture always uses '.' and at least
                            // two exponent digits. Example: 12.5 becomes "1.25E+01".
                            _tickText = _value.ToString(valueString, CultureInfo.InvariantCulture);
                        }
                        break;
                    case AxisType.Y_AXIS:
                        _tickPoint = new Point3D(xAxisMin - _gap, yAxisMin + (i * (yAxisMax - yAxisMin) / _gridLinesCount)
                            , zAxisMax);
                        if (_plot == null)
                        {
                            _tickText = ((i * (yAxisMax - yAxisMin) / _gridLinesCount)).ToString();
                        }
                        else
                        {
                            _value = Point2Data(yAxisMin + (i * (yAxisMax - yAxisMin) / _gridLinesCount), yAxisMax, yAxisMin,
                            _plot.DataSource.YDataMax, _plot.DataSource.YDataMin);
                            _tickText = _value.ToString(valueString, CultureInfo.InvariantCulture);
                        }
                        break;
                    case AxisType.Z_AXIS:
                        _tickPoint = new Point3D(xAxisMax + _gap, yAxisMin, zAxisMin + (i * (zAxisMax - zAxisMin) / _gridLinesCount));
                        if (_plot == null)
                        {
                            _tickText = ((i * (zAxisMax - zAxisMin) / _gridLinesCount)).ToString();
                        }
                        else
                        {
                            _value = Point2Data(zAxisMin + (i * (zAxisMax - zAxisMin) / _gridLinesCount), zAxisMax, zAxisMin,
                            _plot.DataSource.ZDataMax, _plot.DataSource.ZDataMin);
                            _tickText = _value.ToString(valueString, CultureInfo.InvariantCulture);
                        }
                        break;
                }
                AddText(_model, _brush, _tickText, _hDirection, _vDirection, _tickPoint, 6);
            }
        }
        /// <summary>
        /// Adds Tick marks to a 3D grid
        /// </summary>
        /// <param name="_model">The 3D model group to add the Tick marks to</param>
        /// <param name="_brush">Tick mark brush</param>
        /// <param name="_hDirection">horizontal direction</param>
        /// <param name="_vDirection">vertical direction</param>
        /// <param name="xAxisMax">Real Maximum X-axis value</param>
        /// <param name="yAxisMax">Real Maximum Y-axis value</param>
        /// <param name="zAxisMax">Real Maximum Z-axis value</param>
        /// <param name="xAxisMin">Real Minimum X-axis value</param>
        /// <param name="yAxisMin">Real Minimum Y-axis value</param>
        /// <param name="zAxisMin">Real Minimum Z-axis value</param>
        /// <param name="_gridMax">Grid Maximum</param>
        /// <param name="_gridMin">Grid Minimum</param>
        /// <param name="_plot">Plot</param>
        /// <param name="_gridLinesCount">Grid lines count</param>
        /// <param name="_gap">tick mark gap</param>
        public static void AddTickMarks(Model3DGroup _model, Brush _brush, Vector3D _hDirection, Vector3D _vDirection,
            AxisType axisType, double xAxisMax, double yAxisMax, double zAxisMax,
            double xAxisMin, double yAxisMin, double zAxisMin, double _gridMax, double _gridMin,
            IPlot _plot = null, int _gridLinesCount = 5, double _gap = 20, int decimalPlaces = 3)
        {
            string _tickText = "";
            Point3D _tickPoint = new Point3D(0, 0, 0);
            double _value = 0;
            string valueString = "0.##E+00";
            // This works like the other overload, except that positions are spread over the cube
            // from _gridMin to _gridMax and labels are mapped onto the real axis limits passed in.
            for (int i = 0; i <= _gridLinesCount; i++)
            {
                switch (axisType)
                {
                    case AxisType.X_AXIS:
                        _tickPoint = new Point3D(_gridMin + (i * (_gridMax - _gridMin) / _gridLinesCount)
                            , _gridMin, _gridMax + _gap);
                        if (_plot == null)
                        {
                            _tickText = ((i * (_gridMax - _gridMin) / _gridLinesCount)).ToString();
                        }
                        else
                        {
                            // Grid coordinates are converted to the real X range. Example: grid
                            // 0..100 with X 10..20 puts the label "1.5E+01" at grid 50.
                            _value = Point2Data(_gridMin + (i * (_gridMax - _gridMin) / _gridLinesCount), _gridMax, _gridMin,
                                xAxisMax, xAxisMin);
                            _tickText = _value.ToString(valueString, CultureInfo.InvariantCulture);
                        }
                        break;
                    case AxisType.Y_AXIS:
                        _tickPoint = new Point3D(_gridMin - _gap, _gridMin + (i * (_gridMax - _gridMin) / _gridLinesCount)
                            , _gridMax);
                        if (_plot == null)
                        {
                            _tickText = ((i * (_gridMax - _gridMin) / _gridLinesCount)).ToString();
                        }
                        else
                        {
                            _value = Point2Data(_gridMin + (i * (_gridMax - _gridMin) / _gridLinesCount), _gridMax, _gridMin,
                                yAxisMax, yAxisMin);
                            _tickText = _value.ToString(valueString, CultureInfo.InvariantCulture);
                        }
                        break;
                    case AxisType.Z_AXIS:
                        _tickPoint = new Point3D(_gridMax + _gap, _gridMin, _gridMin + (i * (_gridMax - _gridMin) / _gridLinesCount));
                        if (_plot == null)
                        {
                            _tickText = ((i * (_gridMax - _gridMin) / _gridLinesCount)).ToString();
                        }
                        else
                        {
                            _value = Point2Data(_gridMin + (i * (_gridMax - _gridMin) / _gridLinesCount), _gridMax, _gridMin,
                                zAxisMax, zAxisMin);
                            _tickText = _value.ToString(valueString, CultureInfo.InvariantCulture);
                        }
                        break;
                }
                AddText(_model, _brush, _tickText, _hDirection, _vDirection, _tickPoint, 6);
            }
        }

        /// <summary>
        /// Creates a textured grid
        /// </summary>
        /// <param name="gridSize">Grid Size</param>
        /// <param name="_gridLinesCountHeight">Height of Grid Lines count</param>
        /// <param name="_gridLinesCountWidth">Width of Grid Lines count</param>
        /// <param name="_brush">The brush to use as texture</param>
        /// <param name="_lineThickness">thickness of grid lines</param>
        /// <returns></returns>
        public static ImageBrush GetGridImageBrush(Size gridSize, int _gridLinesCountHeight, int _gridLinesCountWidth, 
            Brush _brush, double _lineThickness)
        {
            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                Pen _pen = new Pen(); // create a pen that will draw lines
                _pen.Brush = _brush;
                _pen.Thickness = _lineThickness;
                _pen.Freeze(); // freeze for better performance

                // The texture is fixed at 1024x1024 pixels. Example: 5 lines per side gives
                // squares of 204.8 pixels.
                double gridSizeHeight = 1024d / _gridLinesCountHeight; // size of a square [vertical]
                double gridSizeWidth = 1024d / _gridLinesCountWidth; // size of a square [horizontal]

                double y = 0; // start by drawing lines on X axis
                double x = 0;
                // The loop draws count + 1 horizontal lines, so both edges get a line. Each line
                // is built from count + 1 segments, and the segment past 1024 falls outside the
                // bitmap.
                for (int i = 0; i <= _gridLinesCountHeight; i++)
                {
                    for (int j = 0; j <= _gridLinesCountWidth; j++)
                    {
                        drawingContext.DrawLine(_pen, new Point(x, y), new Point(gridSizeWidth + x, y));
                        x += gridSizeWidth;
                    }
                    y += gridSizeHeight; // change the height to draw on next line
                    x = 0;
                }
                x = 0;
                y = 0;
                // Vertical lines are drawn in the same way, column by column.
                for (int j = 0; j <= _gridLinesCountWidth; j++)
                {
                    for (int i = 0; i <= _gridLinesCountHeight; i++)
                    {
                        drawingContext.DrawLine(_pen, new Point(x, y), new Point(x, gridSizeHeight + y));
                        y += gridSizeHeight;
                    }
                    x += gridSizeWidth; // change the width to draw on next line
                    y = 0;
                }
            }
            // The bitmap size must match the 1024 used for the square sizes above, or the lines
            // will not reach the edges. 96 DPI keeps one pixel per device-independent unit.
            RenderTargetBitmap bmp = new RenderTargetBitmap(1024, 1024, 96, 96, PixelFormats.Pbgra32);
            bmp.Render(drawingVisual); // now its a bitmap texture that we will use for our 2D grid
            ImageBrush _imageBrush = new ImageBrush(bmp);
            return _imageBrush;
        }
    }
    #endregion /*3D*/
    #region DataCursorEventArgs
    /// <summary>
    /// Carries the data cursor that raised the event. It is read-only after construction.
    /// </summary>
    public class DataCursorEventArgs : EventArgs
    {
        private IDataCursor dataCursor;
        /// <summary>
        /// DataCursor
        /// </summary>
        public IDataCursor DataCursor
        {
            get
            {
                return dataCursor;
            }
        }
        /// <summary>
        /// DataCursor events arguments
        /// </summary>
        /// <param name="_dataCursor">DataCursor</param>
        public DataCursorEventArgs(IDataCursor _dataCursor)
        {
            dataCursor = _dataCursor;
        }
    }
    #endregion /*DataCursorEventArgs*/
    #region Defaults
    /// <summary>
    /// Every getter builds a new object on each call, so callers own the returned Pens, Brushes,
    /// Fonts and StringFormats and should dispose them. Changing one instance never affects another
    /// caller.
    /// </summary>
    public class Defaults
    {
        public static System.Drawing.Color DefaultAxisColor { get { return System.Drawing.Color.White; } }
        public static double DefaultPlotTitleSize { get { return 50; } }
        public static double DefaultXAxisSize { get { return 50; } }
        public static double DefaultYAxisSize { get { return 85; } }
        public static System.Drawing.Pen DefaultAxisPen { get { return new System.Drawing.Pen(Defaults.DefaultAxisColor); } }
        public static System.Drawing.Pen DefaultMinorTickPen { get { return new System.Drawing.Pen(Defaults.DefaultAxisColor); } }
        public static System.Drawing.Pen DefaultMajorTickPen { get { return new System.Drawing.Pen(Defaults.DefaultAxisColor); } }
        public static System.Drawing.Color DefaultAxisBackColor { get { return System.Drawing.Color.FromArgb(84, 104, 167); } }
        public static System.Drawing.Color DefaultPlotBackColor { get { return System.Drawing.Color.Black; } }
        public static System.Drawing.Pen DefaultPathPen { get { return new System.Drawing.Pen(System.Drawing.Color.Yellow); } }
        public static System.Drawing.Pen DefaultPlotBorderPen
        { get { return new System.Drawing.Pen(System.Drawing.Color.FromArgb(247, 151, 28), 2); } }
        public static System.Drawing.Pen DefaultGridPen {
            get {
                System.Drawing.Pen _pen = new System.Drawing.Pen(System.Drawing.Color.DimGray);
                // The dash pattern is 1 unit on and 3 off, in multiples of the pen width, which
                // gives a dotted grid line.
                _pen.DashPattern = new float[] { 1, 3 };
                _pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                return _pen;
            }
        }
        public static System.Drawing.Brush DefaultAxisBackgroundBrush { get { return new System.Drawing.SolidBrush(Defaults.DefaultAxisBackColor); } }
        public static System.Drawing.Brush DefaultPlotBackgroundBrush { get { return new System.Drawing.SolidBrush(Defaults.DefaultPlotBackColor); } }
        public static System.Drawing.Font DefaultFont { get { return new System.Drawing.Font("Tahoma", 8); } }
        public static System.Drawing.Font DefaultTickFont { get { return new System.Drawing.Font("Tahoma", 6); } }

        public static System.Drawing.StringFormat DefaultHorizonatalStringFormat
        {
            get
            {
                System.Drawing.StringFormat _strFormat = new System.Drawing.StringFormat();
                _strFormat.FormatFlags = System.Drawing.StringFormatFlags.FitBlackBox | System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip;
                _strFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                _strFormat.Alignment = System.Drawing.StringAlignment.Center;
                return _strFormat;
            }
        }
        /// <summary>
        /// Far alignment right-aligns the text against its anchor, for example for labels to the
        /// left of a vertical axis.
        /// </summary>
        public static System.Drawing.StringFormat DefaultVerticalStringFormat
        {
            get
            {
                System.Drawing.StringFormat _strFormat = new System.Drawing.StringFormat();
                _strFormat.FormatFlags = System.Drawing.StringFormatFlags.FitBlackBox | System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip;
                _strFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                _strFormat.Alignment = System.Drawing.StringAlignment.Far;
                return _strFormat;
            }
        }
        public static int DefaultPlotCtrlMargin { get { return 20; } }
        public static int DefaultMinorTickLength { get { return 3; } }
        public static int DefaultMajorTickLength { get { return 5; } }
        public static int DefaultMinorTickThickness { get { return 1; } }
        public static int DefaultMajorTickThickness { get { return 1; } }
        public static int DefaultMajorTickFrequency { get { return 10; } }
        public static int DefaultAxisTickGap { get { return 10; } }
        public static int MinDragDelta { get { return 5; } }
        /// <summary>
        /// NaN compares false to every number, so a min or max check against these defaults never
        /// passes until a real value is set.
        /// </summary>
        public static double DefaultDataMin { get { return double.NaN; } }
        public static double DefaultDataMax { get { return double.NaN; } }
        public static System.Drawing.Color[] DefaultPenColors { get { return new System.Drawing.Color[] { System.Drawing.Color.Yellow, System.Drawing.Color.Orange, System.Drawing.Color.Blue,
            System.Drawing.Color.White,System.Drawing.Color.Green,System.Drawing.Color.Red}; } }

        /// <summary>
        /// "E2" gives two decimals and a three-digit exponent. Example: 12.5 becomes "1.25E+001".
        /// </summary>
        public static string DefaultDataValueTextFormat { get { return "E2"; } }
        public static IFormatProvider DefaultDataValueTextFormatProvider { get { return System.Globalization.CultureInfo.InvariantCulture; } }
    }
    #endregion
}
