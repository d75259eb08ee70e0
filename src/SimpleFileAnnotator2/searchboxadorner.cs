using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SimpleFileAnnotator2
{
    /// <summary>
    /// Draws a small magnifying glass at the right end of the search box; clicks pass through it
    /// to the box.
    /// </summary>
    public class SearchBoxAdorner : Adorner
    {
        public SearchBoxAdorner(TextBox textBox)
            : base(textBox)
        {
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Pen pen = new Pen(Brushes.Gray, 1.5);
            Point centre = new Point(
                AdornedElement.RenderSize.Width - 14,
                AdornedElement.RenderSize.Height / 2 - 1.5);

            drawingContext.DrawEllipse(null, pen, centre, 4, 4);
            drawingContext.DrawLine(
                pen,
                new Point(centre.X + 3, centre.Y + 3),
                new Point(centre.X + 7, centre.Y + 7));
        }
    }
}
