/*
 * Shows the program's name and version in a fixed dialog, in the language LanguageManager selects;
 * OK closes it.
 */
using System;
using System.Windows.Forms;
using SensorSPTools.Language;

namespace SensorSPTools
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            // LanguageManager.intance must already hold its texts through langInit, or any key
            // read here throws.
            this.Text = LanguageManager.intance.AllLangFun("lang_btnAbout");
            lblName.Text = LanguageManager.intance.AllLangFun("lang_MainText");
            lblVersion.Text = LanguageManager.intance.AllLangFun("lang_lblVersion") + Application.ProductVersion;
            btnOK.Text = LanguageManager.intance.AllLangFun("lang_btnOK");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
