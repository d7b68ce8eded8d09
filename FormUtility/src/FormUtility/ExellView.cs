/*
 * Shows a file inside a borderless, maximized Windows Forms window that hosts an AxOfficeViewer
 * ActiveX control, with two picture boxes standing in for the minimize and close buttons. The
 * constructor stores the file address, Load opens it in the viewer, and FormClosing closes and
 * disposes the viewer and then ends Excel processes. Resize compares a stored or current screen
 * size with 1280x768.
 */
using System;
using System.Windows.Forms;
using CustomeControler;
using UtilityBase;
using System.Diagnostics;
namespace FormUtility
{
    public class ExellView : Form
    {
        #region Variable(s)

        private string Address;
        private System.ComponentModel.IContainer components = null;
        AxOfficeViewer.AxOfficeViewer axOfficeViewer1;
        private System.Windows.Forms.PictureBox pExit;
        private System.Windows.Forms.PictureBox pMin;
        #endregion

    
        #region Handlers

        /// <summary>
        /// If InitializeComponent throws, a message box is shown and the exception is rethrown, so
        /// no half-built form is returned.
        /// </summary>
        public ExellView(string Address)
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                CustomeControler.MessageBox cMessage = new CustomeControler.MessageBox("خطا در آجاد مشاهده گر");
                cMessage.Show();
                    throw;
            }
            // Address is only kept here; it is opened in ExellView_Load.
            this.Address = Address;

        }

        private void ExellView_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.axOfficeViewer1.Close();
            this.axOfficeViewer1.Dispose();
            Process[] allProcess = Process.GetProcesses();
      
            // Ends every running process named EXCEL, whichever program started it, after the
            // viewer itself has been closed.
            foreach (Process p in allProcess)
            {
                if (p.ProcessName == "EXCEL")
                {
                    p.Kill();
                }
            }
      
          
        }
    
        private void ExellView_Load(object sender, EventArgs e)
        {
            // Places the buttons by the form's right edge. For example, width 1366 puts pExit.Left
            // at 1326 and pMin.Left at 1286.
            this.pExit.Left = this.Width - 40;
            this.pMin.Left = this.Width - 80;
            axOfficeViewer1.Open(this.Address);
        
        }

        private void pExit_Click(object sender, EventArgs e)
        {
           
            this.Close();
        }

        private void pExit_MouseEnter(object sender, EventArgs e)
        {
            // Grows the icon from 32 to 40 pixels and moves it up and left by 4, so it grows
            // evenly around its centre; pExit_MouseLeave undoes exactly this, so the two must stay
            // in step.
            this.pExit.Width = 40;
            this.pExit.Height = 40;
            this.pExit.Top -= 4;
            this.pExit.Left -= 4;
        }

        private void pExit_MouseLeave(object sender, EventArgs e)
        {
            this.pExit.Width = 32;
            this.pExit.Height = 32;
            this.pExit.Top += 4;
            this.pExit.Left += 4;
        }

        private void pMin_MouseEnter(object sender, EventArgs e)
        {
            this.pMin.Width = 40;
            this.pMin.Height = 40;
            this.pMin.Top -= 4;
            this.pMin.Left -= 4;
        }

        private void pMin_MouseLeave(object sender, EventArgs e)
        {
            this.pMin.Width = 32;
            this.pMin.Height = 32;
            this.pMin.Top += 4;
            this.pMin.Left += 4;
        }

        private void pMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void ExellView_StyleChanged(object sender, EventArgs e)
        {
            
        }
        private void ExellView_Resize(object sender, EventArgs e)
        {
            ResolutionNotice notice;
            // When minimized, the check uses ReportSetting.tempWidth and tempHeight; otherwise it
            // uses the primary screen bounds. For example, a 1024x768 screen fails the width test
            // and builds a ResolutionNotice with 1280 and 768.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                if (ReportSetting.tempWidth < 1280 || ReportSetting.tempHeight < 768)
                {
                    notice = new ResolutionNotice(ReportSetting.tempWidth, ReportSetting.tempHeight);
                }

            }
            else
            {
                System.Windows.Forms.Screen s = Screen.PrimaryScreen;
                if (s.Bounds.Width < 1280 || s.Bounds.Height < 768)
                {
                    notice = new ResolutionNotice(1280, 768);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pMin and pExit are added before the docked viewer, so they sit above it in z-order and
        /// stay clickable over the document.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExellView));
            this.axOfficeViewer1 = new AxOfficeViewer.AxOfficeViewer();
            this.pMin = new System.Windows.Forms.PictureBox();
            this.pExit = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.axOfficeViewer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pExit)).BeginInit();
            this.SuspendLayout();
            // axOfficeViewer1
            this.axOfficeViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axOfficeViewer1.Enabled = true;
            this.axOfficeViewer1.Location = new System.Drawing.Point(0, 0);
            this.axOfficeViewer1.Name = "axOfficeViewer1";
            this.axOfficeViewer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axOfficeViewer1.OcxState")));
            this.axOfficeViewer1.Size = new System.Drawing.Size(284, 262);
            this.axOfficeViewer1.TabIndex = 0;
            // pMin
            this.pMin.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pMin.BackColor = System.Drawing.Color.Transparent;
            this.pMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pMin.Image = global::FormUtility.Properties.Resources.MinimizeIcon;
            this.pMin.Location = new System.Drawing.Point(200, 4);
            this.pMin.Name = "pMin";
            this.pMin.Size = new System.Drawing.Size(32, 32);
            this.pMin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pMin.TabIndex = 2;
            this.pMin.TabStop = false;
            this.pMin.Click += new System.EventHandler(this.pMin_Click);
            this.pMin.MouseEnter += new System.EventHandler(this.pMin_MouseEnter);
            this.pMin.MouseLeave += new System.EventHandler(this.pMin_MouseLeave);
            // pExit
            this.pExit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pExit.BackColor = System.Drawing.Color.Transparent;
            this.pExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pExit.Image = global::FormUtility.Properties.Resources.CloseIcon;
            this.pExit.Location = new System.Drawing.Point(238, 4);
            this.pExit.Name = "pExit";
            this.pExit.Size = new System.Drawing.Size(32, 32);
            this.pExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pExit.TabIndex = 1;
            this.pExit.TabStop = false;
            this.pExit.Click += new System.EventHandler(this.pExit_Click);
            this.pExit.MouseEnter += new System.EventHandler(this.pExit_MouseEnter);
            this.pExit.MouseLeave += new System.EventHandler(this.pExit_MouseLeave);
            // ExellView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.pMin);
            this.Controls.Add(this.pExit);
            this.Controls.Add(this.axOfficeViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExellView";
            this.Text = "مشاهده گزارش";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExellView_FormClosing);
            this.Load += new System.EventHandler(this.ExellView_Load);
            this.Resize += new System.EventHandler(this.ExellView_Resize);
            this.StyleChanged += new System.EventHandler(this.ExellView_StyleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.axOfficeViewer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pExit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
