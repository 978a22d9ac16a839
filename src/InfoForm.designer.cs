partial class InfoForm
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
        this.lbTo = new System.Windows.Forms.Label();
        this.txtTo = new System.Windows.Forms.TextBox();
        this.lbSubject = new System.Windows.Forms.Label();
        this.txtSubject = new System.Windows.Forms.TextBox();
        this.txtMessage = new System.Windows.Forms.TextBox();
        this.btnSend = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lbTo
        // 
        this.lbTo.AutoSize = true;
        this.lbTo.Location = new System.Drawing.Point(12, 15);
        this.lbTo.Name = "lbTo";
        this.lbTo.Text = "To:";
        // 
        // txtTo
        // 
        this.txtTo.Location = new System.Drawing.Point(70, 12);
        this.txtTo.Name = "txtTo";
        this.txtTo.Size = new System.Drawing.Size(300, 20);
        this.txtTo.TabIndex = 0;
        // 
        // lbSubject
        // 
        this.lbSubject.AutoSize = true;
        this.lbSubject.Location = new System.Drawing.Point(12, 41);
        this.lbSubject.Name = "lbSubject";
        this.lbSubject.Text = "Subject:";
        // 
        // txtSubject
        // 
        this.txtSubject.Location = new System.Drawing.Point(70, 38);
        this.txtSubject.Name = "txtSubject";
        this.txtSubject.Size = new System.Drawing.Size(300, 20);
        this.txtSubject.TabIndex = 1;
        // 
        // txtMessage
        // 
        this.txtMessage.Location = new System.Drawing.Point(12, 64);
        this.txtMessage.Multiline = true;
        this.txtMessage.Name = "txtMessage";
        this.txtMessage.Size = new System.Drawing.Size(358, 150);
        this.txtMessage.TabIndex = 2;
        // 
        // btnSend
        // 
        this.btnSend.Location = new System.Drawing.Point(295, 220);
        this.btnSend.Name = "btnSend";
        this.btnSend.Size = new System.Drawing.Size(75, 23);
        this.btnSend.TabIndex = 3;
        this.btnSend.Text = "Send";
        this.btnSend.UseVisualStyleBackColor = true;
        this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
        // 
        // InfoForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(382, 255);
        this.Controls.Add(this.lbTo);
        this.Controls.Add(this.txtTo);
        this.Controls.Add(this.lbSubject);
        this.Controls.Add(this.txtSubject);
        this.Controls.Add(this.txtMessage);
        this.Controls.Add(this.btnSend);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.Name = "InfoForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Send Email";
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lbTo;
    private System.Windows.Forms.TextBox txtTo;
    private System.Windows.Forms.Label lbSubject;
    private System.Windows.Forms.TextBox txtSubject;
    private System.Windows.Forms.TextBox txtMessage;
    private System.Windows.Forms.Button btnSend;
}
