/*
 * Drives PriceWatchForm, JobWatchForm, AddJobDialog and InfoForm end to end through the Ui helper,
 * with the file-backed Service keeping account data between forms and tests. A test usually opens
 * a new account with Ui.Open, changes the stored jobs directly through Service, then runs
 * GetJobsWithPassword via Ui.Refresh or invokes a private handler, and pumps messages until the
 * list shows the result. Modal dialogs are answered by Ui.Answer, and the texts it collects are
 * compared in order with what each step should show. Columns used: 0 title, 1 ASIN, 2 trigger
 * price, 3 minimum change, 4 expire date, 5 current price, 6 lowest new, 7 lowest used, 8 market
 * place, 10 availability, 11 notify availability.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AmazonPriceWatch.com.bradatia;
using Microsoft.Win32;
using Xunit;

public class JobWatchFormTests
{
    static ListView List(JobWatchForm jobWatch)
    {
        return Ui.Get<ListView>(jobWatch, "lsJobs");
    }

    static string[] Column(JobWatchForm jobWatch, int column)
    {
        return List(jobWatch).Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
    }

    /// <summary>
    /// Sets Selected on each given row, then runs lsJobs_SelectedIndexChanged itself so the edit
    /// controls are filled from the selection before the test reads them.
    /// </summary>
    static void Select(JobWatchForm jobWatch, params int[] indexes)
    {
        foreach (int index in indexes)
            List(jobWatch).Items[index].Selected = true;
        Ui.Call(jobWatch, "lsJobs_SelectedIndexChanged", null, EventArgs.Empty);
    }

    static void Click(Form form, string handler)
    {
        Ui.Call(form, handler, null, EventArgs.Empty);
    }

    /// <summary>
    /// The job is changed locally and then passed to doWatchJobsForEmail, which copies prices, name
    /// and availability onto every stored job with the same ASIN and market place, so the job's
    /// ItemName is written back too.
    /// </summary>
    static void SetPrices(string email, Job job, double current, double lowestNew)
    {
        job.CurrentPrice = current;
        job.LowestNewPrice = lowestNew;
        new Service().doWatchJobsForEmail(new[] { job }, email);
    }

    [Fact]
    public void MainWindowRefusesBadInputThenOpensJobCenterThatClosesTheProgram()
    {
        // With this context set, the service's async completion is posted back to the test thread
        // and runs while Ui.Pump processes messages.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        PriceWatchForm main = new PriceWatchForm();
        main.Show();
        // The answers go in order: OK to the two validation message boxes, then Cancel to the
        // password prompt, which is recorded by its title because it is not a message box.
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.OK), Ui.Reply(DialogResult.OK), Ui.Reply(DialogResult.Cancel));
        Click(main, "btnJobs_Click");
        Ui.Get<TextBox>(main, "txtEmail").Text = Ui.NewEmail();
        Ui.Get<TextBox>(main, "txtMinimumChange").Text = "one";
        Click(main, "btnJobs_Click");
        Ui.Get<TextBox>(main, "txtMinimumChange").Text = "2";
        Click(main, "btnJobs_Click");
        // Pumping is needed because the password prompt opens from the job center after the third
        // click returns.
        Ui.Pump(() => said.Count == 3);
        Assert.Equal(new[] { "Enter the e-mail address of your watch account", "Enter a valid minimum change amount", "PriceWatch Password" }, said);
        JobWatchForm jobWatch = Application.OpenForms.OfType<JobWatchForm>().Last();
        Assert.False(main.Visible);
        // The minimum change typed into the main window ("2") reaches the job center as 2.0.
        Assert.Equal(2d, Ui.Get<double>(jobWatch, "dMinimumChangeAmount"));
        jobWatch.Close();
        // Closing the job center also disposes the hidden main window, which ends the program.
        Assert.True(main.IsDisposed);
    }

    [Fact]
    public void ListShowsJobsInTwelveColumns()
    {
        JobWatchForm jobWatch = Ui.Open(Ui.NewEmail(), Ui.NewJob("B001", "The Hobbit", 12.5));
        ListViewItem item = List(jobWatch).Items[0];
        // A trigger price of 0 shows as "Stay Quiet", and both a lowest used price of -1 and an
        // empty availability show as "Out of Stock". The expire date is 30 days from today because
        // Ui.NewJob sets it that way.
        Assert.Equal(new[] { "The Hobbit", "B001", "Stay Quiet", "0", DateTime.Today.AddDays(30).ToShortDateString(), "12.5", "12.5", "Out of Stock", "Amazon.com", "No", "Out of Stock", "No" },
            item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        Assert.Contains("Title: The Hobbit", item.ToolTipText);
        jobWatch.Close();
    }

    [Fact]
    public void PasswordPromptCancelShowsSavedListAndStoredPasswordIsUsed()
    {
        string email = Ui.NewEmail();
        // The first job center creates the account and leaves the job "Saved" behind for the next
        // form to show.
        Ui.Open(email, Ui.NewJob("B001", "Saved", 5)).Close();
        // Cancel at the password prompt still gives a list holding "Saved", so the list comes from
        // what the earlier form saved rather than from the service.
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.Cancel));
        JobWatchForm jobWatch = new JobWatchForm(new PriceWatchForm(), email, 1, "", "", "", 0);
        jobWatch.Show();
        Ui.Pump(() => said.Count == 1 && Ui.Get<Button>(jobWatch, "btnRefreshJobs").Enabled);
        Assert.Equal(new[] { "Saved" }, Column(jobWatch, 0));
        jobWatch.Close();

        // The stored password is the base64 of the UTF-8 bytes protected with DPAPI for the
        // current user, and the constructor decodes it into strPwd. The value is deleted in
        // finally because, while it exists, the password prompt that Ui.Open waits for would not
        // appear.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\PriceWatch"))
            key.SetValue("Password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes("secret"), null, DataProtectionScope.CurrentUser)));
        try
        {
            jobWatch = new JobWatchForm(new PriceWatchForm(), email, 1, "", "", "", 0);
            Assert.Equal("secret", Ui.Get<string>(jobWatch, "strPwd"));
            jobWatch.Close();
        }
        finally
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\PriceWatch"))
                key.DeleteValue("Password");
        }
    }

    [Fact]
    public void BackupIsReadAtStartAndPricesAreColouredBeyondTheMinimumChange()
    {
        string email = Ui.NewEmail();
        Job moved = Ui.NewJob("B001", "Moved", 10), kept = Ui.NewJob("B002", "Kept", 10);
        Ui.Open(email, moved, kept).Close();
        // moved rises from 10 to 15 (current) and falls from 10 to 8.9 (lowest new). kept moves by
        // exactly 1 each way, to 11 and 9.
        SetPrices(email, moved, 15, 8.9);
        SetPrices(email, kept, 11, 9);

        List<string> said = Ui.Answer(Ui.GivePassword);
        JobWatchForm jobWatch = new JobWatchForm(new PriceWatchForm(), email, 1, "", "", "", 0);
        jobWatch.Show();
        // Before the service answers, column 5 shows the base price 10 read from the backup at
        // start. It changes to 15 only once the fetch completes.
        Assert.Equal(new[] { "10", "10" }, Column(jobWatch, 5));
        Ui.Pump(() => Column(jobWatch, 5).Contains("15"));
        ListViewItem movedItem = List(jobWatch).Items.Cast<ListViewItem>().Single(i => i.Text == "Moved");
        ListViewItem keptItem = List(jobWatch).Items.Cast<ListViewItem>().Single(i => i.Text == "Kept");
        // Rises are green and falls pink. Moves of exactly 1 (kept) stay white while 5 and 1.1 are
        // coloured, so a price is coloured only when it moves by more than 1.
        Assert.Equal(Color.LightGreen, movedItem.SubItems[5].BackColor);
        Assert.Equal(Color.LightPink, movedItem.SubItems[6].BackColor);
        Assert.Equal(Color.White, keptItem.SubItems[5].BackColor);
        Assert.Equal(Color.White, keptItem.SubItems[6].BackColor);
        jobWatch.Close();
    }

    [Fact]
    public void NewJobsJoinTheBaseAndRefreshCanTakeCurrentPricesAsBase()
    {
        string email = Ui.NewEmail();
        Job old = Ui.NewJob("B001", "Old", 10);
        JobWatchForm jobWatch = Ui.Open(email, old);
        // B002 is added on the server behind the open form, so it first appears on the refresh
        // below.
        new Service().AddJob(Ui.NewJob("B002", "New", 20), AmazonApiHelper.ComputeSha1Token(email));
        SetPrices(email, old, 15, 10);
        Ui.Refresh(jobWatch);
        // The new job B002 joins the comparison base at its own price of 20 and stays white. B001
        // at 15 against its base of 10 is green.
        Assert.Equal(new[] { Color.White, Color.LightGreen }, List(jobWatch).Items.Cast<ListViewItem>().Select(i => i.SubItems[5].BackColor));
        // Answering Yes to the "Prices have changed" question makes the current prices the new
        // base, so B001's cell turns white and the backup file now holds 15 and B002.
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.Yes));
        Click(jobWatch, "btnRefreshJobs_Click");
        Ui.Pump(() => Ui.Get<Button>(jobWatch, "btnRefreshJobs").Enabled && List(jobWatch).Items[1].SubItems[5].BackColor == Color.White);
        Assert.Equal(new[] { "Prices have changed. Use the current prices as the new comparison base?" }, said);
        // get_BackupFilename is the getter of the form's private BackupFilename property, called
        // through reflection.
        string backup = File.ReadAllText((string)Ui.Call(jobWatch, "get_BackupFilename"));
        Assert.Contains("<CurrentPrice>15</CurrentPrice>", backup);
        Assert.Contains("<ASIN>B002</ASIN>", backup);
        jobWatch.Close();
    }

    [Fact]
    public void SelectionFillsEditControlsAndNotifyOnChangeLocksTriggerPrice()
    {
        Job job = Ui.NewJob("B001", "Item", 10);
        job.TrigerPrice = 8;
        JobWatchForm jobWatch = Ui.Open(Ui.NewEmail(), job);
        Select(jobWatch, 0);
        TextBox trigger = Ui.Get<TextBox>(jobWatch, "txtTrigerPrice");
        // In this form, the checkbox chkAllowOutOfStock is the one that locks the trigger price.
        CheckBox notifyOnChange = Ui.Get<CheckBox>(jobWatch, "chkAllowOutOfStock");
        Assert.Equal("8", trigger.Text);
        Assert.Equal(job.ExpireDate.ToShortDateString(), Ui.Get<Label>(jobWatch, "lbExpireDate").Text);
        // Checking it makes the trigger box read-only and empties it. Unchecking it restores the
        // job's trigger price of 8.
        notifyOnChange.Checked = true;
        Assert.True(trigger.ReadOnly);
        Assert.Equal("", trigger.Text);
        notifyOnChange.Checked = false;
        Assert.Equal("8", trigger.Text);
        jobWatch.Close();
    }

    [Fact]
    public void ExpireDateRefusesPastDateAndTakesFutureOne()
    {
        JobWatchForm jobWatch = Ui.Open(Ui.NewEmail(), Ui.NewJob("B001", "Item", 10));
        Select(jobWatch, 0);
        Click(jobWatch, "btnUpdateExpireTime_Click");
        MonthCalendar calendar = Ui.Get<MonthCalendar>(jobWatch, "dcExpireDate");
        Assert.True(calendar.Visible);
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.OK));
        calendar.SelectionStart = DateTime.Today.AddDays(-1);
        // The handler gets null for both sender and event arguments, so it must take the date from
        // the calendar's SelectionStart.
        Ui.Call(jobWatch, "dcExpireDate_DateSelected", null, null);
        Assert.Equal(new[] { "You must select a future date." }, said);
        calendar.SelectionStart = DateTime.Today.AddDays(90);
        Ui.Call(jobWatch, "dcExpireDate_DateSelected", null, null);
        Assert.Equal(DateTime.Today.AddDays(90).ToShortDateString(), Ui.Get<Label>(jobWatch, "lbExpireDate").Text);
        jobWatch.Close();
    }

    [Fact]
    public void UpdateOneJobChecksInputStoresItAndReportsVanishedJob()
    {
        string email = Ui.NewEmail();
        JobWatchForm jobWatch = Ui.Open(email, Ui.NewJob("B001", "Item", 10));
        Select(jobWatch, 0);
        // Three OK answers: for the minimum change of -1, for the trigger price "cheap", and for
        // the job that has gone from the server. The valid update of 7.5 shows no message box.
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.OK), Ui.Reply(DialogResult.OK), Ui.Reply(DialogResult.OK));
        Ui.Get<TextBox>(jobWatch, "txtMinimumChange").Text = "-1";
        Click(jobWatch, "btnUpdate_Click");
        Ui.Get<TextBox>(jobWatch, "txtMinimumChange").Text = "2";
        Ui.Get<TextBox>(jobWatch, "txtTrigerPrice").Text = "cheap";
        Click(jobWatch, "btnUpdate_Click");
        Ui.Get<TextBox>(jobWatch, "txtTrigerPrice").Text = "7.5";
        Click(jobWatch, "btnUpdate_Click");
        Ui.Pump(() => Column(jobWatch, 2)[0] == "7.5");
        Assert.Equal("2", Column(jobWatch, 3)[0]);

        Select(jobWatch, 0);
        // RemoveJob matches only on ASIN and market place, so a blank job with ASIN B001 and the
        // default market place 0 removes the stored one.
        new Service().RemoveJob(Ui.NewJob("B001", "", 0), AmazonApiHelper.ComputeSha1Token(email));
        Click(jobWatch, "btnUpdate_Click");
        Assert.Equal(new[] { "Enter a valid minimum change amount", "Enter a valid price", "Item is no longer available" }, said);
        jobWatch.Close();
    }

    [Fact]
    public void UpdateSeveralJobsSetsOnlyTheChangedFields()
    {
        Job first = Ui.NewJob("B001", "First", 10);
        first.TrigerPrice = 4;
        JobWatchForm jobWatch = Ui.Open(Ui.NewEmail(), first, Ui.NewJob("B002", "Second", 10));
        Select(jobWatch, 0, 1);
        // The first OK answers the message that nothing was changed. Yes confirms updating only
        // Notify Availability on both rows.
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.OK), Ui.Reply(DialogResult.Yes));
        Click(jobWatch, "btnUpdate_Click");
        Ui.Get<CheckBox>(jobWatch, "chkNotifyAvailability").Checked = true;
        Click(jobWatch, "btnUpdate_Click");
        Ui.Pump(() => Column(jobWatch, 11).All(s => s == "Yes"));
        Assert.Equal("Please make one or more changes before attempting updating multiple selected items.", said[0]);
        Assert.StartsWith("Are you sure you want to update Notify Availability 2 selected items?", said[1]);
        // The trigger prices 4 and 0 ("Stay Quiet") are left as they were because only the changed
        // checkbox is applied to the selection.
        Assert.Equal(new[] { "4", "Stay Quiet" }, Column(jobWatch, 2));
        jobWatch.Close();
    }

    [Fact]
    public void DeleteKeyRemovesSelectedJobAfterConfirmation()
    {
        JobWatchForm jobWatch = Ui.Open(Ui.NewEmail(), Ui.NewJob("B001", "Gone", 10), Ui.NewJob("B002", "Stays", 10));
        // The row is found by its title because the test does not depend on the order of the list.
        Select(jobWatch, List(jobWatch).Items.Cast<ListViewItem>().Single(i => i.Text == "Gone").Index);
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.Yes));
        // Pressing Delete asks for confirmation, and Yes removes the selected job from the server,
        // after which the list is refilled.
        Ui.Call(jobWatch, "lsJobs_KeyDown", null, new KeyEventArgs(Keys.Delete));
        Ui.Pump(() => List(jobWatch).Items.Count == 1);
        Assert.Equal(new[] { "Stays" }, Column(jobWatch, 0));
        jobWatch.Close();
    }

    [Fact]
    public void AddJobStoresItAndListsIt()
    {
        JobWatchForm jobWatch = Ui.Open(Ui.NewEmail());
        // The delegate answers AddJobDialog by filling its controls and running its OK handler,
        // then returns the DialogResult that the handler set.
        Ui.Answer(form =>
        {
            Ui.Get<TextBox>(form, "txtAsin").Text = "B100";
            // Market place index 12 shows as "Amazon.com.au" in column 8.
            Ui.Get<ComboBox>(form, "cbMarketPlace").SelectedIndex = 12;
            Ui.Get<TextBox>(form, "txtTrigerPrice").Text = "9";
            Click(form, "btnOK_Click");
            return form.DialogResult;
        });
        Click(jobWatch, "btnAdd_Click");
        Ui.Pump(() => List(jobWatch).Items.Count == 1);
        // A new job has no price yet, so its current price column shows "Out of Stock".
        Assert.Equal(new[] { "B100", "9", "Out of Stock", "Amazon.com.au" }, new[] { 1, 2, 5, 8 }.Select(c => Column(jobWatch, c)[0]));
        jobWatch.Close();
    }

    [Fact]
    public void AddJobRefusesEmptyAsinBadPriceAndDuplicate()
    {
        string email = Ui.NewEmail();
        JobWatchForm jobWatch = Ui.Open(email, Ui.NewJob("B001", "Item", 10));
        // The dialog is built directly and never shown, with the job center's ServerJobs passed in
        // so it can detect duplicates. Each refusal shows a message box.
        AddJobDialog dialog = new AddJobDialog(email, 1, Ui.Get<Job[]>(jobWatch, "ServerJobs"));
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.OK), Ui.Reply(DialogResult.OK), Ui.Reply(DialogResult.OK));
        Click(dialog, "btnOK_Click");
        Ui.Get<TextBox>(dialog, "txtAsin").Text = "B002";
        Ui.Get<TextBox>(dialog, "txtTrigerPrice").Text = "-3";
        Click(dialog, "btnOK_Click");
        Ui.Get<TextBox>(dialog, "txtAsin").Text = "B001";
        Ui.Get<TextBox>(dialog, "txtTrigerPrice").Text = "";
        // With an empty trigger price the duplicate check is reached, so an empty price passes the
        // price check while -3 fails it.
        Click(dialog, "btnOK_Click");
        Assert.Equal(new[] { "Enter the ASIN of the item", "Enter a valid price", "This item is already watched in this market" }, said);
        // Each refusal leaves DialogResult at None, so a shown dialog would stay open.
        Assert.Equal(DialogResult.None, dialog.DialogResult);
        jobWatch.Close();
    }

    [Fact]
    public void ColumnClickSortsTitlesWithoutArticlesAndChangedPricesFirst()
    {
        string email = Ui.NewEmail();
        Job hobbit = Ui.NewJob("B001", "The Hobbit", 30);
        JobWatchForm jobWatch = Ui.Open(email, hobbit, Ui.NewJob("B002", "A Zoo", 20), Ui.NewJob("B003", "Beta", 10));
        // Only The Hobbit changes (30 to 35), which makes it the one changed price for the column
        // 5 sort.
        SetPrices(email, hobbit, 35, 30);
        Ui.Refresh(jobWatch);
        Ui.Call(jobWatch, "lsJobs_ColumnClick", null, new ColumnClickEventArgs(0));
        // Titles sort without their leading article: Beta, (The) Hobbit, (A) Zoo. A second click
        // on the same column reverses the order.
        Assert.Equal(new[] { "Beta", "The Hobbit", "A Zoo" }, Column(jobWatch, 0));
        Ui.Call(jobWatch, "lsJobs_ColumnClick", null, new ColumnClickEventArgs(0));
        Assert.Equal(new[] { "A Zoo", "The Hobbit", "Beta" }, Column(jobWatch, 0));
        Ui.Call(jobWatch, "lsJobs_ColumnClick", null, new ColumnClickEventArgs(5));
        // The changed price 35 comes first, then the unchanged ones in ascending order, 10 and 20.
        Assert.Equal(new[] { "35", "10", "20" }, Column(jobWatch, 5));
        jobWatch.Close();
    }

    [Fact]
    public void SaveToFileWritesEachItem()
    {
        JobWatchForm jobWatch = Ui.Open(Ui.NewEmail(), Ui.NewJob("B001", "Item", 10));
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        SaveFileDialog saveAs = Ui.Get<SaveFileDialog>(jobWatch, "dlgSaveAs");
        Ui.Answer(form =>
        {
            // The modal answer types the path into the save dialog's private file name box and
            // presses its save button through reflection.
            Ui.Get<ComboBox>(saveAs, "fileNameComboBox").Text = path;
            Ui.Call(saveAs, "OnClickOpenSaveButton", null, EventArgs.Empty);
            return DialogResult.OK;
        });
        Click(jobWatch, "btnSaveToFile_Click");
        // Each column of a row is written followed by a comma and a tab.
        Assert.StartsWith("Item,\tB001,\tStay Quiet,\t", File.ReadAllText(path));
        jobWatch.Close();
    }

    [Fact]
    public void SendEmailRefusesEmptyToAndMailsFromTheAccount()
    {
        string email = Ui.NewEmail();
        JobWatchForm jobWatch = Ui.Open(email);
        Click(jobWatch, "btnSendEmail_Click");
        InfoForm info = Application.OpenForms.OfType<InfoForm>().Single();
        List<string> said = Ui.Answer(Ui.Reply(DialogResult.OK));
        // With an empty To field, Send shows a message box and the form stays open.
        Click(info, "btnSend_Click");
        Assert.Equal(new[] { "Enter the address to send to" }, said);
        Ui.Get<TextBox>(info, "txtTo").Text = "friend@example.com";
        Ui.Get<TextBox>(info, "txtSubject").Text = "Prices " + email;
        Click(info, "btnSend_Click");
        // The form is disposed as soon as Send is clicked, but the mail log is written later,
        // hence the pumping.
        Assert.True(info.IsDisposed);
        // Mail is written to the file named by the PRICEWATCH_MAIL_LOG environment variable
        // instead of being sent. The From line carries the account's e-mail.
        Ui.Pump(() => File.ReadAllText(Environment.GetEnvironmentVariable("PRICEWATCH_MAIL_LOG")).Contains("Subject: Prices " + email));
        Assert.Contains("From: " + email, File.ReadAllText(Environment.GetEnvironmentVariable("PRICEWATCH_MAIL_LOG")));
        jobWatch.Close();
    }

    [Fact]
    public void MonitoringReportsCataloguePricesAndWrongSecretKeepsThem()
    {
        string email = Ui.NewEmail();
        Job australian = Ui.NewJob("M100", "", 10);
        australian.MarketPlace = 100;
        Ui.Open(email, Ui.NewJob("M001", "", 10), Ui.NewJob("M002", "", 10), australian).Close();
        // The catalogue named by PRICEWATCH_CATALOGUE holds one tab-separated line per ASIN: a
        // title, then cent amounts and availability. M001's 1250 and 1100 are read as 12.5 and 11.
        File.WriteAllText(Environment.GetEnvironmentVariable("PRICEWATCH_CATALOGUE"),
            "M001\tFirst Book\t1250\t1100\t\tUsually ships in 24 hours\nM002\tSecond Book\t\t950\t\t\nM100\tThird Book\t3000\t\t\t\n");
        // The loop runs first with the configured secret and then with a wrong one. In between,
        // the catalogue is rewritten to 2250 for M001, so a second run that still shows 12.5
        // proves that a wrong secret keeps the earlier prices.
        foreach (string secret in new[] { Environment.GetEnvironmentVariable("PRICEWATCH_SECRET"), "wrong" })
        {
            Ui.Answer(Ui.GivePassword);
            // The last argument 1 gives the "Next check in 1 minutes" that the title is awaited
            // for.
            JobWatchForm jobWatch = new JobWatchForm(new PriceWatchForm(), email, 1, "key", secret, "tag", 1);
            jobWatch.Show();
            Ui.Pump(() => jobWatch.Text.EndsWith("Next check in 1 minutes") && Ui.Get<Button>(jobWatch, "btnRefreshJobs").Enabled);
            Ui.Refresh(jobWatch);
            ListViewItem first = List(jobWatch).Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "M001");
            Assert.Equal(new[] { "First Book", "12.5", "11", "Usually ships in 24 hours" }, new[] { 0, 5, 6, 10 }.Select(c => first.SubItems[c].Text));
            // 12.5 against the base of 10 exceeds the minimum change, so the cell is green.
            Assert.Equal(Color.LightGreen, first.SubItems[5].BackColor);
            Assert.Contains("Second Book", Column(jobWatch, 0));
            Assert.Contains("Third Book", Column(jobWatch, 0));
            File.WriteAllText(Environment.GetEnvironmentVariable("PRICEWATCH_CATALOGUE"), "M001\tFirst Book\t2250\t\t\t\n");
            jobWatch.Close();
        }
    }
}
