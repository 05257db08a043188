/*
 * Checks that a new SelectionForm carries a 16 by 16 icon, disposing the form afterwards.
 */
using NUnit.Framework;

[TestFixture]
public class SelectionFormTests
{
    [Test]
    public void OpensWithItsIcon()
    {
        using (SelectionForm form = new SelectionForm())
        {
            Assert.AreEqual(16, form.Icon.Width);
            Assert.AreEqual(16, form.Icon.Height);
        }
    }
}
