/*
 * Holds the descriptive settings and sample arrays for one plot as plain mutable properties. The
 * defaults are an XY plot, a yellow color, a "Linear" scale and empty strings for the title,
 * labels, units and details. Almost every setter stores its value unchanged; only MeasName rejects
 * null, empty or whitespace input and keeps its previous value. Clear drops the X and Y sample
 * arrays. Dispose(true) runs Clear through the virtual call and also drops the source name list,
 * so a derived class that overrides Clear takes part in disposal, which happens once, guarded by
 * the disposed flag.
 */
namespace Beltara.Scope.Applications.Common.Plots
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using Beltara.Scope.Applications.Common.Interfaces;
    #endregion using

    /// <summary>
    /// Base class for Plot infromation
    /// This class can be instantiated and used for any normal use cases.Specific use cases can inherit from this class
    /// to provide more fine grained control with plot info.Ex: Mask plotinformation etc.
    /// </summary>
    public class BasePlotInfo : IPlotInfo, IDisposable
    {
        #region Private Fields
        /// <summary>
        /// Starts empty, and because the setter ignores blank input it stays empty until a
        /// non-blank name is assigned.
        /// </summary>
        private string measName = string.Empty;
        private PlotType plotType = PlotType.XY;

        private string plotTitle = string.Empty;
        private string x_Label = string.Empty;
        private string y_Label = string.Empty;
        private string x_Unit = string.Empty;
        private string y_Unit = string.Empty;
        private string plotDetails = string.Empty;
        private Color graphColor = Color.Yellow;
        /// <summary>
        /// The scale is free text; nothing in this class checks it against a fixed set of values.
        /// </summary>
        private string plotScale = "Linear";
        #endregion Private Fields

        #region Constructor

        public BasePlotInfo()
        {
            // Initialize has an empty body, so all default state comes from the field initializers
            // above.
            this.Initialize();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so Initialize runs before PlotType and
        /// DisplayName are assigned.
        /// </summary>
        public BasePlotInfo(PlotType plotType, string displayName) : this()
        {
            this.PlotType = plotType;
            this.DisplayName = displayName;
        }

        private void Initialize()
        {

        }
        #endregion Constructor

        #region IPlotInfo

        public string MeasName
        {
            get
            {
                return this.measName;
            }
            set
            {
                // For example, if the name is "Freq", assigning null or "  " leaves "Freq" in
                // place, while assigning "Gain" replaces it. The other string setters accept null
                // as given.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    this.measName = value;
                }
            }
        }

        /// <summary>
        /// Null until assigned; the setter keeps the caller's list reference, so later changes the
        /// caller makes to that list are visible through this property.
        /// </summary>
        private IList<SourceName> sourceNamesList;
        public IList<SourceName> SourceNames
        {
            get
            {
                return this.sourceNamesList;
            }
            set
            {
                this.sourceNamesList = value;
            }
        }

        public PlotType PlotType
        {
            get
            {
                return this.plotType;
            }
            set
            {
                this.plotType = value;
            }
        }

        /// <summary>
        /// Has no initializer, so it stays null unless the two-argument constructor or the setter
        /// assigns it.
        /// </summary>
        private string displayName;
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public string PlotTitle
        {
            get
            {
                return this.plotTitle;
            }
            set
            {
                this.plotTitle = value;
            }
        }

        /// <summary>
        /// Both axis arrays are kept by reference and set independently; nothing here checks that X
        /// and Y have the same length.
        /// </summary>
        private double[] x_Axis;
        public double[] X_Axis
        {
            get
            {
                return this.x_Axis;
            }
            set
            {
                this.x_Axis = value;
            }
        }

        private double[] y_Axis;
        public double[] Y_Axis
        {
            get
            {
                return this.y_Axis;
            }
            set
            {
                this.y_Axis = value;
            }
        }
        
        public string X_Label
        {
            get
            {
                return this.x_Label;
            }
            set
            {
                this.x_Label = value;
            }
        }
        
        public string Y_Label
        {
            get
            {
                return this.y_Label;
            }
            set
            {
                this.y_Label = value;
            }
        }
        
        public string X_Units
        {
            get
            {
                return this.x_Unit;
            }
            set
            {
                this.x_Unit = value;
            }
        }
        
        public string Y_Units
        {
            get
            {
                return this.y_Unit;
            }
            set
            {
                this.y_Unit = value;
            }
        }

        public string Plot_Scale
        {
            get
            {
                return this.plotScale;
            }

            set
            {
                this.plotScale = value;
            }
        }
        
        public string PlotDetails
        {
            get
            {
                return this.plotDetails;
            }

            set
            {
                this.plotDetails = value;
            }
        }

        /// <summary>
        /// Defaults to the enum's zero value until assigned.
        /// </summary>
        private GraphType graphType;
        public GraphType GraphType
        {
            get
            {
                return this.graphType;
            }

            set
            {
                this.graphType = value;
            }
        }

        public Color GraphColor
        {
            get
            {
                return this.graphColor;
            }

            set
            {
                this.graphColor = value;
            }
        }

        private double maskHits;
        /// <summary>
        /// Gets or sets mask hits
        /// </summary>
        public double MaskHits
        {
            get
            {
                return this.maskHits;
            }

            set
            {
                this.maskHits = value;
            }
        }

        public HarmonicsViewType HarmonicsView
        {
            get
            {
                return this.harmonicsView;
            }

            set
            {
                this.harmonicsView = value;
            }
        }

        /// <summary>
        /// Defaults to the enum's zero value until assigned; it is set independently of PlotType.
        /// </summary>
        private HarmonicsViewType harmonicsView;

        /// <summary>
        /// Gets or sets cycle count for each harmonic
        /// </summary>
        public int CycleCount
        {
            get
            {
                return this.cycleCount;
            }

            set
            {
                this.cycleCount = value;
            }
        }

        private int cycleCount;

        /// <summary>
        /// Defaults to 0 and accepts any int, including negatives, without a range check.
        /// </summary>
        int dataSourseIndex;

        public int DataSourceIndex
        {
            get
            {
                return this.dataSourseIndex;
            }

            set
            {
                this.dataSourseIndex = value;
            }
        }
        bool maskEnabled;

        public bool MaskEnabled
        {
            get
            {
                return this.maskEnabled;
            }

            set
            {
                this.maskEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets compliance mask x axis
        /// </summary>
        public double[] Mask_X
        {
            get
            {
                return this.mask_x;
            }

            set
            {
                this.mask_x = value;
            }
        }

        /// <summary>
        /// The mask arrays are kept by reference and are null until set. Clear and Dispose leave
        /// them, and MaskEnabled, untouched.
        /// </summary>
        double[] mask_x;

        /// <summary>
        /// Gets or sets compliance mask Y axis
        /// </summary>
        public double[] Mask_Y
        {
            get
            {
                return this.mask_y;
            }

            set
            {
                this.mask_y = value;
            }
        }

        double[] mask_y;

        #endregion IPlotInfo

        #region Public Methods
        /// <summary>
        /// Call the clear mehtod to release resources while plot is being cleared
        /// </summary>
        public virtual void Clear()
        {
            // Only the sample arrays are released. Labels, units, colors, masks and source names
            // survive, so the same object can be filled with fresh X and Y data afterwards.
            this.x_Axis = null;
            this.y_Axis = null;
        }
        #endregion Public Methods

        #region IDisposable

        /// <summary>
        /// Protected so that derived classes overriding Dispose(bool) can see whether cleanup
        /// already ran.
        /// </summary>
        protected bool disposed;

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Clear is virtual, so a derived class's override runs here and can release
                    // its own data along with the base arrays.
                    this.Clear();
                    this.sourceNamesList = null;
                }
                // Set whether or not disposing is true, so any later call to Dispose returns
                // without doing anything.
                this.disposed = true;
            }
        }

        /// <summary>
        /// Gives class  a chanace  to cleanup before Garbage Collector acutally releases it.This is deterministic and as such
        /// is the best effect to means cleanup strategy
        /// </summary>
        public void Dispose()
        {
            // Passes true so the managed references are released through Clear; calling Dispose
            // again is harmless because of the disposed flag.
            this.Dispose(true);
        }
        #endregion
    }
}
