/*
 * Gathers the installed printers with their ports, and the available ports, through
 * SeltetecLibrary calls that return a count. It then reads the entries from .dat files in the
 * system directory. Each file is read byte by byte into a string, one char per byte, and split on
 * '^' separators for exactly the returned number of entries. Both methods write the shared Count,
 * so it holds the result of whichever method ran last. Lists are cleared at the start of a call
 * and replaced with new ones only when the count is non-zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LabelSowftwarePackage
{
    class PrinterInfoList
    {
        [DllImport("kernel32.dll", EntryPoint = "GetSystemDirectoryA", SetLastError = true)]
        static extern int GetSystemDirectoryA(string lpBuffer, int nSize);
            
        int m_nCount;
        /// <summary>
        /// Each of the three lists stays null until its method's library call returns a non-zero
        /// count.
        /// </summary>
        List<string> m_PrinterName = null;
        List<string> m_PortNameOfPrinter = null;
        List<string> m_PortList = null;

        public List<string> AllPortList
        {
            get
            {
                return m_PortList;
            }
        }

        public List<string> PrinterName
        {
            get
            {
                return m_PrinterName;
            }
        }

        public List<string> PortName
        {
            get
            {
                return m_PortNameOfPrinter;
            }
        }

        public int Count
        {
            get
            {
                return m_nCount;
            }
        }


        /// <summary>
        /// Any existing LSPData.dat is deleted before the library call, and the same path is opened
        /// once the call reports printers. Entries are read as name^port^ pairs: for a count of 2
        /// and data "A^USB001^B^LPT1^", the names become [A, B] and the ports [USB001, LPT1].
        /// </summary>
        public int GetPrinterList()
        {
            if (m_PrinterName != null)
            {
                m_PrinterName.Clear();
            }

            if (m_PortNameOfPrinter != null)
            {
                m_PortNameOfPrinter.Clear();
            }

            string strPath = System.Environment.SystemDirectory;

            strPath += @"\LSPData.dat";

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(strPath);

            if (fileInfo.Exists)
            {
                fileInfo.Delete();
            }
            
            m_nCount = SeltetecLibrary.GetPrinterList();

            if (m_nCount == 0)
            {
                return m_nCount;
            }
            else
            {
                System.IO.FileStream file = new System.IO.FileStream(strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                m_PrinterName = new List<string>(m_nCount);
                m_PortNameOfPrinter = new List<string>(m_nCount);

                string strInfo = "";

                for (int i = 0; i < file.Length; i++)
                {
                    strInfo += Convert.ToChar(file.ReadByte());
                }

                for (int i = 0; i < m_nCount; i++)
                {
                    // Each field must end with '^'. A missing separator gives -1 here, and
                    // Substring then throws.
                    int nPos = strInfo.IndexOf("^");
                    m_PrinterName.Add(strInfo.Substring(0, nPos));
                    strInfo = strInfo.Substring(nPos + 1, strInfo.Length - nPos - 1);
                    nPos = strInfo.IndexOf("^");
                    m_PortNameOfPrinter.Add(strInfo.Substring(0, nPos));
                    strInfo = strInfo.Substring(nPos + 1, strInfo.Length - nPos - 1);
                }

                file.Close();

                return m_nCount;
            }
        }

        public int GetPortList()
        {
            if (m_PortList != null)
            {
                m_PortList.Clear();
            }

            // Unlike GetPrinterList, this method does not delete PortData.dat first, and it takes
            // the path from the System special folder.
            m_nCount = SeltetecLibrary.GetPortList();

            if (m_nCount == 0)
            {
                return m_nCount;
            }
            else
            {
                string strFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.System); 
                strFolderPath += @"\PortData.dat";

                System.IO.FileStream file = new System.IO.FileStream(strFolderPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                m_PortList = new List<string>(m_nCount);

                string strInfo = "";

                for (int i = 0; i < file.Length; i++)
                {
                    strInfo += Convert.ToChar(file.ReadByte());
                }

                // Each port is one field, so "COM1^LPT1^" with a count of 2 yields COM1 and LPT1.
                for (int i = 0; i < m_nCount; i++)
                {
                    int nPos = strInfo.IndexOf("^");
                    m_PortList.Add(strInfo.Substring(0, nPos));
                    strInfo = strInfo.Substring(nPos + 1, strInfo.Length - nPos - 1);
                }

                file.Close();

                // The list is sorted with the default string comparison, so its order does not
                // follow the order in the file.
                m_PortList.Sort();

                return m_nCount;
            }
        }
    }
}
