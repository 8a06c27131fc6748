/*
 * Drives the eNMWidget form through its public properties and through private fields and handlers
 * reached by reflection. The tests check which layout, images, label text and events each state or
 * input produces. Field and Invoke search from the runtime type up through its bases, so members
 * declared on a base class, such as the cached background, are found too. Each test builds and
 * disposes its own widget. The drag test also points WIN32_STUB_DIR at a scratch folder so the
 * window lookup a plain click makes is logged there.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alririo.Empowering.Windows.Forms;
using eNet;
using Xunit;

// Needs an X display (DISPLAY, e.g. Xvfb :99).
public class eNMWidgetTests
{
    /// <summary>
    /// Private fields of a base class are not returned through the derived type, hence the walk;
    /// the first match from the most derived type wins, and only a name absent from the whole chain
    /// throws.
    /// </summary>
    private static object Field(object obj, string name)
    {
        for (Type type = obj.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
                return field.GetValue(obj);
        }
        throw new MissingFieldException(name);
    }

    private static void Invoke(object obj, string name, params object[] args)
    {
        for (Type type = obj.GetType(); type != null; type = type.BaseType)
        {
            // DeclaredOnly limits each lookup to the type at hand, so a method declared lower in
            // the chain is taken before a base one of the same name.
            MethodInfo method = type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method != null)
            {
                method.Invoke(obj, args);
                return;
            }
        }
        throw new MissingMethodException(name);
    }

    /// <summary>
    /// One left-button click at (x, y) with no wheel delta.
    /// </summary>
    private static MouseEventArgs Mouse(int x, int y)
    {
        return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    }

    // The cached background (BaseWidget.CreateBG) against the given background picture (both start 20 pixels down).
    private static void AssertBackground(eNMWidget widget, string pictureName)
    {
        Bitmap bg = (Bitmap)Field(widget, "m_bmBG");
        Bitmap expected = (Bitmap)((PictureBox)Field(widget, pictureName)).Image;
        // Only one pixel's ARGB value is compared, so this tells the two backgrounds apart only
        // where they differ at that point.
        Assert.Equal(expected.GetPixel(300, 40).ToArgb(), bg.GetPixel(300, 60).ToArgb());
    }

    /// <summary>
    /// The enabled layout shows the AP button and WLAN label, the disabled one shows the disable
    /// button and its label, each over its own background picture.
    /// </summary>
    private static void AssertLayout(eNMWidget widget, bool bEnabled)
    {
        Assert.Equal(bEnabled, widget.imageBtnAP.Visible);
        Assert.Equal(bEnabled, widget.labelWLAN.Visible);
        Assert.Equal(!bEnabled, widget.imageButtonDisable.Visible);
        Assert.Equal(!bEnabled, widget.labelDisableButton.Visible);
        AssertBackground(widget, bEnabled ? "pictureEnableBG1" : "pictureDisableBG1");
    }

    [Fact]
    public void ENetStatus_OnlyAppUnexecShowsTheDisabledLayout()
    {
        using (eNMWidget widget = new eNMWidget())
        {
            Timer timerIcon = (Timer)Field(widget, "timerIcon");
            widget.Show();
            // A new widget is APPUNEXEC: the disabled layout with its Launch button.
            AssertLayout(widget, false);
            Assert.Equal("Launch", widget.labelDisableButton.Text);

            // Every state but APPUNEXEC gives the enabled layout, as CONNECTING and DISCONNECTED
            // show here.
            widget.eNetStatus = eNMWidget.WidgetState.CONNECTING;
            AssertLayout(widget, true);
            // CONNECTING starts the icon timer and CONNECTED stops it.
            Assert.True(timerIcon.Enabled);

            widget.eNetStatus = eNMWidget.WidgetState.CONNECTED;
            Assert.False(timerIcon.Enabled);
            widget.eNetStatus = eNMWidget.WidgetState.DISCONNECTED;
            AssertLayout(widget, true);

            widget.eNetStatus = eNMWidget.WidgetState.APPUNEXEC;
            AssertLayout(widget, false);
        }
    }

    [Fact]
    public void SignalStrength_ClampsToTheSignalImages()
    {
        using (eNMWidget widget = new eNMWidget())
        {
            ArrayList arraySignal = (ArrayList)Field(widget, "arraySignal");
            PictureBox pictureSignal = (PictureBox)Field(widget, "pictureSignal");
            // 9 clamps to 5 and -3 to 0, so arraySignal covers indices 0 to 5 and the shown image
            // is the one at the clamped index.
            widget.SignalStrength = 9;
            Assert.Equal(5, widget.SignalStrength);
            Assert.Same(arraySignal[5], pictureSignal.Image);
            widget.SignalStrength = -3;
            Assert.Equal(0, widget.SignalStrength);
            Assert.Same(arraySignal[0], pictureSignal.Image);
            widget.SignalStrength = 3;
            Assert.Equal(3, widget.SignalStrength);
        }
    }

    [Fact]
    public void DropDownPick_SetsTheAPLabelAndRaisesSelectedIndexChanged()
    {
        using (eNMWidget widget = new eNMWidget())
        {
            // With CONNECTED set the widget shows the enabled layout, where imageBtnAP can be
            // clicked.
            widget.eNetStatus = eNMWidget.WidgetState.CONNECTED;
            widget.Show();
            ItemInTransDropDownForm item = new ItemInTransDropDownForm();
            item.m_strItem = "ABCDEFGHIJKLMNOPQRST";
            item.m_bmPic1 = new Bitmap(12, 12);
            ItemInTransDropDownForm office = new ItemInTransDropDownForm();
            office.m_strItem = "Office";
            // Office goes in at index 0 and the 20-character item at index 1.
            widget.AP.Add(office);
            widget.AP.Add(item);
            int nRaised = 0;
            widget.SelectedIndexChanged += delegate { nRaised++; };

            // The private click handler opens the drop-down form that the widget keeps in its frm
            // field.
            Invoke(widget, "imageBtnAP_Click", widget.imageBtnAP, EventArgs.Empty);
            TransDropDownForm list = (TransDropDownForm)Field(widget, "frm");
            Assert.True(list.Visible);
            // A click on the second row (rows are 20 pixels high, after a 1-pixel border).
            Invoke(list, "OnMouseUp", Mouse(30, 30));

            // Row 0 covers y 1 to 20 and row 1 covers y 21 to 40, so y = 30 selects index 1.
            Assert.Equal(1, list.SelectedIndex);
            Assert.False(list.Visible);
            Assert.Equal(1, widget.SelectedIndex);
            Assert.Equal(1, nRaised);
            // The 20-character name is cut to its first 13 characters plus three dots, 16
            // characters in all.
            Assert.Equal("ABCDEFGHIJKLM...", widget.labelAP.Text);
            // The picked item's bitmap becomes the widget's image as the same object, not a copy.
            Assert.Same(item.m_bmPic1, ((PictureBox)Field(widget, "pictureImage1")).Image);
            Assert.False(((Control)Field(widget, "buttonClose")).Visible);

            // A new entry keeps the picked one where it is: same index, no event.
            ItemInTransDropDownForm guest = new ItemInTransDropDownForm();
            guest.m_strItem = "Guest";
            widget.AP.Add(guest);
            // Guest is appended at index 2, after the picked entry, so the selection index stays 1
            // and SelectedIndexChanged is not raised again.
            Assert.Equal(1, widget.SelectedIndex);
            Assert.Equal(1, nRaised);
        }
    }

    [Fact]
    public void IconDragMovesTheWidget_ClickWithoutDragAsksTheFrameworkToLaunch()
    {
        // A scratch folder for user32.log, so the test can tell whether a window lookup happened.
        string szDir = Path.Combine(Path.GetTempPath(), "widget-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(szDir);
        Environment.SetEnvironmentVariable("WIN32_STUB_DIR", szDir);
        string szLog = Path.Combine(szDir, "user32.log");
        try
        {
            using (eNMWidget widget = new eNMWidget())
            {
                PictureBox icon = (PictureBox)Field(widget, "pictureIcon");
                widget.Show();
                widget.Location = new Point(100, 100);

                // Press, move by (5,2), then the click that ends a drag: the widget moves, nothing is launched.
                widget.mouseDownOnAPIcon(icon, Mouse(10, 10));
                widget.mouseMoveOnAPIcon(icon, Mouse(15, 12));
                widget.callAP(icon, EventArgs.Empty);
                widget.mouseUpOnAPIcon(icon, Mouse(15, 12));
                // The widget moves by the pointer delta, (15 − 10, 12 − 10) = (5, 2), from (100,
                // 100) to (105, 102).
                Assert.Equal(new Point(105, 102), widget.Location);
                // No user32.log means the click that ended the drag made no window lookup.
                Assert.False(File.Exists(szLog));

                // Press and click without moving: the framework's window is looked up (its stand-in finds none).
                widget.mouseDownOnAPIcon(icon, Mouse(10, 10));
                // Press and release at the same point, so callAP counts as a click rather than the
                // end of a drag.
                widget.callAP(icon, EventArgs.Empty);
                widget.mouseUpOnAPIcon(icon, Mouse(10, 10));
                // Exactly one line, so one FindWindow call with a null class name and the
                // framework's window title was made.
                Assert.Equal(new[] { "FindWindow (null)|Alririo Empowering Technology" }, File.ReadAllLines(szLog));
                Assert.Equal(new Point(105, 102), widget.Location);
            }
        }
        finally
        {
            // Removed in finally so a failed assertion still leaves no folder behind.
            Directory.Delete(szDir, true);
        }
    }
}
