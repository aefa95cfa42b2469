namespace WelvaNo.Tools.InstalledFilesChecker.UI
{
    partial class ListCreateForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label12 = new System.Windows.Forms.Label();
            this.BtnCreateList = new System.Windows.Forms.Button();
            this.folderListTxt = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.BtnBrowse = new System.Windows.Forms.Button();
            this.RootFolderDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.SaveListFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.BtnClose = new System.Windows.Forms.Button();
            this.CBClose = new System.Windows.Forms.CheckBox();
            this.CBOpen = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LblWating = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label12.Location = new System.Drawing.Point(14, 41);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(296, 16);
            this.label12.TabIndex = 18;
            this.label12.Text = "You can type the path of select through the button";
            // 
            // BtnCreateList
            // 
            this.BtnCreateList.Location = new System.Drawing.Point(343, 64);
            this.BtnCreateList.Name = "BtnCreateList";
            this.BtnCreateList.Size = new System.Drawing.Size(191, 49);
            this.BtnCreateList.TabIndex = 17;
            this.BtnCreateList.Text = "Create && Save List File";
            this.BtnCreateList.UseVisualStyleBackColor = true;
            this.BtnCreateList.Click += new System.EventHandler(this.BtnCreateList_Click);
            // 
            // folderListTxt
            // 
            this.folderListTxt.Location = new System.Drawing.Point(285, 12);
            this.folderListTxt.Name = "folderListTxt";
            this.folderListTxt.Size = new System.Drawing.Size(404, 26);
            this.folderListTxt.TabIndex = 16;
            this.folderListTxt.TextChanged += new System.EventHandler(this.folderListTxt_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(269, 20);
            this.label11.TabIndex = 15;
            this.label11.Text = "Analyze this folder and create list file:";
            // 
            // BtnBrowse
            // 
            this.BtnBrowse.Location = new System.Drawing.Point(695, 8);
            this.BtnBrowse.Name = "BtnBrowse";
            this.BtnBrowse.Size = new System.Drawing.Size(109, 35);
            this.BtnBrowse.TabIndex = 17;
            this.BtnBrowse.Text = "Browse";
            this.BtnBrowse.UseVisualStyleBackColor = true;
            this.BtnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // SaveListFileDlg
            // 
            this.SaveListFileDlg.Filter = "List File(*.txt)|*.txt";
            // 
            // BtnClose
            // 
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnClose.Location = new System.Drawing.Point(695, 130);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(109, 35);
            this.BtnClose.TabIndex = 17;
            this.BtnClose.Text = "Close";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // CBClose
            // 
            this.CBClose.AutoSize = true;
            this.CBClose.Checked = true;
            this.CBClose.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBClose.Location = new System.Drawing.Point(305, 136);
            this.CBClose.Name = "CBClose";
            this.CBClose.Size = new System.Drawing.Size(153, 24);
            this.CBClose.TabIndex = 19;
            this.CBClose.Text = "Close this window";
            this.CBClose.UseVisualStyleBackColor = true;
            // 
            // CBOpen
            // 
            this.CBOpen.AutoSize = true;
            this.CBOpen.Location = new System.Drawing.Point(475, 136);
            this.CBOpen.Name = "CBOpen";
            this.CBOpen.Size = new System.Drawing.Size(189, 24);
            this.CBOpen.TabIndex = 19;
            this.CBOpen.Text = "Open list file to preview";
            this.CBOpen.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(150, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 20);
            this.label1.TabIndex = 20;
            this.label1.Text = "After finish create:";
            // 
            // LblWating
            // 
            this.LblWating.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LblWating.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.LblWating.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F);
            this.LblWating.Location = new System.Drawing.Point(36, 76);
            this.LblWating.Name = "LblWating";
            this.LblWating.Size = new System.Drawing.Size(274, 37);
            this.LblWating.TabIndex = 21;
            this.LblWating.Text = "Waiting ...";
            this.LblWating.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblWating.Visible = false;
            // 
            // ListCreateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnClose;
            this.ClientSize = new System.Drawing.Size(831, 176);
            this.Controls.Add(this.LblWating);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CBOpen);
            this.Controls.Add(this.CBClose);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.BtnBrowse);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnCreateList);
            this.Controls.Add(this.folderListTxt);
            this.Controls.Add(this.label11);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListCreateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create List File";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ListCreateForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button BtnCreateList;
        private System.Windows.Forms.TextBox folderListTxt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button BtnBrowse;
        private System.Windows.Forms.FolderBrowserDialog RootFolderDlg;
        private System.Windows.Forms.SaveFileDialog SaveListFileDlg;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.CheckBox CBClose;
        private System.Windows.Forms.CheckBox CBOpen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LblWating;
    }
}
