// Stand-in for Xamarin.Mac's CoreGraphics: the geometry types that the app passes around.
namespace CoreGraphics
{
    public struct CGPoint
    {
        /// <summary>
        /// Coordinates are double here, unlike Xamarin.Mac, whose CoreGraphics types use nfloat.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }

        public CGPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public struct CGSize
    {
        public double Width { get; set; }
        public double Height { get; set; }

        public CGSize(double width, double height)
        {
            Width = width;
            Height = height;
        }
    }

    public struct CGRect
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public CGRect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public CGRect(CGPoint location, CGSize size) : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public override string ToString() => $"{X},{Y},{Width},{Height}";
    }
}
