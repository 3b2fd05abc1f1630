/*
 * Runs xUnit tests that check PrinterInfoList, MainForm and ChooseModel. The constructor gives
 * each test a fresh temporary folder as the current directory, and Dispose restores the old one.
 * The printers.txt and ports.txt files written there are what PrinterInfoList reads.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LabelSowftwarePackage;
using Xunit;

// The tests change the process's current directory and PATH.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests : IDisposable
{
    readonly string m_OldDirectory = Environment.CurrentDirectory;
    /// <summary>
    /// This goes four directories up from the test assembly's base directory to reach the stubs
    /// folder.
    /// </summary>
    readonly string m_Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

    public Tests()
    {
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = m_OldDirectory;
    }

    [Fact]
    public void PrinterListKeepsFileOrder()
    {
        File.WriteAllText("printers.txt", "Zebra\tUSB001\nAlpha\tLPT1\n");
        PrinterInfoList list = new PrinterInfoList();

        // GetPrinterList returns the number of printers, here the two non-empty lines.
        Assert.Equal(2, list.GetPrinterList());
        Assert.Equal(new[] { "Zebra", "Alpha" }, list.PrinterName);
        Assert.Equal(new[] { "USB001", "LPT1" }, list.PortName);
    }

    [Fact]
    public void PortListIsSorted()
    {
        File.WriteAllText("ports.txt", "USB001\nCOM3\nLPT1\n");
        PrinterInfoList list = new PrinterInfoList();

        Assert.Equal(3, list.GetPortList());
        Assert.Equal(new[] { "COM3", "LPT1", "USB001" }, list.AllPortList);
    }

    [Fact]
    public void EmptyOrMissingFilesGiveCountZero()
    {
        File.WriteAllText("printers.txt", "");
        PrinterInfoList list = new PrinterInfoList();

        Assert.Equal(0, list.GetPrinterList());
        // No ports.txt is written, so the port list is empty too. Count then reflects this last
        // call.
        Assert.Equal(0, list.GetPortList());
        Assert.Equal(0, list.Count);
    }

    [Fact]
    public void MainFormListsPrintersAndPortsAndOpensChooseModel()
    {
        File.WriteAllText("printers.txt", "SLP-D220\tUSB001\n");
        File.WriteAllText("ports.txt", "USB001\nCOM3\n");
        string dialog = null;

        using (MainForm form = new MainForm(new string[0]))
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
        {
            // Show raises Load, which fills both lists before the asserts run.
            form.Show();
            Assert.Equal(new object[] { "SLP-D220 (USB001)" }, ((ListBox)Find(form, "lstPrinter")).Items.Cast<object>());
            Assert.Equal(new object[] { "COM3", "USB001" }, ((ListBox)Find(form, "lstPort")).Items.Cast<object>());

            // ShowDialog blocks in its own message loop, and the timer still ticks inside it. Each
            // tick takes the newest open form. If that form is a ChooseModel, the tick records its
            // title and closes it, which lets PerformClick return.
            timer.Tick += delegate
            {
                Form open = Application.OpenForms[Application.OpenForms.Count - 1];
                if (open is ChooseModel)
                {
                    dialog = open.Text;
                    open.Close();
                }
            };
            timer.Start();
            ((Button)Find(form, "btnInstallDriver")).PerformClick();
        }

        // dialog stays null if no tick ever saw a ChooseModel.
        Assert.Equal("Select the Model", dialog);
    }

    [Fact]
    public void ChooseModelStartsTheChosenInstallerInItsFolder()
    {
        Environment.CurrentDirectory = m_Stubs;
        string oldPath = Environment.GetEnvironmentVariable("PATH");
        // Both driver folders are put ahead of the existing PATH, joined with ':', the separator
        // on Unix-like systems.
        Environment.SetEnvironmentVariable("PATH", m_Stubs + "/WindowsDriver/D220:" + m_Stubs + "/WindowsDriver/D223:" + oldPath);
        string log = Path.Combine(m_Stubs, "WindowsDriver/D223/install.log");
        // The old log is removed so that a log found later must come from this run.
        File.Delete(log);

        try
        {
            using (ChooseModel form = new ChooseModel())
            {
                form.Show();
                ((ComboBox)Find(form, "cmbPrinterModel")).SelectedIndex = 1;
                ((Button)Find(form, "simpleButton1")).PerformClick();
            }

            // No item selected, as after editing the text: OK starts nothing.
            using (ChooseModel form = new ChooseModel())
            {
                form.Show();
                ((ComboBox)Find(form, "cmbPrinterModel")).SelectedIndex = -1;
                ((Button)Find(form, "simpleButton1")).PerformClick();
            }

            // The installer runs as a separate process, so this polls up to 100 times at 100 ms,
            // which is ten seconds.
            for (int i = 0; i < 100 && !File.Exists(log); i++)
            {
                Thread.Sleep(100);
            }

            Assert.Contains("SLP-D223", File.ReadAllText(log));
            // No D220 log shows that neither index 1 nor the empty selection started the D220
            // installer.
            Assert.False(File.Exists(Path.Combine(m_Stubs, "WindowsDriver/D220/install.log")));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", oldPath);
            File.Delete(log);
        }
    }

    static Control Find(Form form, string name)
    {
        // This searches only direct children and takes the first match. It throws if no control
        // has that name.
        return form.Controls.Find(name, false)[0];
    }
}
