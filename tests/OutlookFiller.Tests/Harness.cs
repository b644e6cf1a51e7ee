/*
 * Shared test support: a SetUpFixture outside any namespace, which NUnit runs once for the whole
 * assembly, moves Mono's registry into a temporary folder. Its static helpers reach Form1's
 * private members by reflection, answer dialogs and read store files. Each fixture calls NewFolder
 * in SetUp before any test reads Folder or REDEMPTION_DEFAULT_PST.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;
using WindowsApplication1;

// Every test gets its own folder, a default PST inside it and the registry keys the installer made.
[SetUpFixture]
public class Harness
{
    /// <summary>
    /// NewFolder sets this per test, and it stays valid only until the next call.
    /// </summary>
    public static string Folder;
    static string registry;

    [OneTimeSetUp]
    public void Registry()
    {
        registry = Path.Combine(Path.GetTempPath(), "outlook-filler-registry-" + Guid.NewGuid());
        // Mono keeps its registry in files under MONO_REGISTRY_PATH, so once this is set the run's
        // registry reads and writes go to this folder.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        // CurrentVersion opens the last key with OpenSubKey, which returns null for a key that
        // doesn't exist.
        foreach (string key in new[] { "SOFTWARE\\Classes\\GarroVan", "SOFTWARE\\GarroVan\\CurVer\\CurrentVersion", "SOFTWARE\\Microsoft\\Windows\\CurrentVersion" })
        {
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key);
        }
    }

    [OneTimeTearDown]
    public void RemoveRegistry()
    {
        Directory.Delete(registry, true);
    }

    public static void NewFolder()
    {
        Folder = Path.Combine(Path.GetTempPath(), "outlook-filler-" + Guid.NewGuid());
        Directory.CreateDirectory(Folder);
        // Only the path is set here: RDOSession.Logon creates the directory and RDOPstStore
        // creates the file.
        Environment.SetEnvironmentVariable("REDEMPTION_DEFAULT_PST", Path.Combine(Folder, "pst", "Outlook.pst"));
    }

    public static RegistryKey CurrentVersion()
    {
        return Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion", true);
    }

    public static object Call(object form, string method, params object[] args)
    {
        try
        {
            // The method is always looked up on Form1, whatever object is passed.
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(form, args);
        }
        catch (TargetInvocationException ex)
        {
            // Rethrows the handler's own exception so tests can catch its real type, as FillTests
            // does with Win32Exception.
            throw ex.InnerException;
        }
    }

    public static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    // Runs the action while a timer answers OK to every dialog it opens (or closes it); returns
    // "caption|text" of each.
    public static List<string> Dialogs(Action action)
    {
        List<string> seen = new List<string>();
        // A Windows Forms timer ticks only while a message loop runs. A modal dialog's loop
        // provides one, so ticks fire while action waits in ShowDialog.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // ToList copies the list because clicking or closing changes OpenForms. Form1 windows
            // are skipped.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
            {
                // Forms without a msgbox_text field are recorded with empty text.
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add(dialog.Text + "|" + (text == null ? "" : text.GetValue(dialog)));
                Button ok = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                if (ok != null)
                {
                    ok.PerformClick();
                }
                else
                {
                    dialog.Close();
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            // The timer is stopped even if action throws.
            timer.Stop();
        }
        return seen;
    }

    // Start Fill over the mail folder, as the button does; returns the dialogs it showed.
    public static List<string> Fill(Form1 form, string mailFolder)
    {
        // The path goes into the box before the click handler runs.
        Get<TextBox>(form, "txtInPath").Text = mailFolder;
        return Dialogs(() => Call(form, "button1_Click", form, EventArgs.Empty));
    }

    // The item lines of a store file (folder lines hold no tab).
    public static string[] Items(string pstFile)
    {
        // Folder lines never hold a tab, since RDOPstStore.Write turns tabs inside a field into
        // spaces.
        return File.ReadAllLines(pstFile).Where(l => l.Contains("\t")).ToArray();
    }

    public static string Data(string name)
    {
        // The data folder sits beside the test assembly.
        return Path.Combine(TestContext.CurrentContext.TestDirectory, "data", name);
    }
}
