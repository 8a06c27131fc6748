using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using eNet;
using Xunit;

// Needs an X display (DISPLAY, e.g. Xvfb :99).
public class MainControlTests
{
    private static object Field(object obj, string name)
    {
        return obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
    }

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

                // eNet gets the Settings page's window, pfMgr the eNet page and its window.
                Assert.Equal(main.Settings.Handle, (IntPtr)Field(main.eNet, "m_hSettings"));
                Assert.Equal(form.Handle, (IntPtr)Field(main.eNet, "m_hwdPlugin"));
                Assert.Same(main.eNet, Field(main.pfMgr, "m_eNetCtrl"));
                Assert.Equal(main.eNet.Handle, (IntPtr)Field(main.pfMgr, "m_hENet"));
            }
        }
    }
}
