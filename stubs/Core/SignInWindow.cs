// Stands in for the sign-in window of the maker's core library: user and password, no server
// behind it; a non-empty pair is accepted as that user.
using System.Drawing;
using System.Windows.Forms;

namespace DataModels
{
    public static class SignInWindow
    {
        public static string Ask()
        {
            using (var form = new Form { Text = "Sign in", ClientSize = new Size(260, 110), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen })
            {
                var user = new TextBox { Name = "user", Bounds = new Rectangle(10, 10, 240, 22) };
                var password = new TextBox { Name = "password", Bounds = new Rectangle(10, 40, 240, 22), UseSystemPasswordChar = true };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(90, 75, 75, 25) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(175, 75, 75, 25) };
                form.Controls.AddRange(new Control[] { user, password, ok, cancel });
                form.AcceptButton = ok; form.CancelButton = cancel;
                bool given = form.ShowDialog() == DialogResult.OK && user.Text.Trim().Length > 0 && password.Text.Length > 0;
                return given ? user.Text.Trim() : null;
            }
        }
    }
}
