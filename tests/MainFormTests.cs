using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

namespace NESBigNametableEditor.Tests
{
    [TestFixture]
    public class MainFormTests
    {
        mainForm form;

        [TearDown]
        public void Close()
        {
            form.Close();
            form.Dispose();
        }

        [Test]
        public void StartShowsDefaultPalettesColourPickerAndPaletteMode()
        {
            form = Ui.Show();
            string[][] nums = Ui.Get<string[][]>(form, "paletteNums");
            Assert.AreEqual(new[] { "0f", "12", "22", "20" }, nums[0]);
            Assert.AreEqual(new[] { "0f", "16", "26", "20" }, nums[1]);
            Assert.AreEqual(new[] { "0f", "19", "29", "20" }, nums[2]);
            Assert.AreEqual(new[] { "0f", "1c", "2c", "20" }, nums[3]);
            Color[][] palettes = Ui.Get<Color[][]>(form, "palettes");
            Assert.AreEqual(Color.FromArgb(0, 0, 0).ToArgb(), palettes[0][0].ToArgb());
            Assert.AreEqual(Color.FromArgb(0, 88, 248).ToArgb(), palettes[0][1].ToArgb());
            Assert.AreEqual(Color.FromArgb(248, 56, 0).ToArgb(), palettes[1][1].ToArgb());
            Assert.AreEqual(Color.FromArgb(0, 232, 216).ToArgb(), palettes[3][2].ToArgb());
            Assert.AreEqual(Color.FromArgb(248, 248, 248).ToArgb(), palettes[2][3].ToArgb());
            Bitmap picker = (Bitmap)Ui.Get<PictureBox>(form, "colorPicker_PictureBox").Image;
            Assert.AreEqual(new Size(512, 128), picker.Size);
            // Row 2, column 1 of the picker is color $21.
            Assert.AreEqual(Color.FromArgb(60, 188, 252).ToArgb(), picker.GetPixel(1 * 32 + 16, 2 * 32 + 16).ToArgb());
            Assert.AreEqual("Painting mode: Palette", Ui.Get<ToolStripStatusLabel>(form, "paintingMode_Label").Text);
            Assert.AreEqual("NES Big Nametable Editor", form.Text);
        }

        [Test]
        public void PickingAColourSetsThePaletteSlotAndRecoloursTheTiles()
        {
            form = Ui.ShowWithChr();
            // Double click the top right color of palette 1, then hover and click picker cell $21.
            Ui.Mouse(form, "palette1_Panel", "Click", MouseButtons.Left, 70, 20);
            Ui.Mouse(form, "palette1_Panel", "DoubleClick", MouseButtons.Left, 70, 20);
            Ui.Mouse(form, "colorPicker_PictureBox", "MouseMove", MouseButtons.None, 1 * 32 + 5, 2 * 32 + 5);
            Assert.AreEqual("21", Ui.Get<Label>(form, "colorByteIndicator_Label").Text);
            Ui.Mouse(form, "colorPicker_PictureBox", "Click", MouseButtons.Left, 1 * 32 + 5, 2 * 32 + 5);
            Application.DoEvents();

            Assert.AreEqual("21", Ui.Get<string[][]>(form, "paletteNums")[0][1]);
            Color expected = Color.FromArgb(60, 188, 252);
            Assert.AreEqual(expected.ToArgb(), Ui.Get<Color[][]>(form, "palettes")[0][1].ToArgb());
            // Tile 1's rightmost pixel column is slot 1: sheet x = (1 * 8 + 7) * 4.
            Assert.AreEqual(expected.ToArgb(), Ui.Get<Bitmap[]>(form, "leftPanelImg")[0].GetPixel(60, 0).ToArgb());
            Assert.AreEqual(expected.ToArgb(), Ui.Tile(form, 1, 0, 0).GetPixel(15, 15).ToArgb());
            Assert.AreEqual(-1, Ui.Get<int>(form, "changingColor"));
        }
    }
}
