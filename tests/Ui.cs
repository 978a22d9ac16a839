/*
 * Every test shares the one service store file, the PriceWatch registry key and
 * Application.OpenForms, which the Answer timer scans, so parallel runs are disabled. Get and Call
 * walk up the base types, because reflection on a derived type does not return private members
 * declared in its base classes. Pump keeps the message loop running so that Forms timers and
 * completions posted through the WindowsFormsSynchronizationContext can run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AmazonPriceWatch.com.bradatia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the forms as a user would: private handlers by reflection, modal dialogs answered by a timer
/// </summary>
static class Ui
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static string NewEmail()
    {
        // Each call gives an address that has not been used before, so no test finds an account
        // that an earlier run left in the persistent store.
        return "user" + DateTime.Now.Ticks + "@example.com";
    }

    public static T Get<T>(object target, string name)
    {
        Type type = target.GetType();
        while (type.GetField(name, Any) == null)
            type = type.BaseType;
        return (T)type.GetField(name, Any).GetValue(target);
    }

    public static object Call(object target, string name, params object[] args)
    {
        Type type = target.GetType();
        while (type.GetMethod(name, Any) == null)
            type = type.BaseType;
        return type.GetMethod(name, Any).Invoke(target, args);
    }

    public static void Pump(Func<bool> done)
    {
        // A condition that is still false after 20 seconds fails the test with "timed out".
        // Between checks it processes pending messages and sleeps 20 ms.
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Answer the next modal dialogs in turn; returns what each said (a message box's text, else its title)
    /// </summary>
    public static List<string> Answer(params Func<Form, DialogResult>[] answers)
    {
        List<string> said = new List<string>();
        // A Forms timer ticks only while a message loop runs, including the loop of a modal dialog
        // or of Pump, so it can answer dialogs opened on the test thread.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms)
                if (form.Modal && form.Visible && form.DialogResult == DialogResult.None)
                {
                    // Forms that have a msgbox_text field are message boxes, and their body text
                    // is recorded. For any other form its title is recorded.
                    FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                    said.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    // The number of answers recorded so far selects the next answer. Only one
                    // dialog is answered per tick, and the timer stops after the last answer.
                    form.DialogResult = answers[said.Count - 1](form);
                    if (said.Count == answers.Length)
                        timer.Stop();
                    return;
                }
        };
        timer.Start();
        return said;
    }

    /// <summary>
    /// Answers the password prompt with the password of the test accounts
    /// </summary>
    public static DialogResult GivePassword(Form form)
    {
        Get<TextBox>(form, "txtPassword").Text = "secret";
        return DialogResult.OK;
    }

    public static Func<Form, DialogResult> Reply(DialogResult result)
    {
        return form => result;
    }

    /// <summary>
    /// Open the job center of a new account holding the given jobs, as the main window does
    /// </summary>
    public static JobWatchForm Open(string email, params Job[] jobs)
    {
        // Set here so that the service's completion, posted from a pool thread, runs on this
        // thread during Pump.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        List<string> said = Answer(GivePassword);
        JobWatchForm jobWatch = new JobWatchForm(new PriceWatchForm(), email, 1, "", "", "", 0);
        jobWatch.Show();
        // Answering the password prompt makes the service create the account, which must exist
        // before AddJob can find it by the SHA-1 token of its e-mail.
        Pump(() => said.Count == 1);
        foreach (Job job in jobs)
            new Service().AddJob(job, AmazonApiHelper.ComputeSha1Token(email));
        if (jobs.Length > 0)
            Refresh(jobWatch);
        // Waits until every job is listed and the fetch has finished, shown by the refresh button
        // being enabled again.
        Pump(() => Get<ListView>(jobWatch, "lsJobs").Items.Count == jobs.Length && Get<Button>(jobWatch, "btnRefreshJobs").Enabled);
        return jobWatch;
    }

    public static void Refresh(JobWatchForm jobWatch)
    {
        Button refresh = Get<Button>(jobWatch, "btnRefreshJobs");
        Pump(() => refresh.Enabled);
        // Waits for any fetch already running, starts a new one through the private
        // GetJobsWithPassword, and then waits for that fetch to finish.
        Call(jobWatch, "GetJobsWithPassword");
        Pump(() => refresh.Enabled);
    }

    public static Job NewJob(string asin, string name, double price)
    {
        // A lowest used price of -1 shows as "Out of Stock". The expire date is 30 days ahead.
        return new Job { ASIN = asin, ItemName = name, CurrentPrice = price, LowestNewPrice = price, LowestUsedPrice = -1, ExpireDate = DateTime.Today.AddDays(30) };
    }
}
