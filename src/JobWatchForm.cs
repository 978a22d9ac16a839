/*
 * Manages a user's price-watch jobs in a Windows form. It fetches the job list from a web service
 * asynchronously, merges it with a comparison base saved locally, and shows each job as a list row
 * whose price cells are coloured by how far they moved from that base. CurrentJobs, ServerJobs and
 * the BackupJobs table are shared by the fetch callback, the refresh button, the load handler and
 * the monitoring worker, and the backup file links one session to the next. Edits, deletes and
 * adds call the service and then re-fetch through GetJobsWithPassword, so the list shows the
 * server's state. An optional background worker periodically gathers prices per market place in
 * batches, posts them to the service, and moves status updates onto the UI thread with Invoke.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Threading;
using AmazonPriceWatch.com.bradatia;

public sealed partial class JobWatchForm : Form
{
    /// <summary>
    /// Sentinel price. A trigger price at or above this value marks a stock watch rather than a
    /// price alert. SetColor and the sorter map negative or unparsable prices to it, so they rank
    /// above every real price.
    /// </summary>
    const double MAXPRICE = 999999999;

    /// <summary>
    /// Owner window, which is closed when this form closes.
    /// </summary>
    private PriceWatchForm parentWindow;

    /// <summary>
    /// Merged job list, saved to the backup file
    /// </summary>
    private Job[] CurrentJobs;

    /// <summary>
    /// Jobs from the latest refresh from the server
    /// </summary>
    private Job[] ServerJobs;

    /// <summary>
    /// Known jobs keyed by ASIN and market place, used as comparison base
    /// </summary>
    private Hashtable BackupJobs = new Hashtable();

    /// <summary>
    /// Set by FillListView when any shown price cell differs from its comparison base by more than
    /// the minimum change. The refresh button uses it to decide whether to offer resetting the
    /// base.
    /// </summary>
    private bool bUpdated;
    /// <summary>
    /// Dirty flags for multi-selection edits. Each control's change handler sets its flag (the
    /// expiry flag is set by the calendar button), a new multi-selection clears them, and
    /// btnUpdate_Click copies only flagged fields to every selected job.
    /// </summary>
    Boolean bUpdateNotify;
    Boolean bUpdateAvailability;
    Boolean bUpdateMinimumChange;
    Boolean bUpdateExpireDate;

    /// <summary>
    /// One InfoForm is reused; it is recreated only when null or disposed.
    /// </summary>
    private InfoForm infoForm;

    /// <summary>
    /// Becomes true once StartMonitoring has queued the worker; nothing in this class resets it.
    /// </summary>
    public bool MonitoringStarted;
    /// <summary>
    /// Written by the worker thread and read by ShowStatus, which the worker runs on the UI thread
    /// through Invoke.
    /// </summary>
    private string statusText;

    public string Email = string.Empty;
    /// <summary>
    /// Threshold used by SetColor: a price must move by more than this from its base to be
    /// coloured. Default 1, replaced by the constructor argument.
    /// </summary>
    private double dMinimumChangeAmount = 1d;
    /// <summary>
    /// Hash token of Email. It names the backup file and is sent with RemoveJob and UpdateJob
    /// calls.
    /// </summary>
    private string emailToken = string.Empty;
    /// <summary>
    /// Password sent with each job fetch. It is loaded from the registry at construction and
    /// replaced by whatever the user enters after a 403 error.
    /// </summary>
    private string strPwd = string.Empty;

    /// <summary>
    /// Order matters: emailToken and strPwd must be set before the first fetch and before any
    /// backup path is built. The fetch is asynchronous, so its result arrives later in
    /// GetJobsWithPasswordCompleted. Monitoring starts only when the account name and password are
    /// non-empty and the interval is positive.
    /// </summary>
    public JobWatchForm(PriceWatchForm parent, string email, double minimumChange, string accountName, string accountPassword, string associateTag, int intervalMinutes)
    {
        InitializeComponent();
        dMinimumChangeAmount = minimumChange;
        Email = email;
        emailToken = AmazonApiHelper.ComputeSha1Token(Email);
        parentWindow = parent;
        strPwd = AmazonApiHelper.Decrypt(AmazonApiHelper.ReadRegistryValue("Password"));
        // Always hit service to get current jobs
        GetJobsWithPassword();
        if (!String.IsNullOrEmpty(accountName))
        {
            if (!String.IsNullOrEmpty(accountPassword) && intervalMinutes > 0)
                StartMonitoring(accountName, accountPassword, associateTag, intervalMinutes);
        }
    }

    /// <summary>
    /// Per-user file in the temp folder. For example, token "ab12" gives
    /// &lt;temp&gt;\PriceWatch.com\ab12.xml. SaveBackup creates the folder before writing.
    /// </summary>
    String BackupFilename
    {
        get
        {
            return Path.GetTempPath()
        + @"PriceWatch.com\"
        + emailToken + ".xml";
        }
    }

    /// <summary>
    /// Update the current Job list to add jobs not in backup
    /// </summary>
    /// <param name="Jobs"></param>
    /// <param name="bBackup"></param>
    /// <returns>Flag indicating some job have been added</returns>
    private bool AddUpdateJobs(Job[] Jobs, bool bBackup)
    {
        bool bAddedNotifications = false;
        // In reset mode the table is emptied, so every incoming job becomes the new comparison
        // base and CurrentJobs ends up holding exactly these jobs.
        if (bBackup)
            BackupJobs = new Hashtable();
        ArrayList NewJobList = new ArrayList();
        // The key is the ASIN followed by the market number. A job whose key is already present
        // keeps its old entry, so that entry's prices stay the base. When Jobs repeats a key, only
        // the first record is kept.
        foreach (Job Record in Jobs)
            if (!BackupJobs.ContainsKey(Record.ASIN + Record.MarketPlace))
            {
                NewJobList.Add(Record);
                BackupJobs[Record.ASIN + Record.MarketPlace] = Record;
                bAddedNotifications = true;
            }
        // In merge mode, new jobs go ahead of the previous CurrentJobs, so jobs no longer on the
        // server stay in CurrentJobs and in the backup. Example: CurrentJobs {A} and Jobs {A,B}
        // give {B,A} and return true, while Jobs {A} gives {A} and returns false. Callers use
        // merge mode only when CurrentJobs is non-null, because AddRange needs a collection.
        if (!bBackup)
            NewJobList.AddRange(CurrentJobs);
        CurrentJobs = (Job[])NewJobList.ToArray(typeof(Job));
        return bAddedNotifications;
    }

    /// <summary>
    /// Disables Refresh until FillListView re-enables it, then starts an asynchronous fetch whose
    /// result arrives in GetJobsWithPasswordCompleted. Each call makes a new service proxy with one
    /// completion handler attached.
    /// </summary>
    private void GetJobsWithPassword()
    {
        btnRefreshJobs.Enabled = false;
        AmazonPriceWatch.com.bradatia.Service Service = new AmazonPriceWatch.com.bradatia.Service();
        Service.GetJobsWithPasswordCompleted += new
            AmazonPriceWatch.com.bradatia.GetJobsWithPasswordCompletedEventHandler
            (this.GetJobsWithPasswordCompleted);
        Service.GetJobsWithPasswordAsync(Email, AmazonApiHelper.ComputeSha1Token(Email), strPwd);
    }

    /// <summary>
    /// Rebuilds the list from result, comparing each job with its entry in BackupJobs. A null
    /// result skips the rebuild and only resets the edit controls. If CurrentJobs is null, the
    /// result itself becomes the base and is saved. Otherwise only jobs not seen before are added
    /// to the base, and the backup is rewritten only when something was added.
    /// </summary>
    private void FillListView(Job[] result)
    {
        if (result != null)
        {
            bUpdated = false;
            // Store current Items in background jobs
            ServerJobs = result;
            // No comparison base yet, take the current jobs as base
            if (CurrentJobs == null)
            {
                AddUpdateJobs(ServerJobs, true);
                SaveBackup();
            }
            else if (AddUpdateJobs(ServerJobs, false))
            {
                SaveBackup();
            }
            lsJobs.Items.Clear();
            foreach (Job Record in result)
            {
                // After AddUpdateJobs every key in result is in BackupJobs. The lookup returns
                // either this same record, when the job was just added and all its cells stay
                // white, or the earlier stored record holding the base prices.
                Job PreviousResult = (Job)BackupJobs[Record.ASIN + Record.MarketPlace];

                // Declare StringBuilder to build tooltip
                StringBuilder TooltipBuilder = new StringBuilder();
                ListViewItem Item = new ListViewItem();

                // Prepare for colored item
                Item.UseItemStyleForSubItems = false;

                // Build friendly status tooltip
                TooltipBuilder.Append("Title: ");
                TooltipBuilder.AppendLine(Record.ItemName);
                Item.Text = Record.ItemName;
                TooltipBuilder.Append("ASIN: ");
                TooltipBuilder.AppendLine(Record.ASIN);
                Item.SubItems.Add(Record.ASIN);
                TooltipBuilder.Append("Alert When Price Is Lower Than: ");
                // Trigger display: a value at or above MAXPRICE shows "Out of Stock" (stock
                // watch). Zero or less shows "Alert Any Change" or "Stay Quiet", depending on
                // NotifyChange. Anything else shows the number itself.
                if (Record.TrigerPrice < MAXPRICE)
                {
                    if (Record.TrigerPrice <= 0)
                    {
                        if (Record.NotifyChange)
                        {
                            TooltipBuilder.AppendLine("Alert Any Change");
                            Item.SubItems.Add("Alert Any Change");
                        }
                        else
                        {
                            TooltipBuilder.AppendLine("Stay Quiet");
                            Item.SubItems.Add("Stay Quiet");
                        }
                    }
                    else
                    {
                        TooltipBuilder.AppendLine(Record.TrigerPrice.ToString());
                        Item.SubItems.Add(Record.TrigerPrice.ToString());
                    }
                }
                else
                {
                    TooltipBuilder.AppendLine("Out of Stock");
                    Item.SubItems.Add("Out of Stock");
                }
                TooltipBuilder.Append("Must Change By: ");
                TooltipBuilder.AppendLine(Record.MinimumChange.ToString());
                Item.SubItems.Add(Record.MinimumChange.ToString());
                TooltipBuilder.Append("Expires on: ");
                TooltipBuilder.AppendLine(Record.ExpireDate.ToString());
                // The column shows the short date, while the tooltip above shows the full date and
                // time.
                Item.SubItems.Add(Record.ExpireDate.ToShortDateString());
                Color col = Color.White;
                // Current price handle
                bUpdated = (col = SetColor(Record.CurrentPrice, PreviousResult.CurrentPrice)) != Color.White || bUpdated;
                TooltipBuilder.Append("Current Value: ");
                // Current price uses MAXPRICE as its no-price mark, while the two lowest prices
                // below use a negative value for "Out of Stock".
                if (Record.CurrentPrice < MAXPRICE)
                {
                    TooltipBuilder.AppendLine(Record.CurrentPrice.ToString());
                    Item.SubItems.Add(Record.CurrentPrice.ToString(),
                        Color.Black, col, null);
                }
                else
                {
                    TooltipBuilder.AppendLine("Out of Stock");
                    Item.SubItems.Add("Out of Stock", Color.Black, col, null);
                }

                // Lowest new handle
                TooltipBuilder.Append("Lowest New: ");
                bUpdated = (col = SetColor(Record.LowestNewPrice, PreviousResult.LowestNewPrice)) != Color.White || bUpdated;
                if (Record.LowestNewPrice < 0)
                {
                    TooltipBuilder.AppendLine("Out of Stock");
                    Item.SubItems.Add("Out of Stock",
                        Color.Black, col, null);
                }
                else
                {
                    TooltipBuilder.AppendLine(Record.LowestNewPrice.ToString());
                    Item.SubItems.Add(Record.LowestNewPrice.ToString(),
                        Color.Black, col, null);
                }

                // Lowest Used
                TooltipBuilder.Append("Lowest Used: ");
                bUpdated = (col = SetColor(Record.LowestUsedPrice, PreviousResult.LowestUsedPrice)) != Color.White || bUpdated;
                if (Record.LowestUsedPrice < 0)
                {
                    TooltipBuilder.AppendLine("Out of Stock");
                    Item.SubItems.Add("Out of Stock",
                        Color.Black, col, null);
                }
                else
                {
                    TooltipBuilder.AppendLine(Record.LowestUsedPrice.ToString());
                    Item.SubItems.Add(Record.LowestUsedPrice.ToString(),
                        Color.Black, col, null);
                }
                TooltipBuilder.Append("Market: ");
                // Maps the market number to a store domain name; 0 and any number not listed show
                // the default domain. The background worker polls this same set of numbers.
                switch (Record.MarketPlace)
                {
                    case 1:
                        TooltipBuilder.AppendLine("Amazon.co.uk");
                        Item.SubItems.Add("Amazon.co.uk");
                        break;
                    case 2:
                        TooltipBuilder.AppendLine("Amazon.de");
                        Item.SubItems.Add("Amazon.de");
                        break;
                    case 3:
                        TooltipBuilder.AppendLine("Amazon.fr");
                        Item.SubItems.Add("Amazon.fr");
                        break;
                    case 4:
                        TooltipBuilder.AppendLine("Amazon.ca");
                        Item.SubItems.Add("Amazon.ca");
                        break;
                    case 5:
                        TooltipBuilder.AppendLine("Amazon.jp");
                        Item.SubItems.Add("Amazon.jp");
                        break;
                    case 6:
                        TooltipBuilder.AppendLine("Amazon.it");
                        Item.SubItems.Add("Amazon.it");
                        break;
                    case 7:
                        TooltipBuilder.AppendLine("Amazon.es");
                        Item.SubItems.Add("Amazon.es");
                        break;
                    case 8:
                        TooltipBuilder.AppendLine("Amazon.cn");
                        Item.SubItems.Add("Amazon.cn");
                        break;
                    case 9:
                        TooltipBuilder.AppendLine("Amazon.com.br");
                        Item.SubItems.Add("Amazon.com.br");
                        break;
                    case 10:
                        TooltipBuilder.AppendLine("Amazon.in");
                        Item.SubItems.Add("Amazon.in");
                        break;
                    case 11:
                        TooltipBuilder.AppendLine("Amazon.com.mx");
                        Item.SubItems.Add("Amazon.com.mx");
                        break;
                    case 100:
                        TooltipBuilder.AppendLine("Amazon.com.au");
                        Item.SubItems.Add("Amazon.com.au");
                        break;
                    case 0:
                    default:
                        TooltipBuilder.AppendLine("Amazon.com");
                        Item.SubItems.Add("Amazon.com");
                        break;
                }
                TooltipBuilder.Append("Triggered For Email: ");
                if (Record.NotifyChange)
                {
                    TooltipBuilder.AppendLine("Yes");
                    Item.SubItems.Add("Yes");
                }
                else
                {
                    TooltipBuilder.AppendLine("No");
                    Item.SubItems.Add("No");
                }
                TooltipBuilder.Append("Availability: ");
                if (String.IsNullOrEmpty(Record.Availability))
                {
                    TooltipBuilder.AppendLine("Out of Stock");
                    Item.SubItems.Add("Out of Stock");
                }
                else
                {
                    TooltipBuilder.AppendLine(Record.Availability);
                    Item.SubItems.Add(Record.Availability);
                }
                TooltipBuilder.Append("Alert When Avaialble: ");
                if (Record.NotifyAvailability)
                {
                    Item.SubItems.Add("Yes");
                    TooltipBuilder.AppendLine("Yes");
                }
                else
                {
                    Item.SubItems.Add("No");
                    TooltipBuilder.AppendLine("No");
                }
                // Attach data from current server call to the list view item
                Item.Tag = Record;

                // Attach the tooltip to the list item
                TooltipBuilder.Append(Environment.NewLine);
                TooltipBuilder.Append("Single Click for Pricing Detail. Dobule Click for Item Details");
                Item.ToolTipText = TooltipBuilder.ToString();

                lsJobs.Items.Add(Item);
            }
        }

        // Runs even when result is null. It clears the edit fields and disables the edit buttons
        // because the list no longer has a selection, and it re-enables the Refresh button that
        // GetJobsWithPassword disabled.
        txtTrigerPrice.Text = string.Empty;
        lbExpireDate.Text = string.Empty;
        btnDeleteJob.Enabled = false;
        btnUpdate.Enabled = false;
        txtTrigerPrice.Enabled = false;
        chkAllowOutOfStock.Enabled = false;
        btnSaveToFile.Enabled = lsJobs.Items.Count > 0;
        btnRefreshJobs.Enabled = true;
    }

    /// <summary>
    /// Negative values mean no price and are treated as MAXPRICE. With a minimum of 1 and a base of
    /// 10: a new price of 11.5 gives LightGreen, 8.9 gives LightPink, and 9 through 11 stay White.
    /// A price that disappears from a base of 10 gives LightGreen, and one that reappears against a
    /// missing base gives LightPink.
    /// </summary>
    Color SetColor(double dCheck, double dBase)
    {
        if (dCheck < 0)
            dCheck = MAXPRICE;
        if (dBase < 0)
            dBase = MAXPRICE;
        if (dCheck > dBase + dMinimumChangeAmount)
            return System.Drawing.Color.LightGreen;
        if (dCheck < dBase - dMinimumChangeAmount)
            return System.Drawing.Color.LightPink;
        return System.Drawing.Color.White;
    }

    /// <summary>
    /// Called when the asynchronous fetch ends. An error whose message contains "403" asks for the
    /// password and, on OK, retries with it, repeating until success or cancel. Cancel, or any
    /// other error, redraws from CurrentJobs so the last known list stays visible.
    /// </summary>
    private void GetJobsWithPasswordCompleted(Object sender,
        GetJobsWithPasswordCompletedEventArgs e)
    {
        if (e.Error != null && e.Error.Message.Contains("403"))
        {
            PasswordDialog LogonDialog = new PasswordDialog(Email);
            if (LogonDialog.ShowDialog() == DialogResult.OK)
            {
                strPwd = LogonDialog.GetPassword();
                GetJobsWithPassword();
                return;
            }
            FillListView(this.CurrentJobs);
            return;
        }
        if (e.Error != null)
        {
            FillListView(this.CurrentJobs);
            return;
        }
        FillListView(e.Result);
    }

    /// <summary>
    /// Close the App
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void JobWatchForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        parentWindow.Close();
    }

    /// <summary>
    /// Show the data of the selected items in the edit controls
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void lsJobs_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A single selection loads the job into the editors. A trigger at MAXPRICE shows as a
        // checked stock box with an empty, read-only price field.
        if (lsJobs.SelectedItems.Count == 1)
        {
            Job dataitem = (Job)lsJobs.SelectedItems[0].Tag;
            if (dataitem.TrigerPrice < MAXPRICE)
            {
                txtTrigerPrice.ReadOnly = false;
                txtTrigerPrice.Text = dataitem.TrigerPrice.ToString();
                chkAllowOutOfStock.Checked = false;
            }
            else
            {
                txtTrigerPrice.Text = string.Empty;
                txtTrigerPrice.ReadOnly = true;
                chkAllowOutOfStock.Checked = true;
            }
            lbExpireDate.Text = dataitem.ExpireDate.ToShortDateString();
            btnDeleteJob.Enabled = true;
            btnUpdate.Enabled = true;
            txtTrigerPrice.Enabled = true;
            chkAllowOutOfStock.Enabled = true;
            chkIgnoreDuplicate.Checked = dataitem.NotifyChange;
            chkNotifyAvailability.Checked = dataitem.NotifyAvailability;
            txtMinimumChange.Text = dataitem.MinimumChange.ToString();
        }
        else if (lsJobs.SelectedItems.Count > 1)
        {
            btnDeleteJob.Enabled = true;
            btnUpdate.Enabled = true;
            txtTrigerPrice.Enabled = false;
            chkAllowOutOfStock.Enabled = false;
            chkIgnoreDuplicate.Checked = false;
            chkNotifyAvailability.Checked = false;
            txtMinimumChange.Text = "Alert Any Change";
            bUpdateNotify = false;
            bUpdateMinimumChange = false;
            bUpdateExpireDate = false;
            bUpdateAvailability = false;
        }
        else
        {
            txtTrigerPrice.Text = string.Empty;
            lbExpireDate.Text = string.Empty;
            btnDeleteJob.Enabled = false;
            btnUpdate.Enabled = false;
            txtTrigerPrice.Enabled = false;
            chkAllowOutOfStock.Enabled = false;
        }
        // Processes pending window messages before returning.
        Application.DoEvents();
    }

    /// <summary>
    /// When checked, the job is a stock watch: the price field is emptied and locked. When
    /// unchecked, the field is unlocked and, with one job selected, refilled with that job's stored
    /// trigger price.
    /// </summary>
    private void chkAllowOutOfStock_CheckedChanged(object sender, EventArgs e)
    {
        if (chkAllowOutOfStock.Checked)
        {
            txtTrigerPrice.Text = string.Empty;
            txtTrigerPrice.ReadOnly = true;
        }
        else
        {
            if (lsJobs.SelectedItems.Count == 1)
            {
                Job dataitem = (Job)lsJobs.SelectedItems[0].Tag;
                txtTrigerPrice.Text = dataitem.TrigerPrice.ToString();
            }

            txtTrigerPrice.ReadOnly = false;
        }
    }

    /// <summary>
    /// Get the selected Item's Current Expire Date for update edit control
    /// by showing the Month Calendar control.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnUpdateExpireTime_Click(object sender, EventArgs e)
    {
        // Opens the calendar at the date in the label, which holds a parseable date whenever this
        // button is enabled. The expiry is marked as edited for multi-selection updates even if no
        // date is then picked.
        bUpdateExpireDate = true;
        dcExpireDate.SelectionStart = DateTime.Parse(lbExpireDate.Text);
        dcExpireDate.Visible = true;
        dcExpireDate.BringToFront();
    }

    /// <summary>
    /// Event handler for updated expire date
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void lbExpireDate_TextChanged(object sender, EventArgs e)
    {
        // Enables the date button only when the label holds a parseable date, so the empty label
        // after deselection disables it.
        try
        {
            DateTime.Parse(lbExpireDate.Text);
            btnUpdateExpireTime.Enabled = true;
        }
        catch
        {
            btnUpdateExpireTime.Enabled = false;
        }
    }

    /// <summary>
    /// Got new date, paint it to the expire date label
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dcExpireDate_DateSelected(object sender, DateRangeEventArgs e)
    {
        // A date before now is rejected and the label keeps its previous value. SelectionStart has
        // no time part, so picking today is rejected as well.
        dcExpireDate.Visible = false;
        if (dcExpireDate.SelectionStart < DateTime.Now)
        {
            MessageBox.Show("You must select a future date.", "Error");
            return;
        }
        lbExpireDate.Text = dcExpireDate.SelectionStart.ToShortDateString();
    }

    /// <summary>
    /// After confirmation (the default button is No), each selected job is removed with a blocking
    /// call while the progress bar advances, and then the list is re-fetched. The list is disabled
    /// so the selection cannot change while DoEvents processes messages. An exception stops the
    /// loop, and jobs already removed stay removed.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            if (MessageBox.Show("Are you sure you want to delete the " +
                (lsJobs.SelectedItems.Count > 1 ? " selected items?" : " selected item?"),
            "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
               == DialogResult.Yes)
            {
                pgrUpdateProgress.Maximum = lsJobs.SelectedItems.Count;
                pgrUpdateProgress.Value = 0;
                pgrUpdateProgress.Visible = true;
                lsJobs.Enabled = false;
                AmazonPriceWatch.com.bradatia.Service Service = new AmazonPriceWatch.com.bradatia.Service();
                for (int i = 0; i < lsJobs.SelectedItems.Count; i++)
                {
                    Job dataitem = (Job)lsJobs.SelectedItems[i].Tag;
                    Service.RemoveJob(dataitem, emailToken);
                    pgrUpdateProgress.Value += 1;
                    Application.DoEvents();
                }
                GetJobsWithPassword();
            }
        }
        catch
        {
            MessageBox.Show("Error deleting selected items.\r\nPlease retry.");
        }
        finally
        {
            pgrUpdateProgress.Visible = false;
            lsJobs.Enabled = true;
        }
    }

    private void btnUpdate_Click(object sender, EventArgs e)
    {
        double dMinimumChange = 0;
        // The minimum change is parsed only for a single selection, or when the minimum-change box
        // was edited for a multi-selection. A negative or unparsable value aborts the whole
        // update.
        if (lsJobs.SelectedItems.Count == 1 || bUpdateMinimumChange)
        try
        {
            dMinimumChange = Double.Parse(txtMinimumChange.Text);
            if (dMinimumChange < 0)
                throw new Exception();
        }
        catch
        {
            MessageBox.Show("Enter a valid minimum change amount");
            return;
        }
        if (lsJobs.SelectedItems.Count == 1)
        {
            // Get Job data stored with this list item
            Job dataitem = (Job)lsJobs.SelectedItems[0].Tag;
            dataitem.ExpireDate = DateTime.Parse(lbExpireDate.Text);
            // Check cost price
            try
            {
                // A stock watch stores MAXPRICE as the trigger. Otherwise the text must parse to a
                // non-negative price, or nothing is sent.
                if (chkAllowOutOfStock.Checked)
                {
                    dataitem.TrigerPrice = MAXPRICE;
                }
                else
                {
                    dataitem.TrigerPrice = Double.Parse(txtTrigerPrice.Text);
                    if (dataitem.TrigerPrice < 0)
                        throw new Exception();
                }

            }
            catch
            {
                MessageBox.Show("Enter a valid price");
                return;
            }
            dataitem.MinimumChange = dMinimumChange;
            dataitem.NotifyChange = chkIgnoreDuplicate.Checked;
            dataitem.NotifyAvailability = chkNotifyAvailability.Checked;
            try
            {
                AmazonPriceWatch.com.bradatia.Service Service = new AmazonPriceWatch.com.bradatia.Service();
                // A false return is reported as a refused update, while an exception is reported
                // as the item no longer being available.
                if (Service.UpdateJob(dataitem, emailToken))
                    GetJobsWithPassword();
                else
                    MessageBox.Show("Error updating, please try later", "Error");
            }
            catch
            {
                MessageBox.Show("Item is no longer available");
            }
        }
        else if (lsJobs.SelectedItems.Count > 1)
        {
            // Only fields whose dirty flags are set are applied. For example, after ticking only
            // Notify Availability, each selected job gets just that field changed and sent.
            if (bUpdateNotify || bUpdateMinimumChange || bUpdateExpireDate || bUpdateAvailability)
            {
                if (MessageBox.Show("Are you sure you want to update " +
                    (bUpdateExpireDate ? "Expire Date " : string.Empty) +
                    (bUpdateMinimumChange ? "Minimum Change " : string.Empty) +
                    (bUpdateNotify ? "Notify Change " : string.Empty) +
                    (bUpdateAvailability ? "Notify Availability " : string.Empty) +
                    lsJobs.SelectedItems.Count + " selected items?",
                    "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                       == DialogResult.Yes)
                {

                    try
                    {
                        pgrUpdateProgress.Visible = true;
                        pgrUpdateProgress.Maximum = lsJobs.SelectedItems.Count;
                        pgrUpdateProgress.Value = 0;
                        lsJobs.Enabled = false;

                        AmazonPriceWatch.com.bradatia.Service Service = new AmazonPriceWatch.com.bradatia.Service();
                        for (int i = 0; i < lsJobs.SelectedItems.Count; i++)
                        {
                            Job dataitem = (Job)lsJobs.SelectedItems[i].Tag;
                            if (bUpdateExpireDate)
                                dataitem.ExpireDate = DateTime.Parse(lbExpireDate.Text);
                            if (bUpdateNotify)
                                dataitem.NotifyChange = chkIgnoreDuplicate.Checked;
                            if (bUpdateMinimumChange)
                                dataitem.MinimumChange = dMinimumChange;
                            if (bUpdateAvailability)
                                dataitem.NotifyAvailability = chkNotifyAvailability.Checked;
                            Service.UpdateJob(dataitem, emailToken);
                            pgrUpdateProgress.Value = pgrUpdateProgress.Value + 1;
                            Application.DoEvents();
                        }
                        // Re-fetching after the loop makes the rows show the values the server now
                        // holds.
                        GetJobsWithPassword();
                    }
                    catch
                    {
                        MessageBox.Show("Error occurred while editing selected items.\r\nPlease retry.");
                    }
                    finally
                    {
                        pgrUpdateProgress.Visible = false;
                        lsJobs.Enabled = true;
                    }
                }
            }
            else
                MessageBox.Show("Please make one or more changes before attempting updating multiple selected items.");
        }
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        // Gives the dialog the last server job list and re-fetches only when the dialog returns
        // OK.
        AddJobDialog frmNew = new AddJobDialog(Email, lsJobs.Items.Count, ServerJobs);
        if (frmNew.ShowDialog() == DialogResult.OK)
        {
            GetJobsWithPassword();
        }
    }

    private void btnRefreshJobs_Click(object sender, EventArgs e)
    {
        // When the last drawing coloured a price, offers to adopt the server's current prices as
        // the base. Reset mode replaces BackupJobs and CurrentJobs with ServerJobs, and the backup
        // is rewritten before the new fetch, so the next drawing compares against these prices.
        if (CurrentJobs != null && ServerJobs != null && bUpdated)
        {
            if (MessageBox.Show("Prices have changed. Use the current prices as the new comparison base?",
                "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                AddUpdateJobs(ServerJobs, true);
                SaveBackup();
            }
        }
        GetJobsWithPassword();
    }

    /// <summary>
    /// Save the merged job list to the backup file
    /// </summary>
    private void SaveBackup()
    {
        // Writes CurrentJobs as XML to BackupFilename. Any directory, serialisation or write error
        // is swallowed silently.
        if (CurrentJobs != null)
        {
            try
            {
                Directory.CreateDirectory(Path.GetTempPath() + @"PriceWatch.com\");
                File.WriteAllText(BackupFilename, AmazonApiHelper.SerializeToXml(CurrentJobs));
            }
            catch
            {
            }
        }
    }

    private void lsJobs_DoubleClick(object sender, EventArgs e)
    {
        // Opens the item page for the single selected job in the default browser, with the ASIN
        // and market number in the query.
        if (lsJobs.SelectedItems.Count == 1)
        {
            Job dataitem = (Job)lsJobs.SelectedItems[0].Tag;
            Process.Start("http://www.pricewatch.example/item.aspx?asin=" + dataitem.ASIN + "&market=" + dataitem.MarketPlace);
        }
    }

    private void lsJobs_KeyDown(object sender, KeyEventArgs e)
    {
        // Delete acts like the Delete button only while that button is enabled, which needs a
        // selection. Return opens the item page the same way a double click does.
        if (e.KeyCode == Keys.Delete && btnDeleteJob.Enabled)
            btnDelete_Click(sender, e);
        if (e.KeyCode == Keys.Return && lsJobs.SelectedItems.Count == 1)
        {
            Job dataitem = (Job)lsJobs.SelectedItems[0].Tag;
            Process.Start("http://www.pricewatch.example/item.aspx?asin=" + dataitem.ASIN + "&market=" + dataitem.MarketPlace);
        }
    }

    private void lsJobs_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        // A new sorter is made on each click. Its column and direction are static, so clicking the
        // same column again reverses the order.
        lsJobs.ListViewItemSorter = new JobItemSorter(e.Column);
        lsJobs.Sort();
    }

    /// <summary>
    /// Writes the rows as they are shown, one line per row, with each cell's text followed by a
    /// comma and a tab. Cells therefore hold display text such as "Out of Stock" rather than raw
    /// numbers.
    /// </summary>
    private void btnSaveToFile_Click(object sender, EventArgs e)
    {
        if (dlgSaveAs.ShowDialog() == DialogResult.OK)
        {
            StreamWriter fs = null;

            try
            {
                fs = new StreamWriter(
                    dlgSaveAs.FileName);

                foreach (ListViewItem Item in lsJobs.Items)
                {
                    foreach (ListViewItem.ListViewSubItem SubItem in Item.SubItems)
                    {
                        fs.Write(SubItem.Text);
                        fs.Write(",\t");
                    }
                    fs.Write(Environment.NewLine);
                }
            }
            catch
            {
                MessageBox.Show("Unable to create file.");
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
    }

    private void btnSendEmail_Click(object sender, EventArgs e)
    {
        if (infoForm == null || infoForm.IsDisposed)
            infoForm = new InfoForm(this);
        infoForm.Show();
        infoForm.BringToFront();
    }

    private void lsJobs_MouseClick(object sender, MouseEventArgs e)
    {
        // A right click with one selected job opens that job's price history page.
        if (e.Button == MouseButtons.Right && lsJobs.SelectedItems.Count == 1)
        {
            Job dataitem = (Job)lsJobs.SelectedItems[0].Tag;
            string url = "http://www.pricewatch.example/history.aspx?asin=" + dataitem.ASIN + "&market=" + dataitem.MarketPlace;
            Process.Start(url);
        }
    }

    /// <summary>
    /// Load the job list saved in the previous session
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void JobWatchForm_Load(object sender, EventArgs e)
    {
        try
        {
            // Reset mode makes the saved jobs both CurrentJobs and the base, and drawing them also
            // sets ServerJobs, which releases the monitor's start-up wait. Later fetches then
            // merge into this base. A missing or unreadable file leaves CurrentJobs null, so the
            // first fetch becomes the base.
            AddUpdateJobs((Job[])AmazonApiHelper.DeserializeFromXml(File.ReadAllText(BackupFilename), typeof(Job[])), true);
            FillListView(CurrentJobs);
        }
        catch
        {
        }
    }

    /// <summary>
    /// This handler and the two below only set dirty flags. Selection changes also fire them, and
    /// lsJobs_SelectedIndexChanged undoes that for multi-selections.
    /// </summary>
    private void chkIgnoreDuplicate_CheckedChanged(object sender, EventArgs e)
    {
        bUpdateNotify = true;
    }

    private void txtMinimumChange_TextChanged(object sender, EventArgs e)
    {
        bUpdateMinimumChange = true;
    }

    private void chkNotifyAvailability_CheckedChanged(object sender, EventArgs e)
    {
        bUpdateAvailability = true;
    }

    /// <summary>
    /// Packs the settings into a WatchSettings object and runs backgroundWorker1_DoWork on a worker
    /// thread, which loops without end. Each call starts another worker.
    /// </summary>
    public void StartMonitoring(string accountName, string accountPassword, string associateTag, int intervalMinutes)
    {
        System.ComponentModel.BackgroundWorker backgroundWorker1 = new System.ComponentModel.BackgroundWorker();

        backgroundWorker1.DoWork +=
        new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
        WatchSettings settings = new WatchSettings();
        settings.AccountName = accountName;
        settings.AccountPassword = accountPassword;
        settings.AssociateTag = associateTag;
        settings.IntervalMinutes = intervalMinutes;
        backgroundWorker1.RunWorkerAsync(settings);
        MonitoringStarted = true;
    }

    /// <summary>
    /// Changes the form title, so it must run on the UI thread; the worker calls it through Invoke
    /// after setting statusText.
    /// </summary>
    private void ShowStatus()
    {
        this.Text = "PriceWatch Job Management Center - " + statusText;
    }

    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
        WatchSettings settings = (WatchSettings)e.Argument;
        // Waits until the window handle exists, which Invoke needs, and until a job list has been
        // drawn, which FetchMarketPlacePrices reads.
        while (!IsHandleCreated || ServerJobs == null)
            Thread.Sleep(100);
        while (true)
        {
            string failure = string.Empty;
            try
            {
                statusText = "Checking prices";
                this.Invoke(new MethodInvoker(ShowStatus));
                ArrayList prices = new ArrayList();
                // Each market number is polled on its own, because one price request covers one
                // market.
                foreach (int i in new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 100 })
                    prices.AddRange(FetchMarketPlacePrices(settings, i));
                Job[] jobs = new Job[prices.Count];
                int index = 0;
                foreach (JobRecord record in prices)
                {
                    // Only name, price, stock, market and trigger fields are copied;
                    // MinimumChange, ExpireDate and the notify flags are not set on these objects.
                    Job job = new Job();
                    job.ASIN = record.ASIN;
                    job.Availability = record.Availability;
                    job.CurrentPrice = record.CurrentPrice;
                    job.ItemName = record.ItemName;
                    job.LowestNewPrice = record.LowestNewPrice;
                    job.LowestUsedPrice = record.LowestUsedPrice;
                    job.MarketPlace = record.MarketPlace;
                    job.TrigerPrice = record.TrigerPrice;
                    jobs[index] = job;
                    index++;
                }
                statusText = "Sending prices";
                this.Invoke(new MethodInvoker(ShowStatus));
                AmazonPriceWatch.com.bradatia.Service Service = new AmazonPriceWatch.com.bradatia.Service();
                Service.doWatchJobsForEmail(jobs, Email);
                // Invoke blocks until the UI thread has started the fetch; the fetch itself then
                // completes asynchronously.
                this.Invoke(new MethodInvoker(GetJobsWithPassword));
            }
            catch (Exception ex)
            {
                failure = "Check failed (" + ex.Message + "), ";
            }
            finally
            {
                // Runs after both success and failure, so the title always shows when the next
                // check is due, prefixed by any error message.
                statusText = failure + "Next check in " + settings.IntervalMinutes + " minutes";
                this.Invoke(new MethodInvoker(ShowStatus));
            }
            // Minutes to milliseconds; for example, an interval of 15 sleeps 900000 ms.
            Thread.Sleep(settings.IntervalMinutes * 60000);
        }
    }

    /// <summary>
    /// Fetch the prices of all jobs of one market place, in batches of 20 items
    /// </summary>
    private ArrayList FetchMarketPlacePrices(WatchSettings settings, int marketPlace)
    {
        ArrayList result = new ArrayList();
        ArrayList asins = new ArrayList();
        foreach (Job job in ServerJobs)
        {
            // The batch is flushed before looking at the next job once 20 ASINs are collected, and
            // the remainder is flushed after the loop. For example, 45 jobs in this market give
            // calls of 20, 20 and 5. Only the Values of each returned collection are kept.
            if (asins.Count >= 20)
            {
                result.AddRange(AmazonApiHelper.FetchPrices(asins, settings.AccountName, settings.AccountPassword, marketPlace, settings.AssociateTag).Values);
                asins.Clear();
            }
            if (job.MarketPlace == marketPlace)
                asins.Add(job.ASIN);
        }
        if (asins.Count > 0)
            result.AddRange(AmazonApiHelper.FetchPrices(asins, settings.AccountName, settings.AccountPassword, marketPlace, settings.AssociateTag).Values);
        return result;
    }

    /// <summary>
    /// Class to handle sorting of Job data in the list, sorts by differnet data
    /// type if required.
    /// </summary>
    private sealed partial class JobItemSorter : IComparer
    {
        /// <summary>
        /// Static, so the last column and direction survive the new sorter made on each header
        /// click; every instance shares them.
        /// </summary>
        private static int col = -1; // Colum # to sort on
        private static bool invert; // Flag to indicate whether to reverse sorting

        public JobItemSorter(int column)
        {
            if (col != column)  // New column, sort asc
            {
                col = column;
                invert = false;
            }
            else
                invert = !invert; // Same column, reverse last order
        }

        /// <summary>
        /// Column numbers follow the sub-item order built in FillListView: 0 title, 1 ASIN, 2
        /// trigger, 3 minimum change, 4 expiry, 5 to 7 prices, 8 to 11 text. Any other column
        /// returns -1, or 1 when inverted.
        /// </summary>
        public int Compare(object x, object y)
        {
            int returnVal = -1;
            string s1 = ((ListViewItem)x).SubItems[col].Text;
            string s2 = ((ListViewItem)y).SubItems[col].Text;
            switch (col)  // Based on colum type, sort differently
            {
                default:
                    break;
                case 0: //string
                case 1: //string
                case 8: //string
                case 9:
                case 10:
                case 11: //string
                    if (col == 0)  // Special sort of title, ignore articles in sort
                    {
                        s1 = IgnoreArticle(s1);
                        s2 = IgnoreArticle(s2);
                    }
                    returnVal = String.Compare(s1, s2);
                    break;
                case 2: //float
                case 3: //float
                case 5:
                case 6:
                case 7:
                    // Show changed prices on top
                    if (((ListViewItem)x).SubItems[col].BackColor != ((ListViewItem)y).SubItems[col].BackColor)
                    {
                        bool bXLow = ((ListViewItem)x).SubItems[col].BackColor == System.Drawing.Color.LightGreen;
                        bool bXHi = ((ListViewItem)x).SubItems[col].BackColor == System.Drawing.Color.LightPink;
                        bool bYLow = ((ListViewItem)y).SubItems[col].BackColor == System.Drawing.Color.LightGreen;
                        bool bYHi = ((ListViewItem)y).SubItems[col].BackColor == System.Drawing.Color.LightPink;
                        if (bXHi && !bYHi) return -1;
                        if (bYHi && !bXHi) return 1;
                        if (bXLow && !bYLow) return -1;
                        if (bYLow && !bXLow) return 1;
                    }
                    // Text that does not parse, such as "Out of Stock" or "Alert Any Change",
                    // sorts as MAXPRICE, after every real number.
                    double dX = 0;
                    if (!Double.TryParse(s1, out dX))
                        dX = MAXPRICE;
                    double dY = 0;
                    if (!Double.TryParse(s2, out dY))
                        dY = MAXPRICE;
                    returnVal = dX.CompareTo(dY);
                    break;
                case 4: //date
                    // The expiry column holds short date strings, which are parsed back with the
                    // current culture.
                    returnVal = DateTime.Parse(s1).CompareTo(DateTime.Parse(s2));
                    break;
            }

            if (invert)
                returnVal = -returnVal;

            return returnVal;
        }
    }

    /// <summary>
    /// Carries the account settings from StartMonitoring to the worker thread as its DoWork
    /// argument.
    /// </summary>
    private sealed class WatchSettings
    {
        public string AccountName;
        public string AccountPassword;
        public string AssociateTag;
        public int IntervalMinutes;
    }
}
