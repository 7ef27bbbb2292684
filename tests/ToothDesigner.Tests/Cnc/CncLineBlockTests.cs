/*
 * Checks that a block opened with OtevriBlok fills the {0} in its opening line, when the block is
 * disposed, with the number of the line that follows the block.
 */
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Cnc
{
    public class CncLineBlockTests
    {
        [Fact]
        public void DisposeWritesTheLineAfterTheBlockIntoItsJump()
        {
            var program = new CncLines(new Nbs(MachineType.Nbs200, 0)) { CisloRadku = 10 };
            using (program.OtevriBlok("IF R1 THEN GOTO {0}"))
            {
                program.PridejRadek("R2={0:PS}", 1.0);
                using (program.OtevriBlok("GOTO {0}"))
                {
                    program.PridejRadek("M17");
                }
            }

            program.PridejRadek("M30");

            // Numbering starts at N10 and both blocks close just before N14, so the outer IF and
            // the inner GOTO both jump to 14.
            Assert.Equal("N10 IF R1 THEN GOTO 14\r\nN11 R2=1.00\r\nN12 GOTO 14\r\nN13 M17\r\nN14 M30\r\n",
                program.GetCncCode());
        }
    }
}
