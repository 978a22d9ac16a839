/*
 * Sends a plain message from the account address of the owning job window to an address the user
 * types, and closes only after a successful send.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;

/// <summary>
/// Sends an e-mail from the watch account's address, through the SMTP server of App.config
/// </summary>
public sealed partial class InfoForm : Form
{
    private JobWatchForm owner;

    public InfoForm(JobWatchForm owner)
    {
        InitializeComponent();
        this.owner = owner;
    }

    private void btnSend_Click(object sender, EventArgs e)
    {
        if (String.IsNullOrEmpty(txtTo.Text))
        {
            MessageBox.Show("Enter the address to send to", "Error");
            return;
        }
        try
        {
            // The parameterless client takes its host and port from the application's mailSettings
            // configuration.
            using (SmtpClient client = new SmtpClient())
                client.Send(new MailMessage(owner.Email, txtTo.Text, txtSubject.Text, txtMessage.Text));
            Close();
        }
        catch (Exception ex)
        {
            MessageBox.Show("Unable to send email: " + ex.Message, "Error");
        }
    }
}
