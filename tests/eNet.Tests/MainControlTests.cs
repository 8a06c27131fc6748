using System;
using System.Drawing;
using System.Windows.Forms;
using eNet;
using Xunit;

// Needs an X display (DISPLAY, e.g. Xvfb :99).
public class MainControlTests
{
    [Fact]
    public void MainControl_StacksTheThreePagesWithENetInFront()
    {
        using (new LanguageInstallFolder())
        {
            using (Form form = new Form())
            {
                MainControl main = new MainControl(new CMultiLang(), form.Handle, true);
                form.Controls.Add(main);
                form.Show();

                // Three pages at one place, eNet the first child: the one in front.
                Assert.Equal(3, main.Controls.Count);
                Assert.Same(main.eNet, main.Controls[0]);
                Assert.Same(main.eNet, main.GetChildAtPoint(new Point(100, 100)));
                foreach (Control page in main.Controls)
                {
                    Assert.Equal(new Rectangle(0, 0, 497, 439), page.Bounds);
                }
            }
        }
    }
}
