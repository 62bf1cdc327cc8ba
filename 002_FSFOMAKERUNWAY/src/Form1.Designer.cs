namespace FSFO_MAKE_RUNWAY
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnBuild;
        private System.Windows.Forms.Button btnConnect;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnBrowseNavDataFolder;
        private System.Windows.Forms.TextBox txtNavDataFilePath;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripTextBox txtTimeStarted;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox txtStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripTextBox txtPctDone;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnBuild = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnBrowseNavDataFolder = new System.Windows.Forms.Button();
            this.txtNavDataFilePath = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.txtTimeStarted = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.txtStatus = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txtPctDone = new System.Windows.Forms.ToolStripTextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(12, 12);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(319, 284);
            this.txtLog.TabIndex = 0;
            this.txtLog.TabStop = false;
            // 
            // btnBuild
            // 
            this.btnBuild.Location = new System.Drawing.Point(12, 406);
            this.btnBuild.Name = "btnBuild";
            this.btnBuild.Size = new System.Drawing.Size(319, 34);
            this.btnBuild.TabIndex = 1;
            this.btnBuild.Text = "3. BUILD";
            this.btnBuild.UseVisualStyleBackColor = true;
            this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(178, 366);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(153, 34);
            this.btnConnect.TabIndex = 3;
            this.btnConnect.Text = "2. CONNECT";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnBrowseNavDataFolder
            // 
            this.btnBrowseNavDataFolder.Location = new System.Drawing.Point(12, 366);
            this.btnBrowseNavDataFolder.Name = "btnBrowseNavDataFolder";
            this.btnBrowseNavDataFolder.Size = new System.Drawing.Size(153, 34);
            this.btnBrowseNavDataFolder.TabIndex = 4;
            this.btnBrowseNavDataFolder.Text = "1. FSFO NAV PATH";
            this.btnBrowseNavDataFolder.UseVisualStyleBackColor = true;
            this.btnBrowseNavDataFolder.Click += new System.EventHandler(this.btnBrowseNavDataFolder_Click);
            // 
            // txtNavDataFilePath
            // 
            this.txtNavDataFilePath.Location = new System.Drawing.Point(12, 303);
            this.txtNavDataFilePath.Multiline = true;
            this.txtNavDataFilePath.Name = "txtNavDataFilePath";
            this.txtNavDataFilePath.Size = new System.Drawing.Size(319, 57);
            this.txtNavDataFilePath.TabIndex = 5;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtTimeStarted,
            this.toolStripSeparator1,
            this.txtStatus,
            this.toolStripSeparator2,
            this.txtPctDone});
            this.toolStrip1.Location = new System.Drawing.Point(0, 449);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(338, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // txtTimeStarted
            // 
            this.txtTimeStarted.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtTimeStarted.Name = "txtTimeStarted";
            this.txtTimeStarted.Size = new System.Drawing.Size(100, 25);
            this.txtTimeStarted.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtStatus.ForeColor = System.Drawing.Color.Red;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(100, 25);
            this.txtStatus.Text = "Disconnected";
            this.txtStatus.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // txtPctDone
            // 
            this.txtPctDone.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPctDone.Name = "txtPctDone";
            this.txtPctDone.Size = new System.Drawing.Size(100, 25);
            this.txtPctDone.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(338, 474);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txtNavDataFilePath);
            this.Controls.Add(this.btnBrowseNavDataFolder);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnBuild);
            this.Controls.Add(this.txtLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "FSFO MAKE RUNWAY";
            this.TopMost = true;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
