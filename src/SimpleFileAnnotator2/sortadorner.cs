using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SimpleFileAnnotator2
{
    /// <summary>
    /// A small arrow at the right end of the sorted column's header: up for ascending, down for
    /// descending. Instance is the arrow shown now and InstanceHeader the header it stands on.
    /// </summary>
    public class SortAdorner : Adorner
    {
        public static SortAdorner Instance { get; set; }

        public static GridViewColumnHeader InstanceHeader { get; set; }

        public ListSortDirection Direction { get; private set; }

        public SortAdorner(UIElement element, ListSortDirection direction)
            : base(element)
        {
            Direction = direction;
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double x = AdornedElement.RenderSize.Width - 10;
            double y = AdornedElement.RenderSize.Height / 2;

            // The tip points up for ascending and down for descending; the base lies opposite.
            double tip = Direction == ListSortDirection.Ascending ? -3 : 3;

            StreamGeometry arrow = new StreamGeometry();
            using (StreamGeometryContext context = arrow.Open())
            {
                context.BeginFigure(new Point(x - 4, y - tip), true, true);
                context.LineTo(new Point(x + 4, y - tip), true, false);
                context.LineTo(new Point(x, y + tip), true, false);
            }

            drawingContext.DrawGeometry(Brushes.Gray, null, arrow);
        }
    }
}
