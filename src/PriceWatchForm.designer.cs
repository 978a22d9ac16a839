partial class PriceWatchForm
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
        this.lbEmail = new System.Windows.Forms.Label();
        this.txtEmail = new System.Windows.Forms.TextBox();
        this.lbMinimumChange = new System.Windows.Forms.Label();
        this.txtMinimumChange = new System.Windows.Forms.TextBox();
        this.lbAccountName = new System.Windows.Forms.Label();
        this.txtAccountName = new System.Windows.Forms.TextBox();
        this.lbAccountPassword = new System.Windows.Forms.Label();
        this.txtAccountPassword = new System.Windows.Forms.TextBox();
        this.lbAssociateTag = new System.Windows.Forms.Label();
        this.txtAssociateTag = new System.Windows.Forms.TextBox();
        this.lbInterval = new System.Windows.Forms.Label();
        this.txtInterval = new System.Windows.Forms.TextBox();
        this.btnJobs = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lbEmail
        // 
        this.lbEmail.AutoSize = true;
        this.lbEmail.Location = new System.Drawing.Point(12, 15);
        this.lbEmail.Name = "lbEmail";
        this.lbEmail.Text = "E-mail:";
        // 
        // txtEmail
        // 
        this.txtEmail.Location = new System.Drawing.Point(150, 12);
        this.txtEmail.Name = "txtEmail";
        this.txtEmail.Size = new System.Drawing.Size(200, 20);
        this.txtEmail.TabIndex = 0;
        // 
        // lbMinimumChange
        // 
        this.lbMinimumChange.AutoSize = true;
        this.lbMinimumChange.Location = new System.Drawing.Point(12, 43);
        this.lbMinimumChange.Name = "lbMinimumChange";
        this.lbMinimumChange.Text = "Minimum Change:";
        // 
        // txtMinimumChange
        // 
        this.txtMinimumChange.Location = new System.Drawing.Point(150, 40);
        this.txtMinimumChange.Name = "txtMinimumChange";
        this.txtMinimumChange.Size = new System.Drawing.Size(200, 20);
        this.txtMinimumChange.TabIndex = 1;
        this.txtMinimumChange.Text = "1";
        // 
        // lbAccountName
        // 
        this.lbAccountName.AutoSize = true;
        this.lbAccountName.Location = new System.Drawing.Point(12, 71);
        this.lbAccountName.Name = "lbAccountName";
        this.lbAccountName.Text = "Access Key:";
        // 
        // txtAccountName
        // 
        this.txtAccountName.Location = new System.Drawing.Point(150, 68);
        this.txtAccountName.Name = "txtAccountName";
        this.txtAccountName.Size = new System.Drawing.Size(200, 20);
        this.txtAccountName.TabIndex = 2;
        // 
        // lbAccountPassword
        // 
        this.lbAccountPassword.AutoSize = true;
        this.lbAccountPassword.Location = new System.Drawing.Point(12, 99);
        this.lbAccountPassword.Name = "lbAccountPassword";
        this.lbAccountPassword.Text = "Secret Key:";
        // 
        // txtAccountPassword
        // 
        this.txtAccountPassword.Location = new System.Drawing.Point(150, 96);
        this.txtAccountPassword.Name = "txtAccountPassword";
        this.txtAccountPassword.Size = new System.Drawing.Size(200, 20);
        this.txtAccountPassword.TabIndex = 3;
        this.txtAccountPassword.UseSystemPasswordChar = true;
        // 
        // lbAssociateTag
        // 
        this.lbAssociateTag.AutoSize = true;
        this.lbAssociateTag.Location = new System.Drawing.Point(12, 127);
        this.lbAssociateTag.Name = "lbAssociateTag";
        this.lbAssociateTag.Text = "Associate Tag:";
        // 
        // txtAssociateTag
        // 
        this.txtAssociateTag.Location = new System.Drawing.Point(150, 124);
        this.txtAssociateTag.Name = "txtAssociateTag";
        this.txtAssociateTag.Size = new System.Drawing.Size(200, 20);
        this.txtAssociateTag.TabIndex = 4;
        // 
        // lbInterval
        // 
        this.lbInterval.AutoSize = true;
        this.lbInterval.Location = new System.Drawing.Point(12, 155);
        this.lbInterval.Name = "lbInterval";
        this.lbInterval.Text = "Check Every (minutes):";
        // 
        // txtInterval
        // 
        this.txtInterval.Location = new System.Drawing.Point(150, 152);
        this.txtInterval.Name = "txtInterval";
        this.txtInterval.Size = new System.Drawing.Size(200, 20);
        this.txtInterval.TabIndex = 5;
        // 
        // btnJobs
        // 
        this.btnJobs.Location = new System.Drawing.Point(150, 185);
        this.btnJobs.Name = "btnJobs";
        this.btnJobs.Size = new System.Drawing.Size(200, 23);
        this.btnJobs.TabIndex = 6;
        this.btnJobs.Text = "Job Management Center";
        this.btnJobs.UseVisualStyleBackColor = true;
        this.btnJobs.Click += new System.EventHandler(this.btnJobs_Click);
        // 
        // PriceWatchForm
        // 
        this.AcceptButton = this.btnJobs;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(364, 220);
        this.Controls.Add(this.lbEmail);
        this.Controls.Add(this.txtEmail);
        this.Controls.Add(this.lbMinimumChange);
        this.Controls.Add(this.txtMinimumChange);
        this.Controls.Add(this.lbAccountName);
        this.Controls.Add(this.txtAccountName);
        this.Controls.Add(this.lbAccountPassword);
        this.Controls.Add(this.txtAccountPassword);
        this.Controls.Add(this.lbAssociateTag);
        this.Controls.Add(this.txtAssociateTag);
        this.Controls.Add(this.lbInterval);
        this.Controls.Add(this.txtInterval);
        this.Controls.Add(this.btnJobs);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.Name = "PriceWatchForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "PriceWatch";
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lbEmail;
    private System.Windows.Forms.TextBox txtEmail;
    private System.Windows.Forms.Label lbMinimumChange;
    private System.Windows.Forms.TextBox txtMinimumChange;
    private System.Windows.Forms.Label lbAccountName;
    private System.Windows.Forms.TextBox txtAccountName;
    private System.Windows.Forms.Label lbAccountPassword;
    private System.Windows.Forms.TextBox txtAccountPassword;
    private System.Windows.Forms.Label lbAssociateTag;
    private System.Windows.Forms.TextBox txtAssociateTag;
    private System.Windows.Forms.Label lbInterval;
    private System.Windows.Forms.TextBox txtInterval;
    private System.Windows.Forms.Button btnJobs;
}
