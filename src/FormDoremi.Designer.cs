namespace Zaltero
{
    partial class FormDoremi
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelNotes = new System.Windows.Forms.Panel();
            this.panelView = new System.Windows.Forms.Panel();
            this.pictureBoxPeaks = new System.Windows.Forms.PictureBox();
            this.panelView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeaks)).BeginInit();
            this.SuspendLayout();
            // 
            // panelNotes
            // 
            this.panelNotes.BackColor = System.Drawing.Color.White;
            this.panelNotes.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNotes.Location = new System.Drawing.Point(0, 0);
            this.panelNotes.Name = "panelNotes";
            this.panelNotes.Size = new System.Drawing.Size(48, 400);
            this.panelNotes.TabIndex = 0;
            this.panelNotes.Paint += new System.Windows.Forms.PaintEventHandler(this.panelNotes_Paint);
            // 
            // panelView
            // 
            this.panelView.AutoScroll = true;
            this.panelView.BackColor = System.Drawing.Color.White;
            this.panelView.Controls.Add(this.pictureBoxPeaks);
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(48, 0);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(592, 400);
            this.panelView.TabIndex = 1;
            this.panelView.Resize += new System.EventHandler(this.panelView_Resize);
            // 
            // pictureBoxPeaks
            // 
            this.pictureBoxPeaks.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxPeaks.Name = "pictureBoxPeaks";
            this.pictureBoxPeaks.Size = new System.Drawing.Size(592, 380);
            this.pictureBoxPeaks.TabIndex = 0;
            this.pictureBoxPeaks.TabStop = false;
            this.pictureBoxPeaks.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxPeaks_Paint);
            // 
            // FormDoremi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.panelView);
            this.Controls.Add(this.panelNotes);
            this.Name = "FormDoremi";
            this.ShowIcon = false;
            this.Text = "ドレミ♪";
            this.panelView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeaks)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel panelNotes;
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.PictureBox pictureBoxPeaks;
    }
}
