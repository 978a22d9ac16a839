using System.Windows.Forms;

/// <summary>
/// Asks for the password of the watch account when the service refuses the stored one
/// </summary>
public sealed partial class PasswordDialog : Form
{
    public PasswordDialog(string email)
    {
        InitializeComponent();
        lbEmail.Text = email;
    }

    public string GetPassword()
    {
        return txtPassword.Text;
    }
}
