/*
 * Holds the state shared by plot layout engines: the minimum and preferred plot sizes, the
 * container size the engine needs, a tool strip item list and the container reference stored by
 * Init. Derived classes implement PerformLayout. Assigning RequiredContainerSize notifies the
 * RequiredContainerSizeChanged subscribers. The handler list behind that event is updated with an
 * atomic compare-and-swap loop, so concurrent add and remove calls do not lose handlers. The plot
 * size setters ignore sizes with a dimension below 1, and ToolStripItems returns null unless a
 * derived class fills toolStripItems.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// Responsible for laying out the plots.
	/// Necessary tool strip items associated with individual plot classes can also be 
	/// specified.
	/// </summary>
	public abstract class AbstractPlotLayoutEngine : IPlotLayoutEngine
	{
		/// <summary>
		/// Backing delegate for RequiredContainerSizeChanged. It is changed only through the
		/// CompareExchange loops below and is read directly when the event is raised.
		/// </summary>
		private EventHandler requiredContainerSizeChanged;

        /// <summary>
        /// All three sizes start at 400x300; the two plot size setters only ever replace them with
        /// sizes whose width and height are both at least 1.
        /// </summary>
        protected Size minPlotSize = new Size(400, 300);
        protected Size preferredPlotSize = new Size(400, 300);
        protected Size requiredContainerSize = new Size(400, 300);

        protected List<ToolStripItem> toolStripItems;

        /// <summary>
        /// Centralized plot container
        /// </summary>
        protected IMultiPlotContainer container;

		/// <summary>
		/// Responsible for laying out the plots
		/// </summary>
		public abstract void PerformLayout();

		/// <summary>
		/// Subscribe/unsubscribe when the engine changes the required size of the container
		/// on which this engine is operating.
		/// </summary>
		public event EventHandler RequiredContainerSizeChanged
		{
			add
			{
				EventHandler _requiredContainerSizeChanged = requiredContainerSizeChanged;
				EventHandler _prev;
				// Lock-free update: build the combined list from the last value seen, then store
				// it only if the field still holds that value. CompareExchange returns what the
				// field actually held, so if another thread changed it in between, the references
				// differ and the loop retries with the newer list.
				do
				{
					_prev = _requiredContainerSizeChanged;
					EventHandler _next = (EventHandler)Delegate.Combine(_prev, value);
					_requiredContainerSizeChanged = System.Threading.Interlocked.CompareExchange(
						ref requiredContainerSizeChanged, _next, _prev);
				}
				while (!Object.ReferenceEquals(_prev, _requiredContainerSizeChanged));
			}

			remove
			{
				EventHandler _requiredContainerSizeChanged = requiredContainerSizeChanged;
				EventHandler _prev;
				do
				{
					_prev = _requiredContainerSizeChanged;
					// Delegate.Remove takes out the last occurrence of value; if value was never
					// added, the list comes back unchanged and the swap still succeeds.
					EventHandler _next = (EventHandler)Delegate.Remove(_prev, value);
					_requiredContainerSizeChanged = System.Threading.Interlocked.CompareExchange(
						ref requiredContainerSizeChanged, _next, _prev);
				}
				while (!Object.ReferenceEquals(_prev, _requiredContainerSizeChanged));
			}
		}

        public virtual string LayoutName
        {
            get { return String.Empty; }
        }

        public virtual List<ToolStripItem> ToolStripItems
        {
            get { return toolStripItems; }
        }

        public virtual Size MinimumPlotSize
        {
            get
            {
                return this.minPlotSize;
            }
            set
            {
                // A size such as (0, 300) is silently ignored, and the previous minimum stays in
                // effect.
                if (value.Height < 1 || value.Width < 1)
                    return;
                this.minPlotSize = value;
            }
        }

        public virtual Size PreferredPlotSize
        {
            get
            {
                return this.preferredPlotSize;
            }
            set
            {
                if (value.Height < 1 || value.Width < 1)
                    return;
                this.preferredPlotSize = value;
            }
        }

        public Size RequiredContainerSize
        {
            get
            {
                return this.requiredContainerSize;
            }
            set
            {
                // Every assignment raises the event, even when the new size equals the current
                // one.
                this.requiredContainerSize = value;
                this.RaiseRequiredSizeChangeEvent();
            }
        }

        protected virtual void RaiseRequiredSizeChangeEvent()
        {
            // The delegate is null when nothing has subscribed. Each handler receives this engine
            // as sender and a new empty EventArgs.
            if (this.requiredContainerSizeChanged != null)
                this.requiredContainerSizeChanged(this, new System.EventArgs());
        }

        public virtual bool RequiresScrollSupportFromContainer
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// Set the management container for this engine
		/// </summary>
		/// <param name="_container"></param>
		public virtual void Init(IMultiPlotContainer _container)
		{
			// Only stores the reference for derived classes; no null check and no layout pass
			// happen here.
			this.container = _container;
		}
	}
}
