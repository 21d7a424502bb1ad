/*
 * Unit-tests Toolbox.InitializeArray with an int and with a struct, comparing the result element
 * by element against a hand-written array.
 */
namespace Inquisitor10
{
    [Microsoft.VisualStudio.TestTools.UnitTesting.TestClass]
    public class ToolboxTest
    {
        [Microsoft.VisualStudio.TestTools.UnitTesting.TestMethod]
        public void InitializeArray()
        {
            int[] expectation = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] actual = Toolbox.InitializeArray(10, 1);
            Microsoft.VisualStudio.TestTools.UnitTesting.CollectionAssert.AreEqual(expectation, actual, "Test 1: fail");

            // PointF is a struct with value equality, so CollectionAssert compares coordinates;
            // the float literals only need to match on both sides.
            System.Drawing.PointF[] expectation1 = { new System.Drawing.PointF(1.6666666f, 0.6f), new System.Drawing.PointF(1.6666666f, 0.6f), new System.Drawing.PointF(1.6666666f, 0.6f) };
            System.Drawing.PointF[] actual1 = Toolbox.InitializeArray(3, new System.Drawing.PointF(1.6666666f, 0.6f));
            Microsoft.VisualStudio.TestTools.UnitTesting.CollectionAssert.AreEqual(expectation1, actual1, "Test 2: fail");
        }
    }
}
