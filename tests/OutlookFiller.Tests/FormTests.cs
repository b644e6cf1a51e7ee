/*
 * Exercises Form1's own window behaviour by calling its private handlers with Harness.Call and
 * reading its controls with Harness.Get. Harness.Dialogs answers every dialog the handlers open
 * and records each one as "caption|text". Registry tests use the file-backed registry that Harness
 * creates once per run, so values one test writes are still there for the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using WindowsApplication1;
using static Harness;

// What the window itself does: start, tips, path box, registry and the View menu's messages.
public class FormTests
{
    [SetUp]
    public void SetUp()
    {
        // Each test gets a fresh Folder and default PST path.
        NewFolder();
    }

    [TearDown]
    public void TearDown()
    {
        Directory.Delete(Folder, true);
    }

    [Test]
    public void StartShowsTrialDialogThenLimitedTrialMessageAndEnds()
    {
        Form1 form = new Form1();
        // Showing the form runs its start-up, which raises the trial dialog and then a message
        // box, and the Dialogs timer answers both.
        var dialogs = Dialogs(() =>
        {
            try
            {
                form.Show();
            }
            catch (NullReferenceException)
            {
                // Mono goes on to set the menu of the window that Application.Exit destroyed.
            }
            // Takes up the quit message that Application.Exit left for the next message loop.
            Application.DoEvents();
        });

        // The trial dialog is a plain Form with no msgbox_text field, so its recorded text is
        // empty and its caption is the program name plus " - Trial".
        Assert.That(dialogs[0], Does.EndWith(" - Trial|"));
        // After it comes exactly one message box, with an empty caption.
        Assert.That(dialogs.Skip(1), Is.EqualTo(new[] { "|This program has a limited trial, please contact us for a full version." }));
        // The window has closed itself and left no form open.
        Assert.That(form.IsDisposed, Is.True);
        Assert.That(Application.OpenForms.Count, Is.EqualTo(0));
    }

    [Test]
    public void TipsStepWrapCloseAndToggle()
    {
        Form1 form = new Form1();
        Label title = Get<Label>(form, "lblTipTitle");
        // Eight steps forward from the first tip land on Tip 1 again, as eight tips shown in a
        // cycle would.
        for (int i = 0; i < 8; i++)
        {
            Call(form, "btnNextTip_Click", form, EventArgs.Empty);
        }
        Assert.That(title.Text, Is.EqualTo("Tip 1"));
        // Stepping back from Tip 1 wraps to Tip 8.
        Call(form, "btnPreviousTip_Click", form, EventArgs.Empty);
        Assert.That(title.Text, Is.EqualTo("Tip 8"));
        Call(form, "btnPreviousTip_Click", form, EventArgs.Empty);
        Assert.That(title.Text, Is.EqualTo("Tip 7"));

        SplitContainer split = Get<SplitContainer>(form, "splitContainer1");
        // Closing collapses the tips panel, and menuItem8 brings it back.
        Call(form, "btnCloseTips_Click", form, EventArgs.Empty);
        Assert.That(split.Panel1Collapsed, Is.True);
        Call(form, "menuItem8_Click", form, EventArgs.Empty);
        Assert.That(split.Panel1Collapsed, Is.False);
    }

    [Test]
    public void PathBoxIsGreenForAFolderAndRoseOtherwise()
    {
        Form1 form = new Form1();
        TextBox path = Get<TextBox>(form, "txtInPath");
        path.Text = Folder;
        // An existing folder turns the box LightGreen, and a missing path turns it MistyRose.
        Assert.That(path.BackColor, Is.EqualTo(System.Drawing.Color.LightGreen));
        path.Text = Path.Combine(Folder, "missing");
        Assert.That(path.BackColor, Is.EqualTo(System.Drawing.Color.MistyRose));
    }

    [Test]
    public void BrowsePutsTheChosenFolderInThePathBox()
    {
        Form1 form = new Form1();
        TextBox path = Get<TextBox>(form, "txtInPath");
        path.Text = Folder;

        // The folder dialog is answered with OK, which leaves the box at Folder with a backslash
        // added and still green.
        Dialogs(() => Call(form, "btnBrowseOutputPath_Click", form, EventArgs.Empty));

        Assert.That(path.Text, Is.EqualTo(Folder + "\\"));
        Assert.That(path.BackColor, Is.EqualTo(System.Drawing.Color.LightGreen));
    }

    [Test]
    public void AboutNamesTheProgramAndItsVersion()
    {
        // The handler is called with a null sender. The expected text uses the current year, so it
        // stays valid.
        var dialogs = Dialogs(() => Call(new Form1(), "menuItem12_Click", null, EventArgs.Empty));

        Assert.That(dialogs, Is.EqualTo(new[] { "About Us|OutlookFiller (2.0.0.0)\n\nCopyright (C) " + DateTime.Now.Year + " ZenteRio. All Rights Reserved." }));
    }

    [Test]
    public void SavedPathComesBackFromTheRegistry()
    {
        Form1 first = new Form1();
        Get<TextBox>(first, "txtInPath").Text = Folder;
        // The first form writes the path, and a second form reads it back.
        Call(first, "StoreRegistryValues");

        Form1 second = new Form1();
        var dialogs = Dialogs(() => Call(second, "GetRegistryValues"));
        Assert.That(Get<TextBox>(second, "txtInPath").Text, Is.EqualTo(Folder));
        // Reading a stored path shows no dialog.
        Assert.That(dialogs, Is.Empty);
    }

    /// <summary>
    /// Two TryLeft/App pairs, one equal and one unequal, that the form treats as tampered.
    /// </summary>
    [TestCase("16", "16")]
    [TestCase("5", "4")]
    public void TamperedTrialCounterResetsToZero(string tryLeft, string app)
    {
        // The values are written as strings, the type the last assertions read back.
        CurrentVersion().SetValue("TryLeft", tryLeft);
        CurrentVersion().SetValue("App", app);
        Form1 form = new Form1();

        var dialogs = Dialogs(() => Call(form, "GetRegistryValues"));

        Assert.That(dialogs, Has.Some.StartsWith("Trial Reminder|Your trial has expired."));
        // The in-memory counter and both registry values all end at zero.
        Assert.That(Get<int>(form, "TryLeft"), Is.EqualTo(0));
        Assert.That(CurrentVersion().GetValue("TryLeft"), Is.EqualTo("0"));
        Assert.That(CurrentVersion().GetValue("App"), Is.EqualTo("0"));
    }

    [Test]
    public void ViewMenuTellsOfAWrongPathAndAMissingLog()
    {
        Form1 form = new Form1();
        Get<TextBox>(form, "txtInPath").Text = Path.Combine(Folder, "missing");
        Get<TextBox>(form, "txtLogFileName").Text = Path.Combine(Folder, "missing.txt");

        var dialogs = Dialogs(() =>
        {
            // menuItem5 checks the restore folder and menuItem6 checks the log file, and each
            // shows one message.
            Call(form, "menuItem5_Click", form, EventArgs.Empty);
            Call(form, "menuItem6_Click", form, EventArgs.Empty);
        });

        Assert.That(dialogs, Is.EqualTo(new[]
        {
            "|Restore Folder: Path is Invalid. Please correct your Restoring Folder Path.",
            "Folder path is Invalid:|Log File not in fated place. Please checck your LogFile Name\r\nThe Save and Restart your Restore"
        }));
    }
}
