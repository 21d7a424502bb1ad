/*
 * Unit test checking that Toolbox.Reverse swaps a byte's two nibbles, including 0x00 and 0xff,
 * which stay unchanged because both nibbles match.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Inquisitor10.License {
    [TestClass]
    public class ToolboxTest {
        [TestMethod]
        public void ReverseByte() {

            Assert.AreEqual((int)Toolbox.Reverse(0x34), 0x43, "Test 1");
            Assert.AreEqual((int)Toolbox.Reverse(0x5a), 0xa5, "Test 2");
            Assert.AreEqual((int)Toolbox.Reverse(0x00), 0x00, "Test 3");
            Assert.AreEqual((int)Toolbox.Reverse(0xff), 0xff, "Test 4");

        }
    }
}
