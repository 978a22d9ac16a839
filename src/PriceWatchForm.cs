/*
 * Checks the e-mail and minimum change, then opens the job window with the typed keys and interval
 * and hides itself.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Main window: the watch account and the product-API keys, opens the job center
/// </summary>
public sealed partial class PriceWatchForm : Form
{
    public PriceWatchForm()
    {
        InitializeComponent();
    }

    private void btnJobs_Click(object sender, EventArgs e)
    {
        double minimumChange;
        if (String.IsNullOrEmpty(txtEmail.Text))
        {
            MessageBox.Show("Enter the e-mail address of your watch account", "Error");
            return;
        }
        if (!Double.TryParse(txtMinimumChange.Text, out minimumChange))
        {
            MessageBox.Show("Enter a valid minimum change amount", "Error");
            return;
        }
        int intervalMinutes;
        // An empty or invalid interval is not rejected: it stays 0 and is passed on as is.
        Int32.TryParse(txtInterval.Text, out intervalMinutes);
        JobWatchForm jobWatchForm = new JobWatchForm(this, txtEmail.Text, minimumChange,
            txtAccountName.Text, txtAccountPassword.Text, txtAssociateTag.Text, intervalMinutes);
        jobWatchForm.Show();
        // Hiding rather than closing keeps this form alive for the job window, which holds a
        // reference to it.
        Hide();
    }
}
