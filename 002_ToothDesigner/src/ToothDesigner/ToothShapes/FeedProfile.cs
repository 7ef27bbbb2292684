namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Values of IToothParameters.FeedProfile, which is stored as a double; constants rather than
    /// an enum so that a switch on the double can use them as case labels.
    /// </summary>
    internal static class FeedProfile
    {
        public const double Standard = 0;
        public const double EndsErased = 1;
        public const double EndsSpecial = 2;
        public const double AlwaysSpecial = 3;
        public const double VerySpecial = 4;
    }
}
