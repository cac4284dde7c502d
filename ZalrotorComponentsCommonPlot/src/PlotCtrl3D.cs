#region Using directives
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using System.Windows;

#endregion //Using directives

namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// Interaction logic for PlotCtrl3D.xaml
	/// </summary>
	public partial class PlotCtrl3D : UserControl
    {
        public ScaleTransform3D ScaleTransform
        {
            get { return scaleTransform; }
        }

		public IPlot Plot
		{
			get { return plot; }
		}

		public bool ShowAxes
		{
			get { return showAxes; }
			set 
			{
                showAxes = value;
            }
		}

		public Viewport3D ViewPort3D
		{
			get { return viewPort; }
		}

		public Model3DGroup Model3DGroup
		{
			get { return groupModel; }
		}

        #region Variables

        #region	General
        protected Point3D center = new Point3D(0, 0, 0);
        protected Point3D lookat = new Point3D(0, 0, 0);
        protected TranslateTransform3D translateTransform = new TranslateTransform3D();
        protected RotateTransform3D rotateTransform = new RotateTransform3D();
        protected RotateTransform3D rotateTransformX = new RotateTransform3D();
        protected RotateTransform3D rotateTransformY = new RotateTransform3D();
        protected RotateTransform3D rotateTransformZ = new RotateTransform3D();
        protected ScaleTransform3D scaleTransform = new ScaleTransform3D();
        protected Transform3DGroup transformGroup = new Transform3DGroup();
        protected bool showAxes = true;
        protected IPlot plot;
        protected IPlotRenderer3D renderer;
        protected double plotSize = 200.0f;
        private const double rotationAngleInDegrees = 5.0;
        private const double rotationAngleInRadians = Math.PI / 180 * rotationAngleInDegrees;
        #endregion

        #region Mouse Events
        protected Point prevDragPos;
        protected Point curDragPos;
        protected bool isDragInProgress;
        #endregion

        #endregion//Variables

        #region Public Methods
        /// <summary>
        /// Initiates a new Plot for this Control
        /// </summary>
        /// <param name="_plot">Plot Object to load</param>
        public PlotCtrl3D(IPlot _plot)
        {
            InitializeComponent();

            this.Focusable = true;
        }

		/// <summary>
		/// Initiates a new Plot for this Control
		/// </summary>
		/// <param name="_plot">Plot Object to load</param>
		public virtual void InitPlot(IPlot _plot, IPlotRenderer3D _renderer3D)
		{
			plot = _plot;
			renderer = _renderer3D;

			// The renderer draws into this control's viewport and model group, so InitPlot must
			// run before the viewport loads and PlotData calls the renderer.
			renderer.ViewPort = viewPort;
			renderer.ModelGroup = groupModel;
			renderer.GridSize = plotSize;
			return;
		}

		#endregion //Public Methods

		#region Protected methods

		#region 3D Plotting methods
		protected virtual void PlotData()
		{
			// Rotation center is reset to the origin before every replot.
			center = new Point3D(0, 0, 0);
			if (plot.DataSource.SelectedDataSeries == null)
				plot.DataSource.GetDataSeries(0);

			UpdateCamera(new Point3D(viewPort.ActualWidth, viewPort.ActualHeight, Math.Sqrt(Math.Pow(viewPort.ActualWidth, 2) + Math.Pow(viewPort.ActualWidth, 2))));

			renderer.PlotData(plot);
		}
		#endregion

		#region 3D Plotting methods
		protected virtual void UpdateCamera(Point3D _position)
		{
            UpdateCamera(_position, center, viewPort.ActualWidth/4, viewPort.ActualHeight / 4, 0, 1.0, 1.0, 1.0, 0, 0, 0);
        }

		/// <summary>
		/// Updates the 3D Camera based on plot size and currently selected datasource
		/// </summary>
        protected virtual void UpdateCamera(Point3D _position, Point3D _center, double _offsetX, double _offsetY, double _offsetZ, double _scaleX, double _scaleY, double _scaleZ, double _angleX, double _angleY, double _angleZ)
        {
            PerspectiveCamera camera3D = new PerspectiveCamera();
            camera3D.Position = _position;
            // Points the camera from its position toward lookat, which is the origin.
            camera3D.LookDirection = new Vector3D(lookat.X - camera3D.Position.X, lookat.Y - camera3D.Position.Y, lookat.Z - camera3D.Position.Z);
            camera3D.UpDirection = new Vector3D(0, 1, 0);
            viewPort.Camera = camera3D;

            // The new camera has no transform of its own, so the group is attached again here or
            // earlier rotations, scale and offset would be lost.
            InitCameraTransform();
        }

		/// <summary>
		/// Prepares the 3D Plot Camera Transformation Group
		/// </summary>
		protected virtual void InitCameraTransform()
		{
			// Transform3DGroup applies children in order: translate first, then X, Y and Z
			// rotations, then scale. Reordering changes the resulting view.
			transformGroup = new Transform3DGroup();
			// The group holds the same transform instances as the fields, so later Rotate, Scale
			// and Offset calls update the camera without rebuilding the group.
			transformGroup.Children.Add(translateTransform);
			transformGroup.Children.Add(rotateTransformX);
			transformGroup.Children.Add(rotateTransformY);
			transformGroup.Children.Add(rotateTransformZ);
            transformGroup.Children.Add(scaleTransform);
            // Requires a camera on the viewport; it is called only after UpdateCamera has assigned
            // a new one.
            viewPort.Camera.Transform = transformGroup;
		}
		#endregion

		#region 3D Transformation methods

		public void Rotate(double _angleX, double _angleY, double _angleZ)
		{
			Rotate(center, _angleX, _angleY, _angleZ);
		}

		public void Scale(double _scaleX, double _scaleY, double _scaleZ)
		{
			scaleTransform.ScaleX = _scaleX;
			scaleTransform.ScaleY = _scaleY;
			scaleTransform.ScaleZ = _scaleZ;
		}

		public void Offset(double _offsetX, double _offsetY, double _offsetZ)
		{
			translateTransform.OffsetX = _offsetX;
			translateTransform.OffsetY = _offsetY;
			translateTransform.OffsetZ = _offsetZ;
		}

		/// <summary>
		/// Rotate the 3D plot by the angle specified
		/// </summary>
		/// <param name="_center">Axis of Rotation</param>
		/// <param name="_angleX">Angle to rotate along X</param>
		/// <param name="_angleY">Angle to rotate along Y</param>
		/// <param name="_angleZ">Angle to rotate along Z</param>
		protected virtual void Rotate(Point3D _center, double _angleX, double _angleY, double _angleZ)
		{
			// Relies on the current Rotation being a QuaternionRotation3D; any other Rotation3D
			// type makes r null and the next line throws.
			QuaternionRotation3D r = rotateTransformX.Rotation as QuaternionRotation3D;
			// Angles accumulate per axis: each call adds its delta to the angle already stored for
			// that axis rather than replacing it.
			double newAngle = _angleX + r.Quaternion.Angle;

			// Wraps a negative sum into the positive range, e.g. 0 + (-5) becomes 355, so repeated
			// negative steps never build up a negative angle.
			if (newAngle < 0)
			{
				newAngle = newAngle + 360;
			}

			// All three rotations pivot about the same center; changing it moves the point the
			// plot spins around.
			rotateTransformX.CenterX = _center.X;
			rotateTransformX.CenterY = _center.Y;
			rotateTransformX.CenterZ = _center.Z;
			// Each axis keeps its own fixed unit vector, so X, Y and Z stay independent transforms
			// in the group.
			rotateTransformX.Rotation = new QuaternionRotation3D(new Quaternion(new Vector3D(1, 0, 0), newAngle));

			r = rotateTransformY.Rotation as QuaternionRotation3D;
			newAngle = _angleY + r.Quaternion.Angle;

			if (newAngle < 0)
			{
				newAngle = newAngle + 360;
			}

			rotateTransformY.CenterX = _center.X;
			rotateTransformY.CenterY = _center.Y;
			rotateTransformY.CenterZ = _center.Z;
			rotateTransformY.Rotation = new QuaternionRotation3D(new Quaternion(new Vector3D(0, 1, 0), newAngle));

			r = rotateTransformZ.Rotation as QuaternionRotation3D;
			newAngle = _angleZ + r.Quaternion.Angle;

			if (newAngle < 0)
			{
				newAngle = newAngle + 360;
			}

			rotateTransformZ.CenterX = _center.X;
			rotateTransformZ.CenterY = _center.Y;
			rotateTransformZ.CenterZ = _center.Z;
			rotateTransformZ.Rotation = new QuaternionRotation3D(new Quaternion(new Vector3D(0, 0, 1), newAngle));
		}
		#endregion
		#endregion //Public Methods

		#region Private methods
		/// <summary>
		/// Handles the Mouse down See Mouse event for more information
		/// </summary>
		protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
		{
			base.OnMouseDown(e);
            // Takes keyboard focus so the arrow and page keys reach OnKeyDown after a click.
            this.Focus();

            Point mousePos = e.GetPosition(viewPort);
            // Converts to coordinates centered on the viewport with Y pointing up, so drag deltas
            // have screen-independent signs.
            prevDragPos = new Point(mousePos.X - (viewPort.ActualWidth / 2), (viewPort.ActualHeight / 2) - mousePos.Y);
            curDragPos = prevDragPos;
            // Only a left-button press starts a drag; other buttons still take focus.
            isDragInProgress = (e.LeftButton == MouseButtonState.Pressed);
        }

		/// <summary>
		/// Handles the Mouse up see Mouse event for more information
		/// </summary>
		protected override void OnMouseUp(System.Windows.Input.MouseButtonEventArgs e)
		{
			base.OnMouseUp(e);
            isDragInProgress = false;
        }

		/// <summary>
		/// Checks to see if the Mouse was moved while the left button was pressed. See Mouse event for more information
		/// </summary>
		protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
		{
			base.OnMouseMove(e);
            if (isDragInProgress == false)
            {
                return;
            }
            // A drag flag without the left button still down, e.g. after releasing outside the
            // control, produces no rotation.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point pos = e.GetPosition(viewPort);
                curDragPos = new Point(pos.X - (viewPort.ActualWidth / 2), (viewPort.ActualHeight / 2) - pos.Y);

                // A drag across the full width is 180 degrees, e.g. 100 px on a 400 px wide
                // viewport gives 45 degrees.
                double dragAngleDeltaInXAxis = 180.0 * (curDragPos.X - prevDragPos.X) / viewPort.ActualWidth;
                double dragAngleDeltaInYaxis = 180.0 * (curDragPos.Y - prevDragPos.Y) / viewPort.ActualHeight;

                // Holding Ctrl turns vertical drag into rotation about Z; otherwise vertical
                // motion tilts about X and horizontal motion turns about Y.
                if (Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    Rotate(0, 0, -dragAngleDeltaInYaxis);
                }
                else
                {
                    Rotate(dragAngleDeltaInYaxis, dragAngleDeltaInXAxis, 0);
                }

                // Deltas are incremental: the reference point moves with each event so the
                // rotation is not applied twice.
                prevDragPos = curDragPos;
            }
        }

		/// <summary>
		/// Handles the Evvent where the key is presssed over the 3D Plot Viewport. See Key event for more information
		/// </summary>
		protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Keys are ignored until InitPlot has supplied a plot.
			if (null != plot)
			{
				switch (e.Key)
				{
					case Key.Up:
						// Each key press rotates by rotationAngleInDegrees (5 degrees) about one
						// axis.
						Rotate(rotationAngleInDegrees, 0, 0);
						break;
					case Key.Down:
						Rotate(-rotationAngleInDegrees, 0, 0);
						break;
					case Key.Right:
						Rotate(0, rotationAngleInDegrees, 0);
						break;
					case Key.Left:
						Rotate(0, -rotationAngleInDegrees, 0);
						break;
					case Key.PageDown:
						Rotate(0, 0, -rotationAngleInDegrees);
						break;
					case Key.PageUp:
						Rotate(0, 0, rotationAngleInDegrees);
						break;
				}
				// Once a plot is set, every key is marked handled, including keys with no rotation
				// mapped.
				e.Handled = true;
			}
		}
		#region Event Handlers
		/// <summary>
		/// Handles the Event where the Control for 3D View port has been loaded.
		/// </summary>
		/// <param name="sender">3D Viewport3D</param>
		/// <param name="e">Instance of RoutedEventArgs</param>
		protected virtual void viewPort_Loaded(object sender, RoutedEventArgs e)
		{
			// Plotting waits for Loaded so ActualWidth and ActualHeight are set when the camera is
			// placed.
			PlotData();
		}
		#endregion

		#endregion //Private methods
    }// End Class PlotCtrl3D

    /// <summary>
    /// Contains static methods to help with plot manipulation and appearance
    /// </summary>
    public class Utils
	{
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public Utils()
		{
		}
		#endregion Constructors

		#region Public static Methods
		/// <summary>
		/// Checks if the Input is valid.
		/// For a Valid Double - Not-a-Number(NaN), Positive Infinity, Negative infinity are not valid
		/// </summary>
		/// <param name="_value">Double Value to validate</param>
		/// <returns>true if Valid, false if invalid</returns>
		public static bool IsValidDouble(double _value)
		{
			// Returns false for NaN and either infinity; finite values, including zero, pass.
			return (!double.IsNaN(_value) &&
					!double.IsNegativeInfinity(_value) &&
					!double.IsInfinity(_value) &&
					!double.IsPositiveInfinity(_value));
		}

		/// <summary>
		/// Draws a rectangle given a graphics object, pen, rectangle and color using DrawRectangle.
		/// </summary>
		public static void DrawRect(System.Drawing.Graphics g, System.Drawing.Pen pen, System.Drawing.Rectangle rect)
		{
			g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Top + 1);
			// Width and height are reduced by one so the outline stays within rect, since
			// DrawRectangle strokes one pixel past the given size.
			g.DrawRectangle(pen, rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
		}

		/// <summary>
		/// Returns a suitable contract color for a given color.
		/// </summary>
		public static System.Drawing.Color GetContrastColor(System.Drawing.Color color)
		{
			// GetBrightness ranges from 0 to 1; dark colors get a very light contrast color and
			// the rest get a very dark one.
			if (color.GetBrightness() < 0.5)
			{
				return System.Windows.Forms.ControlPaint.LightLight(color);
			}
			else
			{
				return System.Windows.Forms.ControlPaint.DarkDark(color);
			}
		}

		public static ScaleUnit GetScalingUnit(int _scaleExponent)
		{
			// Walks down in steps of 3 and returns the first multiple of 3 not above the exponent,
			// e.g. 5 gives 3 and -4 gives -6. Below -24 the result is NONE. The cast requires the
			// ScaleUnit values to equal these exponents.
			for (int i = 24; i >= -24; i = i - 3)
			{
				if (_scaleExponent >= i)
					return (ScaleUnit)i;
			}
			return ScaleUnit.NONE;
		}

		public static string GetScaleUnit(ScaleUnit _scaleUnit)
		{
			switch (_scaleUnit)
			{
				case ScaleUnit.YOTTA: return "Y";
				case ScaleUnit.ZETTA: return "Z";
				case ScaleUnit.EXA: return "E";
				case ScaleUnit.PETA: return "P";
				case ScaleUnit.TERA: return "T";
				case ScaleUnit.GIGA: return "G";
				case ScaleUnit.KILO: return "K";
				case ScaleUnit.MEGA: return "M";
				case ScaleUnit.MICRO: return "u";
				case ScaleUnit.MILLI: return "m";
				case ScaleUnit.NANO: return "n";
				case ScaleUnit.PICO: return "p";
				case ScaleUnit.FEMTO: return "f";
				case ScaleUnit.ATTO: return "a";
				case ScaleUnit.ZEPTO: return "z";
				case ScaleUnit.YOCTO: return "y";
				// Unknown units, including NONE, get no prefix.
				default: return string.Empty;
			}
		}

		/// <summary>
		/// Given a value finds the valid standard scaling factor that can be used for Oscilloscope units
		/// </summary>
		private static double GetStdScalingFactor(double _dataValue)
		{
			// Zero is shown unscaled.
			if (_dataValue == 0.0)
				return 1.0;

			// Magnitudes outside 1e-24..1e24 get NaN, which tells the caller to print the raw
			// value.
			if (Math.Abs(_dataValue) < 1e-24 || Math.Abs(_dataValue) > 1e24)
				return double.NaN;

			if (Math.Abs(_dataValue) == 1e-24)
				return 1e-24;
			// Each step picks the largest power of 1000 not above the magnitude, e.g. 4700 gives
			// 1e3 and 0.0047 gives 1e-3. The sign is ignored, so negative values scale the same
			// way.
			if (Math.Abs(_dataValue) < 1e-21)
				return 1e-24;
			if (Math.Abs(_dataValue) < 1e-18)
				return 1e-21;
			if (Math.Abs(_dataValue) < 1e-15)
				return 1e-18;
			if (Math.Abs(_dataValue) < 1e-12)
				return 1e-15;
			if (Math.Abs(_dataValue) < 1e-9)
				return 1e-12;
			if (Math.Abs(_dataValue) < 1e-6)
				return 1e-9;
			if (Math.Abs(_dataValue) < 1e-3)
				return 1e-6;
			if (Math.Abs(_dataValue) < 1e0)
				return 1e-3;
			if (Math.Abs(_dataValue) < 1e3)
				return 1e0;
			if (Math.Abs(_dataValue) < 1e6)
				return 1e3;
			if (Math.Abs(_dataValue) < 1e9)
				return 1e6;
			if (Math.Abs(_dataValue) < 1e12)
				return 1e9;
			if (Math.Abs(_dataValue) < 1e15)
				return 1e12;
			if (Math.Abs(_dataValue) < 1e18)
				return 1e15;
			if (Math.Abs(_dataValue) < 1e21)
				return 1e18;
			if (Math.Abs(_dataValue) < 1e24)
				return 1e21;
			if (Math.Abs(_dataValue) == 1e24)
				return 1e24;
			return 1.0;
		}

		/// <summary>
		/// Gets the text that needs to be displayed for a given value with precision. The value is automatically scaled using appropriate metric prefix
		/// </summary>
		/// <param name="_dataValue">Value to be displayed as string</param>
		/// <param name="_decimals">Precision level, defaults to 2</param>
		/// <param name="_showMetricPrefix">Shows the metric prefix as well, defaults to true</param>
		public static string GetDisplayText(double _dataValue, bool _showMetricPrefix = true, int _decimals = 2)
		{
			return GetDisplayText(_dataValue, Zalrotor.Components.Common.Plot.Defaults.DefaultDataValueTextFormat, Zalrotor.Components.Common.Plot.Defaults.DefaultDataValueTextFormatProvider, _showMetricPrefix, _decimals);
		}

		/// <summary>
		/// Gets the text that needs to be displayed for a given value with precision. The value is automatically scaled using appropriate metric prefix
		/// </summary>
		/// <param name="_dataValue">Value to be displayed as string</param>
		/// <param name="_format">Override value to customize textual output</param>
		/// <param name="_formatProvider">Provider specific information used to render textual output for a double</param>
		/// <param name="_decimals">Precision level, defaults to 2</param>
		/// <param name="_showMetricPrefix">Shows the metric prefix as well, defaults to true</param>
		public static string GetDisplayText(double _dataValue, string _format, IFormatProvider _formatProvider, bool _showMetricPrefix = true, int _decimals = 2)
		{
			if (!_showMetricPrefix)
				return _dataValue.ToString(_format, _formatProvider);

			// The sign of the value is kept; only the magnitude chooses the factor.
			double factor = GetStdScalingFactor(_dataValue);
			if (double.IsNaN(factor))
				return _dataValue.ToString(_format, _formatProvider);

			_dataValue = _dataValue / factor;

			// Rounding is banker's rounding at the requested number of decimals, e.g. 4.7 stays
			// 4.7 and 2.125 becomes 2.12.
			_dataValue = Math.Round(_dataValue, _decimals, MidpointRounding.ToEven);

			// Log10 of the factor gives the exponent, e.g. 1e3 gives 3 and the prefix K.
			ScaleUnit _scaleUnit = GetScalingUnit((int)(Math.Log10(factor)));

			// The scaled text uses the default ToString, so _format and _formatProvider apply only
			// to unscaled output.
			string displayStr = _dataValue.ToString() + GetScaleUnit(_scaleUnit);

			return displayStr;
		}

		#region GetRectangleValue member methods
		/// <summary>
		/// Gets the Top Middle Point of a given rectangle
		/// </summary>
		/// <returns>A Point containing the X,Y coordinates of Top Mid Point of the given rectangle</returns>
		public static System.Drawing.Point GetTopMidPoint(System.Drawing.Rectangle _rect)
		{
			// Integer division rounds the midpoint down, e.g. width 5 gives Left + 2.
			return new System.Drawing.Point(_rect.Left + (_rect.Width / 2), _rect.Top);
		}

		/// <summary>
		/// Gets the Bottom Middle Point of a given rectangle
		/// </summary>
		/// <returns>A Point containing the X,Y coordinates of Bottom Mid Point of the given rectangle</returns>
		public static System.Drawing.Point GetBottomMidPoint(System.Drawing.Rectangle _rect)
		{
			return new System.Drawing.Point(_rect.Left + (_rect.Width / 2), _rect.Bottom);
		}
		/// <summary>
		/// Gets the Left Middle Point of a given rectangle
		/// </summary>
		/// <returns>A Point containing the X,Y coordinates of Left Mid Point of the given rectangle</returns>
		public static System.Drawing.Point GetLeftMidPoint(System.Drawing.Rectangle _rect)
		{
			return new System.Drawing.Point(_rect.Left, _rect.Top + (_rect.Height / 2));
		}
		/// <summary>
		/// Gets the Right Middle Point of a given rectangle
		/// </summary>
		/// <returns>A Point containing the X,Y coordinates of Right Mid Point of the given rectangle</returns>
		public static System.Drawing.Point GetRightMidPoint(System.Drawing.Rectangle _rect)
		{
			return new System.Drawing.Point(_rect.Right, _rect.Top + (_rect.Height / 2));
		}
		/// <summary>
		/// Gets the Mid Point of a given rectangle	
		/// </summary>
		/// <returns>A Point containing the X,Y coordinates of Mid Point of the given rectangle</returns>
		public static System.Drawing.Point GetMidPoint(System.Drawing.Rectangle _rect)
		{
			// Both coordinates round down for odd sizes, as in the single-side helpers.
			return new System.Drawing.Point(_rect.Left + (_rect.Width / 2), _rect.Top + (_rect.Height / 2));
		}
		#endregion //GetRectangleValue member methods
		#endregion //Public methods
	}// End Class Utils
}// End namespace Zalrotor.Components.Common.Plot
