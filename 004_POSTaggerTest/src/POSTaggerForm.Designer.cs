namespace POSTaggerTest
{
    partial class POSTaggerForm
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
            this.tb_text = new System.Windows.Forms.TextBox();
            this.btn_find_POST = new System.Windows.Forms.Button();
            this.dgv_POSTs = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_POSTs)).BeginInit();
            this.SuspendLayout();
            // 
            // tb_text
            // 
            this.tb_text.Location = new System.Drawing.Point(12, 12);
            this.tb_text.Multiline = true;
            this.tb_text.Name = "tb_text";
            this.tb_text.Size = new System.Drawing.Size(368, 238);
            this.tb_text.TabIndex = 0;
            // 
            // btn_find_POST
            // 
            this.btn_find_POST.Location = new System.Drawing.Point(12, 256);
            this.btn_find_POST.Name = "btn_find_POST";
            this.btn_find_POST.Size = new System.Drawing.Size(368, 23);
            this.btn_find_POST.TabIndex = 1;
            this.btn_find_POST.Text = "Find POS Tags";
            this.btn_find_POST.UseVisualStyleBackColor = true;
            this.btn_find_POST.Click += new System.EventHandler(this.btn_find_POST_Click);
            // 
            // dgv_POSTs
            // 
            this.dgv_POSTs.AllowUserToOrderColumns = true;
            this.dgv_POSTs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_POSTs.Location = new System.Drawing.Point(386, 12);
            this.dgv_POSTs.Name = "dgv_POSTs";
            this.dgv_POSTs.Size = new System.Drawing.Size(280, 264);
            this.dgv_POSTs.TabIndex = 2;
            // 
            // POSTaggerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 288);
            this.Controls.Add(this.dgv_POSTs);
            this.Controls.Add(this.btn_find_POST);
            this.Controls.Add(this.tb_text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "POSTaggerForm";
            this.Text = "POS Tagger Test Form";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_POSTs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tb_text;
        private System.Windows.Forms.Button btn_find_POST;
        private System.Windows.Forms.DataGridView dgv_POSTs;
    }
}
