/*
 * Lets the user pick one of two printer models and, on OK, launches that model's driver installer
 * as a separate process. The combo box is filled and its first item selected on Load, so OK
 * normally has a model chosen. The OK button's DialogResult closes the dialog after the click
 * handler runs, and Cancel closes it without starting anything.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;

namespace LabelSowftwarePackage
{
    public class ChooseModel : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private System.Windows.Forms.ComboBox cmbPrinterModel;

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
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.cmbPrinterModel = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(12, 42);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(81, 20);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(98, 42);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(81, 20);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "Cancel";
            // 
            // cmbPrinterModel
            // 
            this.cmbPrinterModel.FormattingEnabled = true;
            this.cmbPrinterModel.Location = new System.Drawing.Point(12, 12);
            this.cmbPrinterModel.Name = "cmbPrinterModel";
            this.cmbPrinterModel.Size = new System.Drawing.Size(167, 21);
            this.cmbPrinterModel.TabIndex = 2;
            // 
            // ChooseModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 74);
            this.Controls.Add(this.cmbPrinterModel);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseModel";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select the Model";
            this.Load += new System.EventHandler(this.ChooseModel_Load);
            this.ResumeLayout(false);

        }

        public ChooseModel()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Compares the selected item's text with the two model names and starts the matching
        /// installer, with a working directory given relative to the current directory. An item
        /// matching neither name starts nothing. Dispose only releases the Process object and
        /// leaves a started installer running.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Process p1 = new Process();

            if (cmbPrinterModel.SelectedItem?.ToString() == "SLP-D220")
            {
                p1.StartInfo.FileName = @"SLPD220_Installer.exe";
                p1.StartInfo.WorkingDirectory = @"WindowsDriver\D220";
                p1.StartInfo.Arguments = "";
                p1.Start();
            }
            else if (cmbPrinterModel.SelectedItem?.ToString() == "SLP-D223")
            {
                p1.StartInfo.FileName = @"SLPD223_Installer.exe";
                p1.StartInfo.WorkingDirectory = @"WindowsDriver\D223";
                p1.StartInfo.Arguments = "";
                p1.Start();
            }
            p1.Dispose();
        }

        /// <summary>
        /// Items are added at Load rather than in InitializeComponent, and selecting index 0 makes
        /// SLP-D220 the default choice.
        /// </summary>
        private void ChooseModel_Load(object sender, EventArgs e)
        {
            cmbPrinterModel.Items.Add("SLP-D220");
            cmbPrinterModel.Items.Add("SLP-D223");
            cmbPrinterModel.SelectedIndex = 0;
        }
    }
}
