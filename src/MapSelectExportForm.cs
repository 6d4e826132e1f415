/*
 * Asks which of two maps to export, showing both bitmaps zoomed side by side with the radio for
 * the passed mode pre-checked; the caller reads smallMode once the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NESBigNametableEditor
{
    public partial class MapSelectExportForm : Form
    {
        //True to export the tile map, false to export the metatile map
        public bool smallMode;

        public MapSelectExportForm(bool smallMode, Bitmap tileMap, Bitmap metatileMap)
        {
            InitializeComponent();

            tileMap_PictureBox.Image = tileMap;
            metatileMap_PictureBox.Image = metatileMap;
            tileMap_RadioButton.Checked = smallMode;
            metatileMap_RadioButton.Checked = !smallMode;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Assigned only in the OK click, which runs before the dialog closes.
            smallMode = tileMap_RadioButton.Checked;
        }
    }
}
