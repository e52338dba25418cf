namespace Multi_Tool
{
    partial class DriveInfo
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

        private void InitializeComponent()
        {
            this.dgvDiskInfo = new System.Windows.Forms.DataGridView();
            this.btnClipboard = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiskInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDiskInfo
            // 
            this.dgvDiskInfo.AllowUserToAddRows = false;
            this.dgvDiskInfo.AllowUserToDeleteRows = false;
            this.dgvDiskInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDiskInfo.Location = new System.Drawing.Point(12, 12);
            this.dgvDiskInfo.Name = "dgvDiskInfo";
            this.dgvDiskInfo.ReadOnly = true;
            this.dgvDiskInfo.RowHeadersVisible = false;
            this.dgvDiskInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDiskInfo.Size = new System.Drawing.Size(776, 150);
            this.dgvDiskInfo.TabIndex = 0;
            // 
            // btnClipboard
            // 
            this.btnClipboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClipboard.Location = new System.Drawing.Point(623, 185);
            this.btnClipboard.Name = "btnClipboard";
            this.btnClipboard.Size = new System.Drawing.Size(165, 23);
            this.btnClipboard.TabIndex = 1;
            this.btnClipboard.Text = "Copy line(s) to Clipboard";
            this.btnClipboard.UseVisualStyleBackColor = true;
            this.btnClipboard.Click += new System.EventHandler(this.btnClipboard_Click);
            // 
            // DriveInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 220);
            this.Controls.Add(this.btnClipboard);
            this.Controls.Add(this.dgvDiskInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DriveInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Drive Info";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DriveInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiskInfo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvDiskInfo;
        private System.Windows.Forms.Button btnClipboard;
    }
}
