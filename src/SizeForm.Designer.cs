namespace NESBigNametableEditor
{
    partial class SizeForm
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
            this.width_Label = new System.Windows.Forms.Label();
            this.width_NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.height_Label = new System.Windows.Forms.Label();
            this.height_NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.width_NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.height_NumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // width_Label
            // 
            this.width_Label.AutoSize = true;
            this.width_Label.Location = new System.Drawing.Point(12, 14);
            this.width_Label.Name = "width_Label";
            this.width_Label.Size = new System.Drawing.Size(38, 13);
            this.width_Label.TabIndex = 0;
            this.width_Label.Text = "Width:";
            // 
            // width_NumericUpDown
            // 
            this.width_NumericUpDown.Location = new System.Drawing.Point(64, 12);
            this.width_NumericUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.width_NumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.width_NumericUpDown.Name = "width_NumericUpDown";
            this.width_NumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.width_NumericUpDown.TabIndex = 1;
            this.width_NumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // height_Label
            // 
            this.height_Label.AutoSize = true;
            this.height_Label.Location = new System.Drawing.Point(12, 40);
            this.height_Label.Name = "height_Label";
            this.height_Label.Size = new System.Drawing.Size(41, 13);
            this.height_Label.TabIndex = 2;
            this.height_Label.Text = "Height:";
            // 
            // height_NumericUpDown
            // 
            this.height_NumericUpDown.Location = new System.Drawing.Point(64, 38);
            this.height_NumericUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.height_NumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.height_NumericUpDown.Name = "height_NumericUpDown";
            this.height_NumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.height_NumericUpDown.TabIndex = 3;
            this.height_NumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(12, 72);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(93, 72);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // SizeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(180, 107);
            this.Controls.Add(this.width_Label);
            this.Controls.Add(this.width_NumericUpDown);
            this.Controls.Add(this.height_Label);
            this.Controls.Add(this.height_NumericUpDown);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SizeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Size";
            ((System.ComponentModel.ISupportInitialize)(this.width_NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.height_NumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label width_Label;
        private System.Windows.Forms.NumericUpDown width_NumericUpDown;
        private System.Windows.Forms.Label height_Label;
        private System.Windows.Forms.NumericUpDown height_NumericUpDown;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
