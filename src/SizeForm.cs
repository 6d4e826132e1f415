using System;
using System.Windows.Forms;

namespace NESBigNametableEditor
{
    public partial class SizeForm : Form
    {
        //Size chosen, read by mainForm after OK
        public int width;
        public int height;

        public SizeForm(int width, int height, string type)
        {
            InitializeComponent();

            if (type == "map")
            {
                // The map is sized in tiles and can't be smaller than one 32x30 nametable, the
                // smallest that the map and palette imports accept.
                Text = "Map size";
                width_NumericUpDown.Minimum = 32;
                height_NumericUpDown.Minimum = 30;
            }
            else
            {
                Text = "Metatile grid size";
            }

            width_NumericUpDown.Value = width;
            height_NumericUpDown.Value = height;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            width = (int)width_NumericUpDown.Value;
            height = (int)height_NumericUpDown.Value;
        }
    }
}
