/*
 * Checks that CncFormatter, given to string.Format as the format provider, writes numbers, points
 * and strings by its own codes whatever the thread's culture. For example, 166.67 under FD rounds
 * to F167, and the point (1.234, -0.006) gives 1.23 under PSZ and -0.01 under PSX.
 */
using System.Globalization;
using System.Threading;
using CncView.Geometry;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Cnc
{
    public class CncFormatterTests
    {
        [Fact]
        public void FormatsNumbersAndPointsForTheMachine()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Czech culture uses a decimal comma, so the dot in every expected number shows that
            // the formatter ignores the culture. The finally block puts the thread's culture back
            // for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
            try
            {
                var text = string.Format(CncFormatter.Instance, "{0:FD}|{1:PS}|{1:FV}|{1:SP}|{1:R}|{2:PSZ}|{2:PSX}|{3:PS}|{4}",
                    166.67, -2.5, new Point2D(1.234, -0.006), "R52", 1.5);

                Assert.Equal("F167|-2.50|-2.50000|-2.5|-2.50|1.23|-0.01|R52|1.5", text);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
