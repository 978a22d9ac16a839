// STAND-IN: replaces the client of the price-watch web service (the web reference
// AmazonPriceWatch.com.bradatia), whose server can't be had here. It keeps accounts
// and jobs in one XML file in the temp folder and answers in-process.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;

namespace AmazonPriceWatch.com.bradatia
{
    public class Job
    {
        public string ASIN;
        public int MarketPlace;
        public string ItemName;
        public double TrigerPrice;
        public double MinimumChange;
        public DateTime ExpireDate;
        public double CurrentPrice;
        public double LowestNewPrice;
        public double LowestUsedPrice;
        public string Availability;
        public bool NotifyChange;
        public bool NotifyAvailability;
    }

    public class Account
    {
        public string Email;
        public string Password;
        public List<Job> Jobs = new List<Job>();
    }

    public delegate void GetJobsWithPasswordCompletedEventHandler(object sender, GetJobsWithPasswordCompletedEventArgs e);

    public class GetJobsWithPasswordCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly Job[] result;

        public GetJobsWithPasswordCompletedEventArgs(Job[] result, Exception error, object userState)
            : base(error, false, userState)
        {
            this.result = result;
        }

        public Job[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return result;
            }
        }
    }

    public class Service
    {
        private static readonly object storeLock = new object();

        public event GetJobsWithPasswordCompletedEventHandler GetJobsWithPasswordCompleted;

        static string StoreFilename
        {
            get { return Path.Combine(Path.GetTempPath(), "PriceWatchService.xml"); }
        }

        /// <summary>
        /// Runs the call on a pool thread and raises the Completed event on the caller's thread
        /// </summary>
        public void GetJobsWithPasswordAsync(string email, string emailToken, string password)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(delegate
            {
                Job[] jobs = null;
                Exception error = null;
                try
                {
                    // The emailToken argument is not used here; only email and password are
                    // checked. The generated web service client that this imitates sends every
                    // argument in its request.
                    jobs = GetJobsWithPassword(email, password);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                operation.PostOperationCompleted(delegate
                {
                    if (GetJobsWithPasswordCompleted != null)
                        GetJobsWithPasswordCompleted(this, new GetJobsWithPasswordCompletedEventArgs(jobs, error, null));
                }, null);
            });
        }

        Job[] GetJobsWithPassword(string email, string password)
        {
            lock (storeLock)
            {
                List<Account> accounts = Load();
                Account account = accounts.Find(a => a.Email == email);
                if (account == null && !String.IsNullOrEmpty(password))
                {
                    account = new Account { Email = email, Password = password };
                    accounts.Add(account);
                    Save(accounts);
                }
                if (account == null || account.Password != password)
                    throw new WebException("The request failed with HTTP status 403: Forbidden.");
                return account.Jobs.ToArray();
            }
        }

        public bool AddJob(Job job, string emailToken)
        {
            return Change(emailToken, account => account.Jobs.Add(job));
        }

        public bool UpdateJob(Job job, string emailToken)
        {
            return Change(emailToken, account =>
            {
                int index = account.Jobs.FindIndex(j => j.ASIN == job.ASIN && j.MarketPlace == job.MarketPlace);
                if (index < 0)
                    throw new InvalidOperationException("No such job: " + job.ASIN);
                account.Jobs[index] = job;
            });
        }

        public bool RemoveJob(Job job, string emailToken)
        {
            return Change(emailToken, account => account.Jobs.RemoveAll(j => j.ASIN == job.ASIN && j.MarketPlace == job.MarketPlace));
        }

        /// <summary>
        /// Stores the prices, names and availability found by the client's own price check
        /// </summary>
        public void doWatchJobsForEmail(Job[] jobs, string email)
        {
            lock (storeLock)
            {
                List<Account> accounts = Load();
                Account account = accounts.Find(a => a.Email == email);
                if (account == null)
                    return;
                foreach (Job found in jobs)
                    foreach (Job job in account.Jobs.FindAll(j => j.ASIN == found.ASIN && j.MarketPlace == found.MarketPlace))
                    {
                        job.CurrentPrice = found.CurrentPrice;
                        job.LowestNewPrice = found.LowestNewPrice;
                        job.LowestUsedPrice = found.LowestUsedPrice;
                        job.ItemName = found.ItemName;
                        job.Availability = found.Availability;
                    }
                Save(accounts);
            }
        }

        bool Change(string emailToken, Action<Account> change)
        {
            lock (storeLock)
            {
                List<Account> accounts = Load();
                Account account = accounts.Find(a => AmazonApiHelper.ComputeSha1Token(a.Email) == emailToken);
                if (account == null)
                    return false;
                change(account);
                Save(accounts);
                return true;
            }
        }

        static List<Account> Load()
        {
            if (!File.Exists(StoreFilename))
                return new List<Account>();
            return (List<Account>)AmazonApiHelper.DeserializeFromXml(File.ReadAllText(StoreFilename), typeof(List<Account>));
        }

        static void Save(List<Account> accounts)
        {
            File.WriteAllText(StoreFilename, AmazonApiHelper.SerializeToXml(accounts));
        }
    }
}
