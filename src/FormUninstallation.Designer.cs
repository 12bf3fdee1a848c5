namespace DCDL
{
    public partial class FormUninstallation
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFor = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbxDataConnection = new System.Windows.Forms.CheckBox();
            this.cbxUsbDriver = new System.Windows.Forms.CheckBox();
            this.lblDataConnection = new System.Windows.Forms.Label();
            this.lblInstalledDC = new System.Windows.Forms.Label();
            this.lblVersionDataConnection = new System.Windows.Forms.Label();
            this.lblVersionUsbDriver = new System.Windows.Forms.Label();
            this.lblInstalledUsbDriver = new System.Windows.Forms.Label();
            this.lblUsbDriver = new System.Windows.Forms.Label();
            this.btnUninstall = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFor
            // 
            this.lblFor.BackColor = System.Drawing.Color.Transparent;
            this.lblFor.Font = new System.Drawing.Font("Meiryo UI", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFor.Location = new System.Drawing.Point(12, 64);
            this.lblFor.Name = "lblFor";
            this.lblFor.Size = new System.Drawing.Size(544, 32);
            this.lblFor.TabIndex = 39;
            this.lblFor.Text = "for Series";
            this.lblFor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Meiryo UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(544, 48);
            this.lblTitle.TabIndex = 38;
            this.lblTitle.Text = "Uninstallation";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Azure;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.cbxDataConnection);
            this.panel1.Controls.Add(this.cbxUsbDriver);
            this.panel1.Controls.Add(this.lblDataConnection);
            this.panel1.Controls.Add(this.lblInstalledDC);
            this.panel1.Controls.Add(this.lblVersionDataConnection);
            this.panel1.Controls.Add(this.lblVersionUsbDriver);
            this.panel1.Controls.Add(this.lblInstalledUsbDriver);
            this.panel1.Controls.Add(this.lblUsbDriver);
            this.panel1.Location = new System.Drawing.Point(8, 108);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(552, 132);
            this.panel1.TabIndex = 40;
            // 
            // cbxDataConnection
            // 
            this.cbxDataConnection.AutoSize = true;
            this.cbxDataConnection.Enabled = false;
            this.cbxDataConnection.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxDataConnection.Location = new System.Drawing.Point(240, 80);
            this.cbxDataConnection.Name = "cbxDataConnection";
            this.cbxDataConnection.Size = new System.Drawing.Size(15, 14);
            this.cbxDataConnection.TabIndex = 40;
            this.cbxDataConnection.UseVisualStyleBackColor = true;
            // 
            // cbxUsbDriver
            // 
            this.cbxUsbDriver.AutoSize = true;
            this.cbxUsbDriver.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxUsbDriver.Location = new System.Drawing.Point(240, 28);
            this.cbxUsbDriver.Name = "cbxUsbDriver";
            this.cbxUsbDriver.Size = new System.Drawing.Size(15, 14);
            this.cbxUsbDriver.TabIndex = 40;
            this.cbxUsbDriver.UseVisualStyleBackColor = true;
            // 
            // lblDataConnection
            // 
            this.lblDataConnection.BackColor = System.Drawing.Color.Transparent;
            this.lblDataConnection.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDataConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDataConnection.Location = new System.Drawing.Point(16, 72);
            this.lblDataConnection.Name = "lblDataConnection";
            this.lblDataConnection.Size = new System.Drawing.Size(204, 32);
            this.lblDataConnection.TabIndex = 39;
            this.lblDataConnection.Text = "Data Connection";
            this.lblDataConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInstalledDC
            // 
            this.lblInstalledDC.BackColor = System.Drawing.Color.Transparent;
            this.lblInstalledDC.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblInstalledDC.Location = new System.Drawing.Point(264, 72);
            this.lblInstalledDC.Name = "lblInstalledDC";
            this.lblInstalledDC.Size = new System.Drawing.Size(132, 32);
            this.lblInstalledDC.TabIndex = 39;
            this.lblInstalledDC.Text = "Installed";
            this.lblInstalledDC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersionDataConnection
            // 
            this.lblVersionDataConnection.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionDataConnection.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVersionDataConnection.Location = new System.Drawing.Point(400, 72);
            this.lblVersionDataConnection.Name = "lblVersionDataConnection";
            this.lblVersionDataConnection.Size = new System.Drawing.Size(140, 32);
            this.lblVersionDataConnection.TabIndex = 39;
            this.lblVersionDataConnection.Text = "ver 0.0.0.0";
            this.lblVersionDataConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersionUsbDriver
            // 
            this.lblVersionUsbDriver.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionUsbDriver.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVersionUsbDriver.Location = new System.Drawing.Point(400, 20);
            this.lblVersionUsbDriver.Name = "lblVersionUsbDriver";
            this.lblVersionUsbDriver.Size = new System.Drawing.Size(140, 32);
            this.lblVersionUsbDriver.TabIndex = 39;
            this.lblVersionUsbDriver.Text = "ver 00.00";
            this.lblVersionUsbDriver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInstalledUsbDriver
            // 
            this.lblInstalledUsbDriver.BackColor = System.Drawing.Color.Transparent;
            this.lblInstalledUsbDriver.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblInstalledUsbDriver.Location = new System.Drawing.Point(264, 20);
            this.lblInstalledUsbDriver.Name = "lblInstalledUsbDriver";
            this.lblInstalledUsbDriver.Size = new System.Drawing.Size(132, 32);
            this.lblInstalledUsbDriver.TabIndex = 39;
            this.lblInstalledUsbDriver.Text = "Installed";
            this.lblInstalledUsbDriver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUsbDriver
            // 
            this.lblUsbDriver.BackColor = System.Drawing.Color.Transparent;
            this.lblUsbDriver.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUsbDriver.Location = new System.Drawing.Point(16, 20);
            this.lblUsbDriver.Name = "lblUsbDriver";
            this.lblUsbDriver.Size = new System.Drawing.Size(204, 32);
            this.lblUsbDriver.TabIndex = 39;
            this.lblUsbDriver.Text = "USB Driver";
            this.lblUsbDriver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnUninstall
            // 
            this.btnUninstall.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUninstall.Location = new System.Drawing.Point(32, 260);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(238, 56);
            this.btnUninstall.TabIndex = 41;
            this.btnUninstall.Text = "Uninstall";
            this.btnUninstall.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExit.Location = new System.Drawing.Point(300, 260);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(238, 56);
            this.btnExit.TabIndex = 41;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // FormUninstallation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.PaleTurquoise;
            this.BackgroundImage = global::DCDL.Properties.Resources.Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(564, 338);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnUninstall);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblFor);
            this.Controls.Add(this.lblTitle);
            this.DoubleBuffered = true;
            this.Name = "FormUninstallation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Connection Installation/Uninstallation";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.Label lblFor;
        internal System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Label lblDataConnection;
        internal System.Windows.Forms.Label lblInstalledDC;
        internal System.Windows.Forms.Label lblVersionDataConnection;
        internal System.Windows.Forms.Label lblVersionUsbDriver;
        internal System.Windows.Forms.Label lblInstalledUsbDriver;
        internal System.Windows.Forms.Label lblUsbDriver;
        internal System.Windows.Forms.Button btnUninstall;
        internal System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.CheckBox cbxDataConnection;
        private System.Windows.Forms.CheckBox cbxUsbDriver;


        #endregion
    }
}
