/*
 * Compile-time constants shared across the application. The coordinate limits and increment are
 * decimals, while the interpolation step is a double.
 */
namespace ToothDesigner.Utilities
{
    public static class Constants
    {
        public const int AnimationSpeed = 60;
        public const int AnimationStep = 10;
        public const int BitmapBoundary = 0;
        public const int CoordDecimalPlaces = 3;
        public const double InterpolationStep = 0.01;
        public const decimal CoordHighLimit = 1000000M;
        public const decimal CoordIncrement = 0.01M;
        public const decimal CoordLowLimit = -1000000M;
    }
}
