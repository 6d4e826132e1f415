namespace NESBigNametableEditor
{
    partial class MapSelectExportForm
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
            this.question_Label = new System.Windows.Forms.Label();
            this.tileMap_RadioButton = new System.Windows.Forms.RadioButton();
            this.tileMap_PictureBox = new System.Windows.Forms.PictureBox();
            this.metatileMap_RadioButton = new System.Windows.Forms.RadioButton();
            this.metatileMap_PictureBox = new System.Windows.Forms.PictureBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tileMap_PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.metatileMap_PictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // question_Label
            // 
            this.question_Label.AutoSize = true;
            this.question_Label.Location = new System.Drawing.Point(12, 9);
            this.question_Label.Name = "question_Label";
            this.question_Label.Size = new System.Drawing.Size(170, 13);
            this.question_Label.TabIndex = 0;
            this.question_Label.Text = "Which map do you want to export?";
            // 
            // tileMap_RadioButton
            // 
            this.tileMap_RadioButton.AutoSize = true;
            this.tileMap_RadioButton.Location = new System.Drawing.Point(15, 34);
            this.tileMap_RadioButton.Name = "tileMap_RadioButton";
            this.tileMap_RadioButton.Size = new System.Drawing.Size(64, 17);
            this.tileMap_RadioButton.TabIndex = 1;
            this.tileMap_RadioButton.Text = "Tile map";
            this.tileMap_RadioButton.UseVisualStyleBackColor = true;
            // 
            // tileMap_PictureBox
            // 
            this.tileMap_PictureBox.Location = new System.Drawing.Point(15, 57);
            this.tileMap_PictureBox.Name = "tileMap_PictureBox";
            this.tileMap_PictureBox.Size = new System.Drawing.Size(200, 200);
            this.tileMap_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.tileMap_PictureBox.TabIndex = 2;
            this.tileMap_PictureBox.TabStop = false;
            // 
            // metatileMap_RadioButton
            // 
            this.metatileMap_RadioButton.AutoSize = true;
            this.metatileMap_RadioButton.Location = new System.Drawing.Point(227, 34);
            this.metatileMap_RadioButton.Name = "metatileMap_RadioButton";
            this.metatileMap_RadioButton.Size = new System.Drawing.Size(86, 17);
            this.metatileMap_RadioButton.TabIndex = 3;
            this.metatileMap_RadioButton.Text = "Metatile map";
            this.metatileMap_RadioButton.UseVisualStyleBackColor = true;
            // 
            // metatileMap_PictureBox
            // 
            this.metatileMap_PictureBox.Location = new System.Drawing.Point(227, 57);
            this.metatileMap_PictureBox.Name = "metatileMap_PictureBox";
            this.metatileMap_PictureBox.Size = new System.Drawing.Size(200, 200);
            this.metatileMap_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.metatileMap_PictureBox.TabIndex = 4;
            this.metatileMap_PictureBox.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(271, 269);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(352, 269);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // MapSelectExportForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(439, 304);
            this.Controls.Add(this.question_Label);
            this.Controls.Add(this.tileMap_RadioButton);
            this.Controls.Add(this.tileMap_PictureBox);
            this.Controls.Add(this.metatileMap_RadioButton);
            this.Controls.Add(this.metatileMap_PictureBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapSelectExportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export map";
            ((System.ComponentModel.ISupportInitialize)(this.tileMap_PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.metatileMap_PictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label question_Label;
        private System.Windows.Forms.RadioButton tileMap_RadioButton;
        private System.Windows.Forms.PictureBox tileMap_PictureBox;
        private System.Windows.Forms.RadioButton metatileMap_RadioButton;
        private System.Windows.Forms.PictureBox metatileMap_PictureBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
