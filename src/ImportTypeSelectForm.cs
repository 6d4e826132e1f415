using System;
using System.Windows.Forms;

namespace NESBigNametableEditor
{
    public partial class ImportTypeSelectForm : Form
    {
        //True when the values are CHR tiles, false when they are metatiles
        public bool smallMode;

        public ImportTypeSelectForm(int horzSize, int vertSize)
        {
            InitializeComponent();

            size_Label.Text = "The file holds " + horzSize + " x " + vertSize + " values.\nAre they tiles or metatiles?";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            smallMode = tiles_RadioButton.Checked;
        }
    }
}
