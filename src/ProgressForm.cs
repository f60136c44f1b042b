using System.Windows.Forms;

namespace JalvaLin
{
    /// <summary>
    /// Progress of processing the request files, from 0 to 100.
    /// </summary>
    public partial class ProgressForm : Form
    {
        public ProgressForm()
        {
            InitializeComponent();

            this.Text = AppUtility.AppName;
        }

        public void SetValue(int value)
        {
            progressBar.Value = value;
        }
    }
}
