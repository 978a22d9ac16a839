partial class JobWatchForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobWatchForm));
        this.lsJobs = new System.Windows.Forms.ListView();
        this.chTitle = new System.Windows.Forms.ColumnHeader();
        this.chAsin = new System.Windows.Forms.ColumnHeader();
        this.chTrigger = new System.Windows.Forms.ColumnHeader();
        this.chMinimumChange = new System.Windows.Forms.ColumnHeader();
        this.chExpires = new System.Windows.Forms.ColumnHeader();
        this.chCurrent = new System.Windows.Forms.ColumnHeader();
        this.chNewPrice = new System.Windows.Forms.ColumnHeader();
        this.chUsedPrice = new System.Windows.Forms.ColumnHeader();
        this.chMarketPlace = new System.Windows.Forms.ColumnHeader();
        this.chNotify = new System.Windows.Forms.ColumnHeader();
        this.chAvailability = new System.Windows.Forms.ColumnHeader();
        this.chNotifyAvailability = new System.Windows.Forms.ColumnHeader();
        this.txtTrigerPrice = new System.Windows.Forms.TextBox();
        this.lbPrice = new System.Windows.Forms.Label();
        this.chkAllowOutOfStock = new System.Windows.Forms.CheckBox();
        this.lbExpireDateLabel = new System.Windows.Forms.Label();
        this.lbExpireDate = new System.Windows.Forms.Label();
        this.dcExpireDate = new System.Windows.Forms.MonthCalendar();
        this.btnUpdateExpireTime = new System.Windows.Forms.Button();
        this.btnUpdate = new System.Windows.Forms.Button();
        this.btnDeleteJob = new System.Windows.Forms.Button();
        this.btnAddJob = new System.Windows.Forms.Button();
        this.btnRefreshJobs = new System.Windows.Forms.Button();
        this.btnSaveToFile = new System.Windows.Forms.Button();
        this.btnSendEmail = new System.Windows.Forms.Button();
        this.tpMessages = new System.Windows.Forms.ToolTip(this.components);
        this.txtMinimumChange = new System.Windows.Forms.TextBox();
        this.chkIgnoreDuplicate = new System.Windows.Forms.CheckBox();
        this.chkNotifyAvailability = new System.Windows.Forms.CheckBox();
        this.dlgSaveAs = new System.Windows.Forms.SaveFileDialog();
        this.pgrUpdateProgress = new System.Windows.Forms.ProgressBar();
        this.lbMinimumChange = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // lsJobs
        // 
        this.lsJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.lsJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.chTitle,
        this.chAsin,
        this.chTrigger,
        this.chMinimumChange,
        this.chExpires,
        this.chCurrent,
        this.chNewPrice,
        this.chUsedPrice,
        this.chMarketPlace,
        this.chNotify,
        this.chAvailability,
        this.chNotifyAvailability});
        this.lsJobs.FullRowSelect = true;
        this.lsJobs.GridLines = true;
        this.lsJobs.HideSelection = false;
        this.lsJobs.Location = new System.Drawing.Point(12, 103);
        this.lsJobs.Name = "lsJobs";
        this.lsJobs.ShowItemToolTips = true;
        this.lsJobs.Size = new System.Drawing.Size(676, 281);
        this.lsJobs.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.lsJobs.TabIndex = 0;
        this.lsJobs.UseCompatibleStateImageBehavior = false;
        this.lsJobs.View = System.Windows.Forms.View.Details;
        this.lsJobs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsJobs_ColumnClick);
        this.lsJobs.SelectedIndexChanged += new System.EventHandler(this.lsJobs_SelectedIndexChanged);
        this.lsJobs.DoubleClick += new System.EventHandler(this.lsJobs_DoubleClick);
        this.lsJobs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsJobs_KeyDown);
        this.lsJobs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lsJobs_MouseClick);
        // 
        // chTitle
        // 
        this.chTitle.Text = "Title";
        this.chTitle.Width = 189;
        // 
        // chAsin
        // 
        this.chAsin.Text = "ASIN";
        this.chAsin.Width = 84;
        // 
        // chTrigger
        // 
        this.chTrigger.Text = "Alert When Total Less Than";
        this.chTrigger.Width = 77;
        // 
        // chMinimumChange
        // 
        this.chMinimumChange.Text = "Change Amount";
        this.chMinimumChange.Width = 102;
        // 
        // chExpires
        // 
        this.chExpires.Text = "Expires";
        this.chExpires.Width = 91;
        // 
        // chCurrent
        // 
        this.chCurrent.Text = "Current Price";
        this.chCurrent.Width = 76;
        // 
        // chNewPrice
        // 
        this.chNewPrice.Text = "Lowest New Price";
        this.chNewPrice.Width = 101;
        // 
        // chUsedPrice
        // 
        this.chUsedPrice.Text = "Lowest Used Price";
        this.chUsedPrice.Width = 101;
        // 
        // chMarketPlace
        // 
        this.chMarketPlace.Text = "Market Place";
        this.chMarketPlace.Width = 48;
        // 
        // chNotify
        // 
        this.chNotify.Text = "Email Validated";
        // 
        // chAvailability
        // 
        this.chAvailability.Text = "Availability";
        // 
        // chNotifyAvailability
        // 
        this.chNotifyAvailability.Text = "Alert When Available";
        // 
        // txtTrigerPrice
        // 
        this.txtTrigerPrice.Enabled = false;
        this.txtTrigerPrice.Location = new System.Drawing.Point(87, 12);
        this.txtTrigerPrice.Name = "txtTrigerPrice";
        this.txtTrigerPrice.Size = new System.Drawing.Size(40, 20);
        this.txtTrigerPrice.TabIndex = 1;
        this.tpMessages.SetToolTip(this.txtTrigerPrice, "Enter a price for email notification or no entry to notify any time the price goes" +
                " up/down by minimum change.");
        // 
        // lbPrice
        // 
        this.lbPrice.AutoSize = true;
        this.lbPrice.Location = new System.Drawing.Point(12, 15);
        this.lbPrice.Name = "lbPrice";
        this.lbPrice.Size = new System.Drawing.Size(69, 13);
        this.lbPrice.TabIndex = 2;
        this.lbPrice.Text = "Total Less Than:";
        // 
        // chkAllowOutOfStock
        // 
        this.chkAllowOutOfStock.AutoSize = true;
        this.chkAllowOutOfStock.Enabled = false;
        this.chkAllowOutOfStock.Location = new System.Drawing.Point(133, 14);
        this.chkAllowOutOfStock.Name = "chkAllowOutOfStock";
        this.chkAllowOutOfStock.Size = new System.Drawing.Size(100, 17);
        this.chkAllowOutOfStock.TabIndex = 3;
        this.chkAllowOutOfStock.Text = "Notify On Change";
        this.tpMessages.SetToolTip(this.chkAllowOutOfStock, "When checked, email notification of price change will be sent any time the total c" +
                "hanges by minimum change amount.");
        this.chkAllowOutOfStock.UseVisualStyleBackColor = true;
        this.chkAllowOutOfStock.CheckedChanged += new System.EventHandler(this.chkAllowOutOfStock_CheckedChanged);
        // 
        // lbExpireDateLabel
        // 
        this.lbExpireDateLabel.AutoSize = true;
        this.lbExpireDateLabel.Location = new System.Drawing.Point(12, 46);
        this.lbExpireDateLabel.Name = "lbExpireDateLabel";
        this.lbExpireDateLabel.Size = new System.Drawing.Size(104, 13);
        this.lbExpireDateLabel.TabIndex = 4;
        this.lbExpireDateLabel.Text = "Expire Date:";
        // 
        // lbExpireDate
        // 
        this.lbExpireDate.AutoSize = true;
        this.lbExpireDate.Location = new System.Drawing.Point(116, 46);
        this.lbExpireDate.Name = "lbExpireDate";
        this.lbExpireDate.Size = new System.Drawing.Size(0, 13);
        this.lbExpireDate.TabIndex = 5;
        this.lbExpireDate.TextChanged += new System.EventHandler(this.lbExpireDate_TextChanged);
        // 
        // dcExpireDate
        // 
        this.dcExpireDate.Location = new System.Drawing.Point(18, 46);
        this.dcExpireDate.MaxSelectionCount = 1;
        this.dcExpireDate.Name = "dcExpireDate";
        this.dcExpireDate.TabIndex = 6;
        this.dcExpireDate.Visible = false;
        this.dcExpireDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.dcExpireDate_DateSelected);
        // 
        // btnUpdateExpireTime
        // 
        this.btnUpdateExpireTime.Enabled = false;
        this.btnUpdateExpireTime.Location = new System.Drawing.Point(217, 41);
        this.btnUpdateExpireTime.Name = "btnUpdateExpireTime";
        this.btnUpdateExpireTime.Size = new System.Drawing.Size(84, 23);
        this.btnUpdateExpireTime.TabIndex = 7;
        this.btnUpdateExpireTime.Text = "Extend Expire Time";
        this.tpMessages.SetToolTip(this.btnUpdateExpireTime, "Click this button to select new expire date for selected item");
        this.btnUpdateExpireTime.UseVisualStyleBackColor = true;
        this.btnUpdateExpireTime.Click += new System.EventHandler(this.btnUpdateExpireTime_Click);
        // 
        // btnUpdate
        // 
        this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnUpdate.Location = new System.Drawing.Point(496, 13);
        this.btnUpdate.Name = "btnUpdate";
        this.btnUpdate.Size = new System.Drawing.Size(93, 23);
        this.btnUpdate.TabIndex = 8;
        this.btnUpdate.Text = "Update";
        this.btnUpdate.UseVisualStyleBackColor = true;
        this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
        // 
        // btnDeleteJob
        // 
        this.btnDeleteJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnDeleteJob.Location = new System.Drawing.Point(496, 41);
        this.btnDeleteJob.Name = "btnDeleteJob";
        this.btnDeleteJob.Size = new System.Drawing.Size(93, 23);
        this.btnDeleteJob.TabIndex = 9;
        this.btnDeleteJob.Text = "Delete";
        this.btnDeleteJob.UseVisualStyleBackColor = true;
        this.btnDeleteJob.Click += new System.EventHandler(this.btnDelete_Click);
        // 
        // btnAddJob
        // 
        this.btnAddJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnAddJob.Location = new System.Drawing.Point(595, 13);
        this.btnAddJob.Name = "btnAddJob";
        this.btnAddJob.Size = new System.Drawing.Size(93, 24);
        this.btnAddJob.TabIndex = 10;
        this.btnAddJob.Text = "Add";
        this.btnAddJob.UseVisualStyleBackColor = true;
        this.btnAddJob.Click += new System.EventHandler(this.btnAdd_Click);
        // 
        // btnRefreshJobs
        // 
        this.btnRefreshJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnRefreshJobs.Location = new System.Drawing.Point(595, 70);
        this.btnRefreshJobs.Name = "btnRefreshJobs";
        this.btnRefreshJobs.Size = new System.Drawing.Size(93, 23);
        this.btnRefreshJobs.TabIndex = 12;
        this.btnRefreshJobs.Text = "Refresh";
        this.btnRefreshJobs.UseVisualStyleBackColor = true;
        this.btnRefreshJobs.Click += new System.EventHandler(this.btnRefreshJobs_Click);
        // 
        // btnSaveToFile
        // 
        this.btnSaveToFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSaveToFile.Location = new System.Drawing.Point(595, 41);
        this.btnSaveToFile.Name = "btnSaveToFile";
        this.btnSaveToFile.Size = new System.Drawing.Size(93, 23);
        this.btnSaveToFile.TabIndex = 20;
        this.btnSaveToFile.Text = "Save To File";
        this.btnSaveToFile.UseVisualStyleBackColor = true;
        this.btnSaveToFile.Click += new System.EventHandler(this.btnSaveToFile_Click);
        // 
        // btnSendEmail
        // 
        this.btnSendEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSendEmail.Location = new System.Drawing.Point(496, 70);
        this.btnSendEmail.Name = "btnSendEmail";
        this.btnSendEmail.Size = new System.Drawing.Size(93, 23);
        this.btnSendEmail.TabIndex = 21;
        this.btnSendEmail.Text = "Send Email";
        this.btnSendEmail.UseVisualStyleBackColor = true;
        this.btnSendEmail.Click += new System.EventHandler(this.btnSendEmail_Click);
        // 
        // tpMessages
        // 
        this.tpMessages.AutomaticDelay = 0;
        this.tpMessages.AutoPopDelay = 15000;
        this.tpMessages.InitialDelay = 0;
        this.tpMessages.ReshowDelay = 0;
        // 
        // txtMinimumChange
        // 
        this.txtMinimumChange.Location = new System.Drawing.Point(332, 12);
        this.txtMinimumChange.Name = "txtMinimumChange";
        this.txtMinimumChange.Size = new System.Drawing.Size(40, 20);
        this.txtMinimumChange.TabIndex = 23;
        this.tpMessages.SetToolTip(this.txtMinimumChange, "Minimum amount change to trigger email on change is checked.");
        this.txtMinimumChange.TextChanged += new System.EventHandler(this.txtMinimumChange_TextChanged);
        // 
        // chkIgnoreDuplicate
        // 
        this.chkIgnoreDuplicate.AutoSize = true;
        this.chkIgnoreDuplicate.Location = new System.Drawing.Point(15, 74);
        this.chkIgnoreDuplicate.Name = "chkIgnoreDuplicate";
        this.chkIgnoreDuplicate.Size = new System.Drawing.Size(145, 17);
        this.chkIgnoreDuplicate.TabIndex = 25;
        this.chkIgnoreDuplicate.Text = "No email on any price change until first alert generated by price change";
        this.tpMessages.SetToolTip(this.chkIgnoreDuplicate, "When checked, no eMail wil be sent on every change. Only one email will be sent p" +
                "er change.");
        this.chkIgnoreDuplicate.UseVisualStyleBackColor = true;
        this.chkIgnoreDuplicate.CheckedChanged += new System.EventHandler(this.chkIgnoreDuplicate_CheckedChanged);
        // 
        // chkNotifyAvailability
        // 
        this.chkNotifyAvailability.AutoSize = true;
        this.chkNotifyAvailability.Location = new System.Drawing.Point(223, 74);
        this.chkNotifyAvailability.Name = "chkNotifyAvailability";
        this.chkNotifyAvailability.Size = new System.Drawing.Size(149, 17);
        this.chkNotifyAvailability.TabIndex = 26;
        this.chkNotifyAvailability.Text = "Notify When Item Available";
        this.tpMessages.SetToolTip(this.chkNotifyAvailability, "When checked, an email notification will be sent when the items is available.");
        this.chkNotifyAvailability.UseVisualStyleBackColor = true;
        this.chkNotifyAvailability.CheckedChanged += new System.EventHandler(this.chkNotifyAvailability_CheckedChanged);
        // 
        // dlgSaveAs
        // 
        this.dlgSaveAs.DefaultExt = "csv";
        this.dlgSaveAs.Filter = "CSV Files|*.csv|All Files|*.*";
        // 
        // pgrUpdateProgress
        // 
        this.pgrUpdateProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.pgrUpdateProgress.Location = new System.Drawing.Point(51, 235);
        this.pgrUpdateProgress.Name = "pgrUpdateProgress";
        this.pgrUpdateProgress.Size = new System.Drawing.Size(607, 30);
        this.pgrUpdateProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
        this.pgrUpdateProgress.TabIndex = 22;
        this.pgrUpdateProgress.Visible = false;
        // 
        // lbMinimumChange
        // 
        this.lbMinimumChange.AutoSize = true;
        this.lbMinimumChange.Location = new System.Drawing.Point(239, 15);
        this.lbMinimumChange.Name = "lbMinimumChange";
        this.lbMinimumChange.Size = new System.Drawing.Size(87, 13);
        this.lbMinimumChange.TabIndex = 24;
        this.lbMinimumChange.Text = "Minimum Change:";
        // 
        // JobWatchForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(698, 396);
        this.Controls.Add(this.chkNotifyAvailability);
        this.Controls.Add(this.chkIgnoreDuplicate);
        this.Controls.Add(this.lbMinimumChange);
        this.Controls.Add(this.txtMinimumChange);
        this.Controls.Add(this.pgrUpdateProgress);
        this.Controls.Add(this.btnSaveToFile);
        this.Controls.Add(this.btnRefreshJobs);
        this.Controls.Add(this.dcExpireDate);
        this.Controls.Add(this.btnUpdateExpireTime);
        this.Controls.Add(this.btnDeleteJob);
        this.Controls.Add(this.lbExpireDate);
        this.Controls.Add(this.btnAddJob);
        this.Controls.Add(this.btnUpdate);
        this.Controls.Add(this.lbExpireDateLabel);
        this.Controls.Add(this.chkAllowOutOfStock);
        this.Controls.Add(this.lbPrice);
        this.Controls.Add(this.txtTrigerPrice);
        this.Controls.Add(this.lsJobs);
        this.Controls.Add(this.btnSendEmail);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(600, 300);
        this.Name = "JobWatchForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "PriceWatch Job Management Center";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JobWatchForm_FormClosed);
        this.Load += new System.EventHandler(this.JobWatchForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ListView lsJobs;
    private System.Windows.Forms.ColumnHeader chTitle;
    private System.Windows.Forms.ColumnHeader chAsin;
    private System.Windows.Forms.ColumnHeader chNewPrice;
    private System.Windows.Forms.ColumnHeader chUsedPrice;
    private System.Windows.Forms.TextBox txtTrigerPrice;
    private System.Windows.Forms.Label lbPrice;
    private System.Windows.Forms.CheckBox chkAllowOutOfStock;
    private System.Windows.Forms.Label lbExpireDate;
    private System.Windows.Forms.Label lbExpireDateLabel;
    private System.Windows.Forms.MonthCalendar dcExpireDate;
    private System.Windows.Forms.Button btnUpdateExpireTime;
    private System.Windows.Forms.Button btnUpdate;
    private System.Windows.Forms.Button btnDeleteJob;
    private System.Windows.Forms.Button btnAddJob;
    private System.Windows.Forms.Button btnRefreshJobs;
    private System.Windows.Forms.ColumnHeader chMarketPlace;
    private System.Windows.Forms.Button btnSaveToFile;
    private System.Windows.Forms.ToolTip tpMessages;
    private System.Windows.Forms.SaveFileDialog dlgSaveAs;
    private System.Windows.Forms.ColumnHeader chCurrent;
    private System.Windows.Forms.ProgressBar pgrUpdateProgress;
    private System.Windows.Forms.ColumnHeader chExpires;
    private System.Windows.Forms.ColumnHeader chNotify;
    private System.Windows.Forms.Button btnSendEmail;
    private System.Windows.Forms.ColumnHeader chMinimumChange;
    private System.Windows.Forms.TextBox txtMinimumChange;
    private System.Windows.Forms.Label lbMinimumChange;
    private System.Windows.Forms.CheckBox chkIgnoreDuplicate;
    private System.Windows.Forms.CheckBox chkNotifyAvailability;
    private System.Windows.Forms.ColumnHeader chTrigger;
    private System.Windows.Forms.ColumnHeader chAvailability;
    private System.Windows.Forms.ColumnHeader chNotifyAvailability;
}
