/*
 * A dialog that shows a read-only message and, when asked, the server response that came with it.
 */
using System;
using System.Windows.Forms;

namespace JalvaLin
{
    /// <summary>
    /// Shows the collected server messages; Details opens the server response in
    /// DetailedMessageForm.
    /// </summary>
    public partial class MultilineMessageForm : Form
    {
        private JsonResponse jsonResponse;

        public MultilineMessageForm(string message, JsonResponse jsonResponse)
        {
            this.jsonResponse = jsonResponse;

            // This must run before the lines below, because they replace the designer's
            // placeholder texts with the app name and translations.
            InitializeComponent();

            this.Text = AppUtility.AppName;
            messageTextBox.Text = message;
            okButton.Text = TranslationManager.Translate("Gui.Ok");
            detailsButton.Text = TranslationManager.Translate("Gui.Details");
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void detailsButton_Click(object sender, EventArgs e)
        {
            // The details form opens modal with this form as its owner, so this dialog waits until
            // it is closed.
            DetailedMessageForm detailedMessageForm = new DetailedMessageForm(jsonResponse);
            detailedMessageForm.ShowDialog(this);
        }
    }
}
