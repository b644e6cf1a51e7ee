// Stand-in for the licensing component's trial dialog: a plain modal window naming the program and
// where to buy it. Continuing is allowed only for a licensed licence, which the stand-in never has.
using System.Drawing;
using System.Windows.Forms;

namespace TrialLicenseDlg
{
    public class TrialLicenseDialog
    {
        public string ProgramName;
        public string PurchaseURL;
        public Transform license;
        public Icon ProgramIcon;

        public bool isoktocontinue
        {
            get { return license != null && license.IsLicensed(); }
        }

        public DialogResult ShowTrialLicenseDialog()
        {
            string name = string.IsNullOrEmpty(ProgramName) ? Application.ProductName : ProgramName;
            using (Form dialog = new Form())
            {
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dialog.Controls.Add(new Label { Text = name + " is not licensed.\r\nBuy a licence at " + PurchaseURL, Dock = DockStyle.Fill });
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                dialog.Text = name + " - Trial";
                dialog.Icon = ProgramIcon;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                return dialog.ShowDialog();
            }
        }
    }
}
