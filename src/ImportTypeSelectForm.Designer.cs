namespace NESBigNametableEditor
{
    partial class ImportTypeSelectForm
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
            this.size_Label = new System.Windows.Forms.Label();
            this.tiles_RadioButton = new System.Windows.Forms.RadioButton();
            this.metatiles_RadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // size_Label
            // 
            this.size_Label.Location = new System.Drawing.Point(12, 9);
            this.size_Label.Name = "size_Label";
            this.size_Label.Size = new System.Drawing.Size(236, 32);
            this.size_Label.TabIndex = 0;
            this.size_Label.Text = "Are the values tiles or metatiles?";
            // 
            // tiles_RadioButton
            // 
            this.tiles_RadioButton.AutoSize = true;
            this.tiles_RadioButton.Checked = true;
            this.tiles_RadioButton.Location = new System.Drawing.Point(15, 48);
            this.tiles_RadioButton.Name = "tiles_RadioButton";
            this.tiles_RadioButton.Size = new System.Drawing.Size(102, 17);
            this.tiles_RadioButton.TabIndex = 1;
            this.tiles_RadioButton.TabStop = true;
            this.tiles_RadioButton.Text = "Tiles (tile map)";
            this.tiles_RadioButton.UseVisualStyleBackColor = true;
            // 
            // metatiles_RadioButton
            // 
            this.metatiles_RadioButton.AutoSize = true;
            this.metatiles_RadioButton.Location = new System.Drawing.Point(15, 71);
            this.metatiles_RadioButton.Name = "metatiles_RadioButton";
            this.metatiles_RadioButton.Size = new System.Drawing.Size(150, 17);
            this.metatiles_RadioButton.TabIndex = 2;
            this.metatiles_RadioButton.Text = "Metatiles (metatile map)";
            this.metatiles_RadioButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(92, 100);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(173, 100);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ImportTypeSelectForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(260, 135);
            this.Controls.Add(this.size_Label);
            this.Controls.Add(this.tiles_RadioButton);
            this.Controls.Add(this.metatiles_RadioButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportTypeSelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import map";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label size_Label;
        private System.Windows.Forms.RadioButton tiles_RadioButton;
        private System.Windows.Forms.RadioButton metatiles_RadioButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
