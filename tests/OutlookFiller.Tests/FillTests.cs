/*
 * Runs Form1's fill handler over a temporary mail tree and checks the store text files that the
 * Redemption classes write, where each saved item is one tab-separated line. Each test builds
 * files under Folder, picks a target radio button with NewForm, calls Harness.Fill, and then reads
 * the store through Harness.Items or the form's txtLog. SetUp derives every path from
 * REDEMPTION_DEFAULT_PST, which NewFolder has just pointed into the test's own folder. TearDown
 * then removes mail, logs and stores together.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using NUnit.Framework;
using WindowsApplication1;
using static Harness;

// Start Fill: a folder tree of saved mail into the stand-in Outlook store, through Form1.
public class FillTests
{
    /// <summary>
    /// The Date header is at +0000, so the sent time written to the store is that instant shown in
    /// local time.
    /// </summary>
    const string Eml = "From: Ann Lee <ann@example.org>\nTo: bob@example.org\nSubject: Lunch plans\nDate: Tue, 03 Nov 2026 12:00:00 +0000\n\nSee you at noon.\n";

    string mail;
    string pstFolder;
    string defaultPst;
    string newPst;

    [SetUp]
    public void SetUp()
    {
        // Must run first: it replaces Folder and sets REDEMPTION_DEFAULT_PST, which the next lines
        // read back.
        NewFolder();
        mail = Directory.CreateDirectory(Path.Combine(Folder, "mail")).FullName;
        defaultPst = Environment.GetEnvironmentVariable("REDEMPTION_DEFAULT_PST");
        // Folder/pst is where Logon makes the directory, and the numbered Restore PST files are
        // expected beside the default store there.
        pstFolder = Path.GetDirectoryName(defaultPst);
        // The first new store of a run is expected to be named "Restore PST (1", and its file is
        // that name plus .pst.
        newPst = Path.Combine(pstFolder, "Restore PST (1.pst");
    }

    [TearDown]
    public void TearDown()
    {
        Directory.Delete(Folder, true);
    }

    // A Form1 made but not shown, with the given target chosen.
    static Form1 NewForm(string target = "rbtnCreateNewPST")
    {
        Form1 form = new Form1();
        // A name that matches no field makes Get throw.
        Get<RadioButton>(form, target).Checked = true;
        return form;
    }

    static void Check(Form1 form, string box, bool value)
    {
        Get<CheckBox>(form, box).Checked = value;
    }

    [Test]
    public void NewPstTakesTheTreeAndNamesTheNextStoreRestorePst()
    {
        File.WriteAllText(Path.Combine(mail, "lunch.eml"), Eml);
        // notes.txt holds the same mail text but must not become an item, and empty.eml must get
        // the log entry 3.0.
        File.WriteAllText(Path.Combine(mail, "notes.txt"), Eml);
        File.WriteAllText(Path.Combine(mail, "empty.eml"), "");
        string sub = Directory.CreateDirectory(Path.Combine(mail, "Work")).FullName;
        File.Copy(Data("report.msg"), Path.Combine(sub, "report.msg"));
        File.Copy(Data("legacy.sbd"), Path.Combine(sub, "legacy.sbd"));
        Form1 form = NewForm();

        var dialogs = Fill(form, mail);

        // Dialogs are recorded as "caption|text", and the last one is the completion message.
        Assert.That(dialogs.Last(), Is.EqualTo("Done!|I hope that worked well :)"));
        string[] lines = File.ReadAllLines(newPst);
        // In C# source "\\\\" is two backslashes, so this is the folder line \\Restore PST (1\Root
        // Folder\Work: the store root, then Root Folder, then the subfolder.
        Assert.That(lines, Does.Contain("\\\\Restore PST (1\\Root Folder\\Work"));
        string[] items = Items(newPst);
        // Exactly three items are expected: lunch.eml, report.msg and legacy.sbd. notes.txt and
        // empty.eml add none.
        Assert.That(items, Has.Length.EqualTo(3));
        // The match stops at the tab after the sender address, so the folder, the prefixed subject
        // and the sender must match exactly, while the times go unchecked.
        Assert.That(items, Has.One.StartsWith("\\\\Restore PST (1\\Root Folder\t[Outlook Filler] Lunch plans\tAnn Lee\tann@example.org\t"));
        Assert.That(items, Has.One.StartsWith("\\\\Restore PST (1\\Root Folder\\Work\t[Outlook Filler] Quarterly report\tCarl Diaz\tcarl@example.net\t"));
        Assert.That(items, Has.One.StartsWith("\\\\Restore PST (1\\Root Folder\\Work\t[Outlook Filler] Old project notes\tDana Hsu\tdana@example.com\t"));
        Assert.That(Get<TextBox>(form, "txtLog").Text, Does.Contain(Path.Combine(mail, "empty.eml") + " 3.0 Deleted from Restoring Folder"));

        // A fresh form on the same mail makes the next store, numbered 2, rather than reusing
        // store 1.
        Fill(NewForm(), mail);
        Assert.That(Items(Path.Combine(pstFolder, "Restore PST (2.pst")), Has.Length.EqualTo(3));
        // A store whose name came out empty would be the file .pst in this folder.
        Assert.That(File.Exists(Path.Combine(pstFolder, ".pst")), Is.False);
    }

    [Test]
    public void RootFolderTargetTakesTheEmptyNameThenRetriesWithANumber()
    {
        File.WriteAllText(Path.Combine(mail, "lunch.eml"), Eml);

        Fill(NewForm("rbDefStoreRootFolder"), mail);
        // On the second run the default root already holds a folder named "". RDOFolders.Add then
        // throws its collision COMException, and the form is expected to retry with a numbered
        // name.
        Fill(NewForm("rbDefStoreRootFolder"), mail);

        string[] items = Items(defaultPst);
        // \\Outlook\ then a tab. The store name Outlook comes from Outlook.pst, and the folder
        // name after the last backslash is empty.
        Assert.That(items[0], Does.StartWith("\\\\Outlook\\\t"));
        // The retried name is "Root Folder 1" followed by two spaces, matched exactly up to the
        // tab.
        Assert.That(items[1], Does.StartWith("\\\\Outlook\\Root Folder 1  \t"));
    }

    [TestCase("rbDefaultFolderInbox")]
    [TestCase("rbSelectedInbox")]
    public void InboxTargetsFillAFolderUnderTheDefaultInbox(string target)
    {
        File.WriteAllText(Path.Combine(mail, "lunch.eml"), Eml);

        Fill(NewForm(target), mail);

        // Both targets put the item in a folder named "" under the Inbox that each store creates
        // when it opens.
        Assert.That(Items(defaultPst), Has.One.StartsWith("\\\\Outlook\\Inbox\\\t[Outlook Filler] Lunch plans\t"));
    }

    [Test]
    public void UnixToDosImportsThroughATempFileThatIsDeleted()
    {
        string temp = Directory.CreateDirectory(Path.Combine(Folder, "temp")).FullName;
        // On Unix, Path.GetTempPath follows TMPDIR, so temp files from the conversion land here,
        // and the last assertion checks that none are left.
        Environment.SetEnvironmentVariable("TMPDIR", temp);
        File.WriteAllText(Path.Combine(mail, "lunch.eml"), Eml);
        Form1 form = NewForm();
        Check(form, "chkConvertUnixToDOS", true);
        try
        {
            Fill(form, mail);
        }
        finally
        {
            // This is reset even when Fill fails, because later tests' NewFolder builds on
            // Path.GetTempPath and this folder goes with TearDown.
            Environment.SetEnvironmentVariable("TMPDIR", null);
        }

        Assert.That(Items(newPst), Has.One.Contains("\t[Outlook Filler] Lunch plans\tAnn Lee\t"));
        Assert.That(Directory.GetFiles(temp), Is.Empty);
    }

    /// <summary>
    /// With true, the MSG is first tried as RFC822, fails with log 2.7 and still imports. With
    /// false, it goes straight to MSG with log 2.12.
    /// </summary>
    [TestCase(true, "2.7 Initial Import Failed")]
    [TestCase(false, "2.12 MSG file created")]
    public void MsgIsTriedAsRfcFirstOnlyWithTheOption(bool msgAsRfc, string route)
    {
        File.Copy(Data("report.msg"), Path.Combine(mail, "report.msg"));
        Form1 form = NewForm();
        Check(form, "chkMSGasRFC", msgAsRfc);

        Fill(form, mail);

        Assert.That(Items(newPst), Has.One.Contains("\t[Outlook Filler] Quarterly report\tCarl Diaz\t"));
        Assert.That(Get<TextBox>(form, "txtLog").Text, Does.Contain(route));
    }

    [Test]
    public void MisnamedFilesFallBackToTheOtherFormat()
    {
        // Each file holds the other format's content. RDOMail.Import throws on the wrong format,
        // so each item can only come from the fallback.
        File.WriteAllText(Path.Combine(mail, "lunch.msg"), Eml);
        File.Copy(Data("report.msg"), Path.Combine(mail, "report.eml"));
        Form1 form = NewForm();

        Fill(form, mail);

        string log = Get<TextBox>(form, "txtLog").Text;
        Assert.That(log, Does.Contain("lunch.msg 2.13 MSG file Import Failed, EML file created"));
        Assert.That(log, Does.Contain("report.eml 2.7 Initial Import Failed"));
        Assert.That(Items(newPst), Has.Length.EqualTo(2));
    }

    [Test]
    public void SentDateOptionMakesTheReceivedTimeTheSentTime()
    {
        File.WriteAllText(Path.Combine(mail, "lunch.eml"), Eml);
        // The sortable "s" format is what RDOMail.Save writes for both times.
        string sent = new DateTime(2026, 11, 3, 12, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("s");
        Form1 form = NewForm("rbDefStoreRootFolder");
        // The first run keeps the option as the form starts. The items[0] checks show that this
        // default copies the sent time into the received time.
        Fill(form, mail);
        Check(form, "chkUseSentDateAsReceviedDate", false);
        Fill(form, mail);

        // The fields of an item line are 0 folder path, 1 subject, 2 sender name, 3 address, 4
        // sent, 5 received, then Cc and Bcc.
        string[][] items = Items(defaultPst).Select(l => l.Split('\t')).ToArray();
        Assert.That(items[0][4], Is.EqualTo(sent));
        Assert.That(items[0][5], Is.EqualTo(sent));
        // With the option off, the received time is when the item was made, so it is only compared
        // to now within five minutes.
        Assert.That(DateTime.Parse(items[1][5]), Is.EqualTo(DateTime.Now).Within(TimeSpan.FromMinutes(5)));
    }

    [Test]
    public void LogToFileAppendsEachRun()
    {
        File.WriteAllText(Path.Combine(mail, "lunch.eml"), Eml);
        string logFile = Path.Combine(Folder, "run.log");
        Form1 form = NewForm();
        Check(form, "chkLogToFile", true);
        Get<TextBox>(form, "txtLogFileName").Text = logFile;

        Fill(form, mail);
        Fill(form, mail);

        string log = File.ReadAllText(logFile);
        // Two runs give two STARTED... markers and therefore three parts. A log overwritten by the
        // second run would give two.
        Assert.That(log.Split(new[] { "STARTED..." }, StringSplitOptions.None), Has.Length.EqualTo(3));
        Assert.That(log, Does.Contain("lunch.eml 2.6 EML file created"));
        Assert.That(Get<TextBox>(form, "txtLog").Text, Does.Contain("Email Location - " + mail));
    }

    [Test]
    public void PstPastTheSizeLimitRollsOverAndRebuildsTheFolderChain()
    {
        // The FIFO mail file: reading it waits for a writer, which first makes the run's PST
        // sparse past 1,750,000,000 bytes. The writer is another process, as Mono would refuse to
        // share the FIFO between two of its own streams. It lies in a folder inside the second of
        // three siblings that TraverseFolder visits: that chain must not take in the first one's
        // name, and the third sibling, visited after the rollover, must go to the new PST too.
        foreach (string name in new[] { "Alpha", "Beta", "Gamma" })
        {
            Directory.CreateDirectory(Path.Combine(mail, name));
        }
        // Siblings are picked by their index in the order GetDirectories returns, not by name.
        DirectoryInfo[] siblings = new DirectoryInfo(mail).GetDirectories();
        // The FIFO is named lunch.eml, so Fill reads it as EML mail.
        string fifo = Path.Combine(Directory.CreateDirectory(Path.Combine(siblings[1].FullName, "Inner")).FullName, "lunch.eml");
        string text = Path.Combine(Folder, "lunch.txt");
        File.WriteAllText(text, Eml);
        File.WriteAllText(Path.Combine(siblings[2].FullName, "lunch.eml"), Eml);
        // This waits so the FIFO exists before the writer opens it.
        Process.Start("mkfifo", fifo).WaitForExit();
        // In sh -c, $0 is the FIFO, $1 the new PST and $2 the text file. Only the PST path is
        // quoted, since its name holds spaces and a parenthesis. exec 3>$0 blocks until Fill opens
        // the FIFO, so the truncate to 1,750,000,001 bytes happens while that PST exists. cat then
        // feeds the mail, and end-of-file follows when the shell exits.
        Process writer = Process.Start("sh", "-c \"exec 3>$0; truncate -s 1750000001 \\\"$1\\\"; cat $2 >&3\" " + fifo + " \"" + newPst + "\" " + text);

        Form1 form = NewForm();
        Fill(form, mail);
        // The writer only ends after its data has been read.
        writer.WaitForExit();

        Assert.That(Get<TextBox>(form, "txtLog").Text, Does.Contain("lunch.eml 2.6 EML file created"));
        string[] rebuilt = File.ReadAllLines(Path.Combine(pstFolder, "Restore PST (2.pst"));
        // The folder chain of the second sibling is rebuilt in store 2.
        Assert.That(rebuilt, Does.Contain("\\\\Restore PST (2\\Root Folder\\" + siblings[1].Name + "\\Inner"));
        // No folder line nests the second sibling under the first.
        Assert.That(rebuilt, Has.None.Contains(siblings[0].Name + "\\" + siblings[1].Name));
        // The third sibling, visited after the rollover, saves its item into store 2.
        Assert.That(rebuilt, Has.One.StartsWith("\\\\Restore PST (2\\Root Folder\\" + siblings[2].Name + "\t[Outlook Filler] Lunch plans\t"));
    }

    [Test]
    public void DefaultPstFolderIsTheFolderOfTheDefaultStore()
    {
        Form1 form = new Form1();
        try
        {
            Call(form, "menuItem7_Click", form, EventArgs.Empty);
        }
        catch (System.ComponentModel.Win32Exception)
        {
            // Mono here can't open a folder in the shell.
        }

        // This is the directory of the default store, Folder/pst.
        Assert.That(Get<string>(form, "theDefaultPstPath"), Is.EqualTo(pstFolder));
    }
}
