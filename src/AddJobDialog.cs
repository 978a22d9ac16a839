/*
 * Collects one watch job, checks it and sends it to the price-watch service under the account
 * token made from the e-mail. The dialog closes with OK only when the service accepts the job; any
 * failed check leaves it open for another try.
 */
using System;
using System.Windows.Forms;
using AmazonPriceWatch.com.bradatia;

/// <summary>
/// Adds a watch job to the account of the e-mail
/// </summary>
public sealed partial class AddJobDialog : Form
{
    private string emailToken;
    private Job[] jobs;

    public AddJobDialog(string email, int count, Job[] jobs)
    {
        InitializeComponent();
        emailToken = AmazonApiHelper.ComputeSha1Token(email);
        // A null list becomes empty so the duplicate check below can still run.
        this.jobs = jobs ?? new Job[0];
        cbMarketPlace.SelectedIndex = 0;
        // The expiry can be no earlier than tomorrow, and the default is one month out.
        dtExpireDate.MinDate = DateTime.Today.AddDays(1);
        dtExpireDate.Value = DateTime.Today.AddMonths(1);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        Job job = new Job();
        job.ASIN = txtAsin.Text.Trim();
        // The last market, Amazon.com.au, is number 100
        job.MarketPlace = cbMarketPlace.SelectedIndex == 12 ? 100 : cbMarketPlace.SelectedIndex;
        job.ExpireDate = dtExpireDate.Value.Date;
        // Price fields start at the same no-price values that ParseItems uses: MAXPRICE for the
        // current price and -1 for the lowest prices.
        job.CurrentPrice = AmazonApiHelper.MAXPRICE;
        job.LowestNewPrice = -1;
        job.LowestUsedPrice = -1;
        if (job.ASIN.Length == 0)
        {
            MessageBox.Show("Enter the ASIN of the item", "Error");
            return;
        }
        if (txtTrigerPrice.Text.Length > 0 && (!Double.TryParse(txtTrigerPrice.Text, out job.TrigerPrice) || job.TrigerPrice < 0))
        {
            MessageBox.Show("Enter a valid price", "Error");
            return;
        }
        // Only the jobs handed to the constructor are checked, and a duplicate must match both the
        // ASIN and the market number.
        if (Array.Exists(jobs, j => j.ASIN == job.ASIN && j.MarketPlace == job.MarketPlace))
        {
            MessageBox.Show("This item is already watched in this market", "Error");
            return;
        }
        if (new Service().AddJob(job, emailToken))
            DialogResult = DialogResult.OK;
        else
            MessageBox.Show("Error adding, please try later", "Error");
    }
}
