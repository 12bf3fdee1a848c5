/*
 * Shows the license text in a modal dialog and reports the user's choice through DialogResult:
 * Accept gives OK, while Decline and Cancel both give Cancel. The constructor connects the three
 * buttons to their handlers. Run then sets the captions in the current language, loads the license
 * text and blocks in ShowDialog. Callers read DialogResult after Run returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DCDL.Properties;

namespace DCDL
{
	public partial class FormLicenseAgreement : Form
	{
		private List<string[]> messageText;

		// ------------------------------------------------

		public FormLicenseAgreement()
		{
			InitializeComponent();

			// The designer code sets layout only, so without these lines the buttons would do
			// nothing.
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnAccept.Click += new System.EventHandler(this.btnAgree_Click);
			this.btnDecline.Click += new System.EventHandler(this.btnDecline_Click);
		}

		private void btnDecline_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void btnAgree_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		public void Run()
		{
			// Sets Cancel before the dialog opens, so only an explicit Accept makes the result OK.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			// Runs before the captions are set. It replaces only the font family and keeps each
			// control's size and style.
			Function.SetDefaultFont(this);

			lblTitle		.Text = Settings.Msg.dataConnection + " " + Settings.Msg.licenseAgreement;

			btnAccept.Text = Settings.Msg.accept;
			btnDecline.Text = Settings.Msg.decline;
			btnCancel.Text = Settings.Msg.cancel;

			// Only JPN gets the Japanese text. CHN and every other setting get the English text.
			if (Settings.Item.language == "JPN")
			{
				tbxDashboard.Text = Resources.LicenseAgreementJpn;
			}
			else if (Settings.Item.language == "CHN")
			{
				tbxDashboard.Text = Resources.LicenseAgreementEng;
			}
			else
			{
				tbxDashboard.Text = Resources.LicenseAgreementEng;
			}

			// An empty selection at position 0 keeps the read-only text from opening fully
			// highlighted.
			tbxDashboard.Select(0, 0);

			ShowDialog();
		}

		private void CreateMessageText()
		{
			messageText = new List<string[]>(new string[3][]);

			messageText[(int)Settings.language.JPN] = Resources.LicenseAgreementJpn.Split(new[] { "\r\n" }, StringSplitOptions.None);
			messageText[(int)Settings.language.ENG] = Resources.LicenseAgreementJpn.Split(new[] { "\r\n" }, StringSplitOptions.None);
			messageText[(int)Settings.language.CHN] = Resources.LicenseAgreementJpn.Split(new[] { "\r\n" }, StringSplitOptions.None);
		}
	}
}
