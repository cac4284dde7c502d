using System.Drawing;
using System.Windows.Forms;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Grid cell that is drawn as one cell spanning the columns LeftColumn to RightColumn of its
    /// row. Every cell of the span is a HorizontalMergedCell with the same pair; the text shown is
    /// the value of the cell in LeftColumn.
    /// </summary>
    public class HorizontalMergedCell : DataGridViewTextBoxCell
    {
        private int mLeftColumn = 0;
        private int mRightColumn = 0;

        /// <summary>
        /// First column of the merged span.
        /// </summary>
        public int LeftColumn
        {
            get { return mLeftColumn; }
            set { mLeftColumn = value; }
        }

        /// <summary>
        /// Last column of the merged span.
        /// </summary>
        public int RightColumn
        {
            get { return mRightColumn; }
            set { mRightColumn = value; }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            if (this.DataGridView == null || rowIndex < 0 || mRightColumn < mLeftColumn)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue,
                    errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // The span's rectangle: it starts at the left edge of LeftColumn and is as wide as all
            // the columns of the span together.
            int left = cellBounds.Left;
            for (int column = mLeftColumn; column < this.ColumnIndex; column++)
            {
                left -= this.DataGridView.Columns[column].Width;
            }
            int width = 0;
            for (int column = mLeftColumn; column <= mRightColumn; column++)
            {
                width += this.DataGridView.Columns[column].Width;
            }
            Rectangle spanBounds = new Rectangle(left, cellBounds.Top, width, cellBounds.Height);

            Region oldClip = graphics.Clip;
            graphics.SetClip(cellBounds);

            using (SolidBrush backBrush = new SolidBrush(cellStyle.BackColor))
            {
                graphics.FillRectangle(backBrush, spanBounds);
            }
            using (Pen gridPen = new Pen(this.DataGridView.GridColor))
            {
                graphics.DrawRectangle(gridPen, spanBounds.Left, spanBounds.Top, spanBounds.Width - 1, spanBounds.Height - 1);
            }

            object spanValue = this.DataGridView.Rows[rowIndex].Cells[mLeftColumn].Value;
            if (spanValue != null)
            {
                TextRenderer.DrawText(graphics, spanValue.ToString(), cellStyle.Font, spanBounds, cellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            graphics.Clip = oldClip;
        }
    }
}
