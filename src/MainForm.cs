/*
 * Builds the main window: when the form loads it fills one list with each installed printer and
 * its port and a second list with all ports, both read from PrinterInfoList. The Install Driver
 * button opens ChooseModel as a modal dialog owned by this form.
 */
using System;
using System.Windows.Forms;
using DevExpress.Skins;

namespace LabelSowftwarePackage
{
    /// <summary>
    /// Main window: lists the installed printers with their ports and all ports, and opens
    /// "Select the Model" to install a driver.
    /// </summary>
    public class MainForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ListBox lstPrinter;
        private System.Windows.Forms.ListBox lstPort;
        private DevExpress.XtraEditors.SimpleButton btnInstallDriver;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPrinter = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lstPrinter = new System.Windows.Forms.ListBox();
            this.lstPort = new System.Windows.Forms.ListBox();
            this.btnInstallDriver = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblPrinter
            // 
            this.lblPrinter.Location = new System.Drawing.Point(12, 9);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(220, 15);
            this.lblPrinter.Text = "Installed printers (port)";
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(244, 9);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(120, 15);
            this.lblPort.Text = "Ports";
            // 
            // lstPrinter
            // 
            this.lstPrinter.Location = new System.Drawing.Point(12, 27);
            this.lstPrinter.Name = "lstPrinter";
            this.lstPrinter.Size = new System.Drawing.Size(220, 160);
            this.lstPrinter.TabIndex = 0;
            // 
            // lstPort
            // 
            this.lstPort.Location = new System.Drawing.Point(244, 27);
            this.lstPort.Name = "lstPort";
            this.lstPort.Size = new System.Drawing.Size(120, 160);
            this.lstPort.TabIndex = 1;
            // 
            // btnInstallDriver
            // 
            this.btnInstallDriver.Location = new System.Drawing.Point(12, 197);
            this.btnInstallDriver.Name = "btnInstallDriver";
            this.btnInstallDriver.Size = new System.Drawing.Size(120, 23);
            this.btnInstallDriver.TabIndex = 2;
            this.btnInstallDriver.Text = "Install Driver...";
            this.btnInstallDriver.Click += new System.EventHandler(this.btnInstallDriver_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 232);
            this.Controls.Add(this.btnInstallDriver);
            this.Controls.Add(this.lstPort);
            this.Controls.Add(this.lstPrinter);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblPrinter);
            this.Name = "MainForm";
            this.Text = "Label Software Package";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

        }

        public MainForm(string[] arguments)
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // A new PrinterInfoList is made on each load, so the lists show what the files hold at
            // that moment.
            PrinterInfoList printerInfoList = new PrinterInfoList();

            // Count holds the result of the last Get method, so each list is read right after its call.
            printerInfoList.GetPrinterList();
            for (int i = 0; i < printerInfoList.Count; i++)
            {
                // PrinterName and PortName are parallel arrays, so printer Zebra on port USB001
                // shows as "Zebra (USB001)".
                lstPrinter.Items.Add(printerInfoList.PrinterName[i] + " (" + printerInfoList.PortName[i] + ")");
            }

            printerInfoList.GetPortList();
            for (int i = 0; i < printerInfoList.Count; i++)
            {
                lstPort.Items.Add(printerInfoList.AllPortList[i]);
            }
        }

        private void btnInstallDriver_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is hidden when it closes, not disposed, so the using
            // block disposes it.
            using (ChooseModel chooseModel = new ChooseModel())
            {
                chooseModel.ShowDialog(this);
            }
        }
    }
}
