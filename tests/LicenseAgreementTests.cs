/*
 * Checks the dialog result behind each licence button and the licence text shown for each
 * language. RunAndPress loads the settings for the language before it creates the form, then
 * arranges for the chosen button to be pressed once the form is shown, so Run returns by itself.
 */
using System.Windows.Forms;
using Xunit;

namespace DCDL.Tests
{
    public class LicenseAgreementTests
    {
        static FormLicenseAgreement RunAndPress(string language, System.Func<FormLicenseAgreement, Button> button)
        {
            TestSetup.LoadSettings(language);
            FormLicenseAgreement form = new FormLicenseAgreement();
            TestSetup.PressOnShown(form, button(form));
            form.Run();
            return form;
        }

        [Fact]
        public void AcceptGivesOkAndDeclineOrCancelGiveCancel()
        {
            // Decline and Cancel both give Cancel, the same result that Install treats as a
            // refusal because it is not OK.
            using (FormLicenseAgreement form = RunAndPress("ENG", f => f.btnAccept)) Assert.Equal(DialogResult.OK, form.DialogResult);
            using (FormLicenseAgreement form = RunAndPress("ENG", f => f.btnDecline)) Assert.Equal(DialogResult.Cancel, form.DialogResult);
            using (FormLicenseAgreement form = RunAndPress("ENG", f => f.btnCancel)) Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }

        [Theory]
        [InlineData("JPN", "ソフトウェア使用許諾契約")]
        [InlineData("CHN", "SOFTWARE LICENSE AGREEMENT")]
        [InlineData("ENG", "SOFTWARE LICENSE AGREEMENT")]
        public void ShowsTheTextOfTheLanguage(string language, string firstLine)
        {
            using (FormLicenseAgreement form = RunAndPress(language, f => f.btnCancel))
                Assert.StartsWith(firstLine + "\r\n", form.Controls["tbxDashboard"].Text);
        }
    }
}
