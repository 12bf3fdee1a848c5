namespace DCDL
{
	using System.Windows.Forms;

	partial class FormLicenseAgreement
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.tbxDashboard = new System.Windows.Forms.TextBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDecline = new System.Windows.Forms.Button();
			this.btnAccept = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbxDashboard
			// 
			this.tbxDashboard.BackColor = System.Drawing.Color.White;
			this.tbxDashboard.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxDashboard.Location = new System.Drawing.Point(16, 72);
			this.tbxDashboard.Multiline = true;
			this.tbxDashboard.Name = "tbxDashboard";
			this.tbxDashboard.ReadOnly = true;
			this.tbxDashboard.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbxDashboard.Size = new System.Drawing.Size(680, 316);
			this.tbxDashboard.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Meiryo UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTitle.ForeColor = System.Drawing.Color.Black;
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(544, 48);
			this.lblTitle.TabIndex = 39;
			this.lblTitle.Text = "Data Connection";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCancel.Location = new System.Drawing.Point(108, 396);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(160, 44);
			this.btnCancel.TabIndex = 42;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnDecline
			// 
			this.btnDecline.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnDecline.Location = new System.Drawing.Point(276, 396);
			this.btnDecline.Name = "btnDecline";
			this.btnDecline.Size = new System.Drawing.Size(160, 44);
			this.btnDecline.TabIndex = 42;
			this.btnDecline.Text = "Decline";
			this.btnDecline.UseVisualStyleBackColor = true;
			// 
			// btnAccept
			// 
			this.btnAccept.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnAccept.Location = new System.Drawing.Point(444, 396);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(160, 44);
			this.btnAccept.TabIndex = 42;
			this.btnAccept.Text = "Accept";
			this.btnAccept.UseVisualStyleBackColor = true;
			// 
			// FormLicenseAgreement
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.SkyBlue;
			this.ClientSize = new System.Drawing.Size(712, 456 );
			this.Controls.Add(this.btnAccept);
			this.Controls.Add(this.btnDecline);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.tbxDashboard);
			this.Name = "FormLicenseAgreement";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "License Agreement";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox tbxDashboard;
		internal System.Windows.Forms.Label lblTitle;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnDecline;
		internal System.Windows.Forms.Button btnAccept;
	}
}
