partial class AddJobDialog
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
        this.lbAsin = new System.Windows.Forms.Label();
        this.txtAsin = new System.Windows.Forms.TextBox();
        this.lbMarketPlace = new System.Windows.Forms.Label();
        this.cbMarketPlace = new System.Windows.Forms.ComboBox();
        this.lbPrice = new System.Windows.Forms.Label();
        this.txtTrigerPrice = new System.Windows.Forms.TextBox();
        this.lbExpireDate = new System.Windows.Forms.Label();
        this.dtExpireDate = new System.Windows.Forms.DateTimePicker();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lbAsin
        // 
        this.lbAsin.AutoSize = true;
        this.lbAsin.Location = new System.Drawing.Point(12, 15);
        this.lbAsin.Name = "lbAsin";
        this.lbAsin.Text = "ASIN:";
        // 
        // txtAsin
        // 
        this.txtAsin.Location = new System.Drawing.Point(110, 12);
        this.txtAsin.Name = "txtAsin";
        this.txtAsin.Size = new System.Drawing.Size(150, 20);
        this.txtAsin.TabIndex = 0;
        // 
        // lbMarketPlace
        // 
        this.lbMarketPlace.AutoSize = true;
        this.lbMarketPlace.Location = new System.Drawing.Point(12, 43);
        this.lbMarketPlace.Name = "lbMarketPlace";
        this.lbMarketPlace.Text = "Market Place:";
        // 
        // cbMarketPlace
        // 
        this.cbMarketPlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbMarketPlace.Items.AddRange(new object[] {
        "Amazon.com",
        "Amazon.co.uk",
        "Amazon.de",
        "Amazon.fr",
        "Amazon.ca",
        "Amazon.jp",
        "Amazon.it",
        "Amazon.es",
        "Amazon.cn",
        "Amazon.com.br",
        "Amazon.in",
        "Amazon.com.mx",
        "Amazon.com.au"});
        this.cbMarketPlace.Location = new System.Drawing.Point(110, 40);
        this.cbMarketPlace.Name = "cbMarketPlace";
        this.cbMarketPlace.Size = new System.Drawing.Size(150, 21);
        this.cbMarketPlace.TabIndex = 1;
        // 
        // lbPrice
        // 
        this.lbPrice.AutoSize = true;
        this.lbPrice.Location = new System.Drawing.Point(12, 71);
        this.lbPrice.Name = "lbPrice";
        this.lbPrice.Text = "Total Less Than:";
        // 
        // txtTrigerPrice
        // 
        this.txtTrigerPrice.Location = new System.Drawing.Point(110, 68);
        this.txtTrigerPrice.Name = "txtTrigerPrice";
        this.txtTrigerPrice.Size = new System.Drawing.Size(60, 20);
        this.txtTrigerPrice.TabIndex = 2;
        // 
        // lbExpireDate
        // 
        this.lbExpireDate.AutoSize = true;
        this.lbExpireDate.Location = new System.Drawing.Point(12, 99);
        this.lbExpireDate.Name = "lbExpireDate";
        this.lbExpireDate.Text = "Expire Date:";
        // 
        // dtExpireDate
        // 
        this.dtExpireDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dtExpireDate.Location = new System.Drawing.Point(110, 96);
        this.dtExpireDate.Name = "dtExpireDate";
        this.dtExpireDate.Size = new System.Drawing.Size(150, 20);
        this.dtExpireDate.TabIndex = 3;
        // 
        // btnOK
        // 
        this.btnOK.Location = new System.Drawing.Point(104, 130);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(75, 23);
        this.btnOK.TabIndex = 4;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(185, 130);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 5;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // AddJobDialog
        // 
        this.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(272, 165);
        this.Controls.Add(this.lbAsin);
        this.Controls.Add(this.txtAsin);
        this.Controls.Add(this.lbMarketPlace);
        this.Controls.Add(this.cbMarketPlace);
        this.Controls.Add(this.lbPrice);
        this.Controls.Add(this.txtTrigerPrice);
        this.Controls.Add(this.lbExpireDate);
        this.Controls.Add(this.dtExpireDate);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AddJobDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Add Job";
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lbAsin;
    private System.Windows.Forms.TextBox txtAsin;
    private System.Windows.Forms.Label lbMarketPlace;
    private System.Windows.Forms.ComboBox cbMarketPlace;
    private System.Windows.Forms.Label lbPrice;
    private System.Windows.Forms.TextBox txtTrigerPrice;
    private System.Windows.Forms.Label lbExpireDate;
    private System.Windows.Forms.DateTimePicker dtExpireDate;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
}
