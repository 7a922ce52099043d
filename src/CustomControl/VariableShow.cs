using System.Windows.Forms;

namespace SensorSPTools.CustomControl
{
    /// <summary>
    /// One point in flPointValue: its name, its value and its unit.
    /// </summary>
    public partial class VariableShow : UserControl
    {
        public VariableShow()
        {
            InitializeComponent();
        }

        public string VarText
        {
            get { return lblVar.Text; }
            set { lblVar.Text = value; }
        }

        public string UnitText
        {
            get { return lblUnit.Text; }
            set { lblUnit.Text = value; }
        }

        public string ValueText
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        /// <summary>
        /// Whether the value can be edited.
        /// </summary>
        public bool ValueEnable
        {
            get { return !txtValue.ReadOnly; }
            set { txtValue.ReadOnly = !value; }
        }
    }
}
