using JalvaLin.Properties;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace JalvaLin
{
    /// <summary>
    /// Message boxes are owned by a hidden topmost form, so they appear above other windows,
    /// including this topmost dialog.
    /// </summary>
    public static class TopMostMessageBox
    {
        /// <summary>
        /// Okno z podanym komunikatem oraz kodem błędu.
        /// </summary>
        /// <param name="message">Wiadomość do wyświetlenia.</param>
        /// <param name="code">Kod błędu.</param>
        public static DialogResult Show(string message, int code, MessageBoxIcon icon)
        {
            // Example: message "Error" with code 5 gives "Error\n(<translated Code>: 5)".
            return Show(string.Format("{0}\n({1}: {2})", message, TranslationManager.Translate("Gui.Code"), code),
                AppUtility.AppName, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Okno z wieloma komunikatami, ich nagłówkami oraz kodami błędów.
        /// </summary>
        /// <param name="messages">Wiadomości do wyświetlenia.</param>
        /// <param name="headers">Nagłówki wiadomości.</param>
        /// <param name="codes">Kody błędów.</param>
        /// <param name="jsonResponse">Odpowiedź serwera przekazywana do okna.</param>
        public static DialogResult ShowMultilineMessage(List<string> messages, List<string> headers, List<int> codes, JsonResponse jsonResponse)
        {
            // An empty list shows nothing and returns Cancel. headers and codes must hold at least
            // as many items as messages.
            if (messages.Count > 0)
            {
                var strMessage = new StringBuilder();

                for (int i = 0; i < messages.Count; i++)
                {
                    if (i > 0)
                    {
                        strMessage.Append("\n");
                    }
                    // Each entry is header, text and code, followed by a blank line. From the
                    // second entry on, an extra newline is prepended.
                    strMessage.AppendFormat("{0}\r\n{1}\r\n({2}: {3})\r\n\r\n",
                    headers[i], messages[i], TranslationManager.Translate("Gui.Code"), codes[i]);
                }


                var form = new MultilineMessageForm(strMessage.ToString(), jsonResponse);

                // In GRID and STANDALONE modes the form is shown modelessly and the method returns
                // at once. Otherwise Application.Run starts a message loop and blocks until the
                // form closes.
                if (AppUtility.AppMode == AppUtility.Mode.GRID || AppUtility.AppMode == AppUtility.Mode.STANDALONE)
                {
                    form.Show();
                    form.Focus();
                    form.BringToFront();
                    form.TopMost = true;
                }
                else
                {
                    Application.Run(form);
                }

                // OK is returned regardless of how the form was closed.
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Okno na wierzchu z podanymi parametrami.
        /// </summary>
        /// <param name="message">Tekst komunikatu.</param>
        /// <param name="title">Tytuł okna.</param>
        /// <param name="buttons">Przyciski wymagane.</param>
        /// <param name="icon">Ikona komunikatu.</param>
        /// <returns>Wynik okna.</returns>
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A 1×1 owner form placed beyond the virtual screen bounds stays invisible while
            // giving the message box a topmost owner.
            Form topMostForm = new Form();
            topMostForm.Size = new Size(1, 1);
            topMostForm.StartPosition = FormStartPosition.Manual;

            Rectangle rect = SystemInformation.VirtualScreen;
            topMostForm.Location = new Point(rect.Bottom + 10, rect.Right + 10);
            topMostForm.Show();
            topMostForm.Focus();
            topMostForm.BringToFront();
            // TopMost is set after Show, once the window handle exists.
            topMostForm.TopMost = true;

            DialogResult result = MessageBox.Show(topMostForm, message, title, buttons, icon);
            // The owner form is disposed only after the modal box returns.
            topMostForm.Dispose();
            return result;
        }
    }
}
