// Stand-in for the printer vendor's library, which asks the Windows print spooler; neither can be
// had here. It plays the spooler with plain text files in the current directory: printers.txt, a
// printer a line as its name, a tab and its port, and ports.txt, a port a line. A missing file
// means none. It writes them in the '^'-separated form that PrinterInfoList reads.
using System;
using System.IO;

namespace LabelSowftwarePackage
{
    static class SeltetecLibrary
    {
        public static int GetPrinterList()
        {
            return WriteList("printers.txt", System.Environment.SystemDirectory + @"\LSPData.dat");
        }

        public static int GetPortList()
        {
            return WriteList("ports.txt", Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\PortData.dat");
        }

        // Every field of every line is written followed by '^'; returns the number of lines.
        static int WriteList(string strSource, string strTarget)
        {
            string[] lines = File.Exists(strSource) ? Array.FindAll(File.ReadAllLines(strSource), line => line.Length > 0) : new string[0];
            string strInfo = "";

            foreach (string line in lines)
            {
                strInfo += line.Replace('\t', '^') + "^";
            }

            File.WriteAllText(strTarget, strInfo);
            return lines.Length;
        }
    }
}
