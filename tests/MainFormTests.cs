/*
 * Exercises the main editor window through simulated clicks, drags, key presses and menu items,
 * then reads its private fields, bitmaps and labels. Each test builds its own form, with or
 * without a CHR loaded, because several features stay off until tile graphics are present.
 * TearDown closes and disposes whichever form a test last stored. The tests share one pixel scale:
 * the sheet uses 32 pixels per tile over 16 by 16 tiles, the map 16 per tile, and the metatile
 * panels 32 per metatile and 16 per quadrant. The 1 to 4 keys pick palettes, which are stored at
 * indexes 0 to 3.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace NESBigNametableEditor.Tests
{
    [TestFixture]
    public class MainFormTests
    {
        mainForm form;

        /// <summary>
        /// There is no SetUp in this class; each test assigns form itself.
        /// </summary>
        [TearDown]
        public void Close()
        {
            form.Close();
            form.Dispose();
        }

        [Test]
        public void StartShowsDefaultPalettesColourPickerAndPaletteMode()
        {
            // The startup defaults need no CHR.
            form = Ui.Show();
            string[][] nums = Ui.Get<string[][]>(form, "paletteNums");
            // The four default palettes share $0f and $20 in their first and last slots and differ
            // only in the middle two.
            Assert.AreEqual(new[] { "0f", "12", "22", "20" }, nums[0]);
            Assert.AreEqual(new[] { "0f", "16", "26", "20" }, nums[1]);
            Assert.AreEqual(new[] { "0f", "19", "29", "20" }, nums[2]);
            Assert.AreEqual(new[] { "0f", "1c", "2c", "20" }, nums[3]);
            Color[][] palettes = Ui.Get<Color[][]>(form, "palettes");
            // Each hex number is backed by a Color at the same indexes in palettes; these samples
            // tie a few numbers to their RGB values.
            Assert.AreEqual(Color.FromArgb(0, 0, 0).ToArgb(), palettes[0][0].ToArgb());
            Assert.AreEqual(Color.FromArgb(0, 88, 248).ToArgb(), palettes[0][1].ToArgb());
            Assert.AreEqual(Color.FromArgb(248, 56, 0).ToArgb(), palettes[1][1].ToArgb());
            Assert.AreEqual(Color.FromArgb(0, 232, 216).ToArgb(), palettes[3][2].ToArgb());
            Assert.AreEqual(Color.FromArgb(248, 248, 248).ToArgb(), palettes[2][3].ToArgb());
            Bitmap picker = (Bitmap)Ui.Get<PictureBox>(form, "colorPicker_PictureBox").Image;
            // The picker is 16 columns by 4 rows of 32-pixel cells, and a cell's number is row *
            // 16 + column. The check below samples a cell centre, so borders cannot affect it.
            Assert.AreEqual(new Size(512, 128), picker.Size);
            // Row 2, column 1 of the picker is color $21.
            Assert.AreEqual(Color.FromArgb(60, 188, 252).ToArgb(), picker.GetPixel(1 * 32 + 16, 2 * 32 + 16).ToArgb());
            // With no CHR the form starts in palette painting mode.
            Assert.AreEqual("Painting mode: Palette", Ui.Get<ToolStripStatusLabel>(form, "paintingMode_Label").Text);
            Assert.AreEqual("NES Big Nametable Editor", form.Text);
        }

        [Test]
        public void PickingAColourSetsThePaletteSlotAndRecoloursTheTiles()
        {
            form = Ui.ShowWithChr();
            // Double click the top right color of palette 1, then hover and click picker cell $21.
            Ui.Mouse(form, "palette1_Panel", "Click", MouseButtons.Left, 70, 20);
            // In the 2 by 2 palette panel, x 70 is the right half and y 20 the top half. Slots run
            // left to right and top to bottom, so this is slot 1.
            Ui.Mouse(form, "palette1_Panel", "DoubleClick", MouseButtons.Left, 70, 20);
            // Hovering shows the number of the cell under the pointer: column 1, row 2 gives 2 *
            // 16 + 1 = $21.
            Ui.Mouse(form, "colorPicker_PictureBox", "MouseMove", MouseButtons.None, 1 * 32 + 5, 2 * 32 + 5);
            Assert.AreEqual("21", Ui.Get<Label>(form, "colorByteIndicator_Label").Text);
            Ui.Mouse(form, "colorPicker_PictureBox", "Click", MouseButtons.Left, 1 * 32 + 5, 2 * 32 + 5);
            // Lets the queued repaints of the sheet and map run before their pixels are read.
            Application.DoEvents();

            Assert.AreEqual("21", Ui.Get<string[][]>(form, "paletteNums")[0][1]);
            Color expected = Color.FromArgb(60, 188, 252);
            Assert.AreEqual(expected.ToArgb(), Ui.Get<Color[][]>(form, "palettes")[0][1].ToArgb());
            // Tile 1's rightmost pixel column is slot 1: sheet x = (1 * 8 + 7) * 4.
            Assert.AreEqual(expected.ToArgb(), Ui.Get<Bitmap[]>(form, "leftPanelImg")[0].GetPixel(60, 0).ToArgb());
            Assert.AreEqual(expected.ToArgb(), Ui.Tile(form, 1, 0, 0).GetPixel(15, 15).ToArgb());
            // changingColor goes back to -1 once a colour is picked, which ends the edit.
            Assert.AreEqual(-1, Ui.Get<int>(form, "changingColor"));
        }

        [Test]
        public void CancellingAColourEditWithEscOrRightClickChangesNothing()
        {
            form = Ui.ShowWithChr();
            // The same edit is started twice on one form, cancelled first with Esc and then with a
            // right click.
            foreach (bool escape in new[] { true, false })
            {
                // (10, 70) is the bottom left of palette 2, which is slot 2 and holds $26 by
                // default.
                Ui.Mouse(form, "palette2_Panel", "Click", MouseButtons.Left, 10, 70);
                Ui.Mouse(form, "palette2_Panel", "DoubleClick", MouseButtons.Left, 10, 70);
                // While an edit is pending, changingColor holds the palette's 1-based number.
                Assert.AreEqual(2, Ui.Get<int>(form, "changingColor"));
                if (escape)
                {
                    Ui.Key(form, Keys.Escape);
                }
                else
                {
                    Ui.Mouse(form, "palette2_Panel", "Click", MouseButtons.Right, 10, 70);
                }
                // After the cancel, hovering and clicking picker cell 0 must leave the slot alone.
                Ui.Mouse(form, "colorPicker_PictureBox", "MouseMove", MouseButtons.None, 5, 5);
                Ui.Mouse(form, "colorPicker_PictureBox", "Click", MouseButtons.Left, 5, 5);
                Assert.AreEqual("26", Ui.Get<string[][]>(form, "paletteNums")[1][2]);
                // The hint label is back to its idle text, so the edit really ended.
                Assert.AreEqual("Double click palettes to edit colors.", Ui.Get<Label>(form, "doubleClick_Label").Text);
            }
        }

        [Test]
        public void OpenChrBuildsTheSheetEnablesTheMenusAndPaintsTiles()
        {
            form = Ui.Show();
            // Without a CHR the fill items start disabled.
            Assert.IsFalse(Ui.Item(form, "fillWithTileToolStripMenuItem").Enabled);
            // The first form is closed here because TearDown only reaches the form stored last.
            form.Close();
            form = Ui.ShowWithChr();
            Color[][] palettes = Ui.Get<Color[][]>(form, "palettes");
            // leftPanelImg[0] is the sheet in palette 0 at 4 pixels per CHR pixel. Tile 1's column
            // 7 spans x 60 to 63, and x 59 is its column 6.
            Bitmap sheet = Ui.Get<Bitmap[]>(form, "leftPanelImg")[0];
            // Tile 1 (row 0, column 1) has slot 1 in its rightmost pixel column, slot 0 elsewhere.
            Assert.AreEqual(palettes[0][1].ToArgb(), sheet.GetPixel(60, 0).ToArgb());
            Assert.AreEqual(palettes[0][0].ToArgb(), sheet.GetPixel(59, 0).ToArgb());
            // Tile $31 adds the high plane: slot 3.
            Assert.AreEqual(palettes[0][3].ToArgb(), sheet.GetPixel(60, 3 * 32).ToArgb());
            // Every File menu item is enabled once a CHR is open.
            foreach (ToolStripItem item in Ui.Item(form, "fileToolStripMenuItem").DropDownItems)
            {
                Assert.IsTrue(item.Enabled, item.Text);
            }
            Assert.IsTrue(Ui.Item(form, "fillWithTileToolStripMenuItem").Enabled);
            Assert.IsTrue(Ui.Item(form, "fillWithPaletteToolStripMenuItem").Enabled);
            // Opening a CHR switches the painting mode to Tile.
            Assert.AreEqual("Painting mode: Tile", Ui.Get<ToolStripStatusLabel>(form, "paintingMode_Label").Text);
            // Untouched map cell (0, 0) shows tile (0, 0) in palette 0.
            Assert.IsTrue(Ui.Shows(Ui.Get<Bitmap>(form, "mapPanel8Bmp"), 0, 0, Ui.Tile(form, 0, 0, 0)));
        }

        [Test]
        public void SelectingAPaletteByClickOrKeyRecoloursTheSheet()
        {
            form = Ui.ShowWithChr();
            Panel sheet = Ui.Get<Panel>(form, "tilePanel");
            Color[][] palettes = Ui.Get<Color[][]>(form, "palettes");
            // Clicking a palette panel selects it and switches to Palette painting mode.
            Ui.Mouse(form, "palette3_Panel", "Click", MouseButtons.Left, 10, 10);
            Assert.AreEqual(3, Ui.Get<int>(form, "selectedPalette"));
            Assert.AreEqual("Painting mode: Palette", Ui.Get<ToolStripStatusLabel>(form, "paintingMode_Label").Text);
            foreach (int pal in new[] { 2, 4, 1 })
            {
                // Keys.D0 + pal gives D2, D4 and D1, and selectedPalette keeps that 1-based
                // number, so its colours are at pal - 1.
                Ui.Key(form, Keys.D0 + pal);
                Assert.AreEqual(pal, Ui.Get<int>(form, "selectedPalette"));
                // The panel is rendered into a new bitmap, and (61, 10) lies in tile 1's slot 1
                // column, so it shows slot 1 of the chosen palette.
                Bitmap shown = new Bitmap(512, 512);
                sheet.DrawToBitmap(shown, new Rectangle(0, 0, 512, 512));
                Assert.AreEqual(palettes[pal - 1][1].ToArgb(), shown.GetPixel(61, 10).ToArgb());
            }
        }

        [Test]
        public void PickingTilesWithBothButtonsAndMovingTheLeftPickWithKeys()
        {
            form = Ui.ShowWithChr();
            // Left click sets selectedTile1 and right click sets selectedTile2, each taken from
            // the 32-pixel cell under the point.
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 3 * 32 + 1, 2 * 32 + 1);
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Right, 7 * 32 + 1, 9 * 32 + 1);
            Assert.AreEqual(new Point(3, 2), Ui.Get<Point>(form, "selectedTile1"));
            Assert.AreEqual(new Point(7, 9), Ui.Get<Point>(form, "selectedTile2"));
            // WASD moves only the left pick: d and s step right and down, and a and w step back.
            Ui.Press(form, "ds");
            Assert.AreEqual(new Point(4, 3), Ui.Get<Point>(form, "selectedTile1"));
            Ui.Press(form, "aw");
            Assert.AreEqual(new Point(3, 2), Ui.Get<Point>(form, "selectedTile1"));
            Assert.AreEqual(new Point(7, 9), Ui.Get<Point>(form, "selectedTile2"));
            // The pick stays on the sheet at its edges.
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 1, 1);
            Ui.Press(form, "aw");
            Assert.AreEqual(new Point(0, 0), Ui.Get<Point>(form, "selectedTile1"));
            // 511 is the last pixel of the 512-pixel sheet, which is cell (15, 15).
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 511, 511);
            Ui.Press(form, "ds");
            Assert.AreEqual(new Point(15, 15), Ui.Get<Point>(form, "selectedTile1"));
        }

        [Test]
        public void PaintingTilesOnTheMapWithBothButtonsAndDragging()
        {
            form = Ui.ShowWithChr();
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 3 * 32 + 1, 2 * 32 + 1);
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Right, 7 * 32 + 1, 9 * 32 + 1);
            // At 16 pixels per map tile, (17, 1) is column 1, row 0; mapTiles is indexed
            // [row][column].
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 16 + 1, 1);
            // A move with the left button held paints the left pick at the cell under that one
            // point, here column 5, row 4.
            Ui.Mouse(form, "mapPanel", "MouseMove", MouseButtons.Left, 5 * 16 + 1, 4 * 16 + 1);
            // A right press paints the right pick, tile (7, 9), at cell (0, 0).
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Right, 1, 1);
            // A move with no button paints nothing, so column 6, row 4 keeps tile (0, 0).
            Ui.Mouse(form, "mapPanel", "MouseMove", MouseButtons.None, 6 * 16 + 1, 4 * 16 + 1);
            Point[][] map = Ui.Get<Point[][]>(form, "mapTiles");
            Assert.AreEqual(new Point(3, 2), map[0][1]);
            Assert.AreEqual(new Point(3, 2), map[4][5]);
            Assert.AreEqual(new Point(7, 9), map[0][0]);
            Assert.AreEqual(new Point(0, 0), map[4][6]);
            Bitmap bmp = Ui.Get<Bitmap>(form, "mapPanel8Bmp");
            Assert.IsTrue(Ui.Shows(bmp, 5 * 16, 4 * 16, Ui.Tile(form, 3, 2, 0)));
            Assert.IsTrue(Ui.Shows(bmp, 0, 0, Ui.Tile(form, 7, 9, 0)));
        }

        [Test]
        public void PaintingAPaletteOnTheMapSetsOneQuadrantAndRedrawsItsTiles()
        {
            form = Ui.ShowWithChr();
            // Picks tile (1, 0), whose slot 1 column makes its look depend on the palette.
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 32 + 1, 1);
            // Still in Tile mode, these two presses paint tile 1 at map cells (3, 3) and (1, 1).
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 3 * 16 + 1, 3 * 16 + 1);
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 1 * 16 + 1, 1 * 16 + 1);
            // Key 3 selects palette index 2, and the next presses paint palettes instead of tiles.
            Ui.Key(form, Keys.D3);
            // An attribute cell covers 64 pixels, made of four 32-pixel quadrants numbered left to
            // right and top to bottom. (40, 40) falls in cell (0, 0), quadrant 3.
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 40, 40);
            // (100, 10) falls in cell (0, 1), since 100 / 64 = 1, and 100 - 64 = 36 puts it in the
            // right half of the top row: quadrant 1. Only the quadrant under the point changes.
            Ui.Mouse(form, "mapPanel", "MouseMove", MouseButtons.Left, 100, 10);
            // Below the 30 tile rows, inside the last attribute row: nothing to paint.
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 10, 490);
            int[][][] pals = Ui.Get<int[][][]>(form, "mapPalettes");
            Assert.AreEqual(new[] { 0, 0, 0, 2 }, pals[0][0]);
            Assert.AreEqual(new[] { 0, 2, 0, 0 }, pals[0][1]);
            Assert.AreEqual(new[] { 0, 0, 0, 0 }, pals[7][0]);
            Bitmap bmp = Ui.Get<Bitmap>(form, "mapPanel8Bmp");
            // Map cell (3, 3) lies in quadrant 3, so its tile is redrawn with palette index 2,
            // while cell (1, 1) in quadrant 0 keeps palette 0.
            Assert.IsTrue(Ui.Shows(bmp, 3 * 16, 3 * 16, Ui.Tile(form, 1, 0, 2)));
            Assert.IsTrue(Ui.Shows(bmp, 1 * 16, 1 * 16, Ui.Tile(form, 1, 0, 0)));
        }

        [Test]
        public void LayoutsShowTheirViews()
        {
            form = Ui.ShowWithChr();
            // Visibility is read in this order for each layout.
            string[] boxes = { "tiles_GroupBox", "map_GroupBox", "metatileLGroupBox", "metatileRGroupBox" };
            Ui.Item(form, "tilesMetatilesToolStripMenuItem").PerformClick();
            // Tiles/Metatiles shows the sheet and the right metatile grid.
            Assert.AreEqual(new[] { true, false, false, true }, boxes.Select(b => Ui.Get<Control>(form, b).Visible).ToArray());
            Ui.Item(form, "metatilesMapToolStripMenuItem").PerformClick();
            // Metatiles/Map shows the map and the left metatile panel, and it sets Tile painting
            // mode.
            Assert.AreEqual(new[] { false, true, true, false }, boxes.Select(b => Ui.Get<Control>(form, b).Visible).ToArray());
            Assert.AreEqual("Painting mode: Tile", Ui.Get<ToolStripStatusLabel>(form, "paintingMode_Label").Text);
            Ui.Item(form, "tilesMapToolStripMenuItem").PerformClick();
            Assert.AreEqual(new[] { true, true, false, false }, boxes.Select(b => Ui.Get<Control>(form, b).Visible).ToArray());
        }

        [Test]
        public void PaintingTilesAndAPaletteInTheMetatileGrid()
        {
            form = Ui.ShowWithChr();
            Ui.Item(form, "tilesMetatilesToolStripMenuItem").PerformClick();
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 3 * 32 + 1, 2 * 32 + 1);
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Right, 5 * 32 + 1, 5 * 32 + 1);
            // (48, 16) is metatile (1, 0), bottom right quadrant.
            Ui.Mouse(form, "metatileRPanel", "MouseDown", MouseButtons.Left, 48, 16);
            // A move with the right button held paints the right pick, (5, 5), into quadrant 0 of
            // metatile (0, 0).
            Ui.Mouse(form, "metatileRPanel", "MouseMove", MouseButtons.Right, 1, 1);
            Point[][][] metatiles = Ui.Get<Point[][][]>(form, "metatiles");
            Assert.AreEqual(new Point(3, 2), metatiles[0][1][3]);
            Assert.AreEqual(new Point(5, 5), metatiles[0][0][0]);
            // Key 2 is palette index 1, and in this grid a palette belongs to a whole metatile,
            // not a quadrant.
            Ui.Key(form, Keys.D2);
            Ui.Mouse(form, "metatileRPanel", "MouseDown", MouseButtons.Left, 40, 10);
            // Only metatile (1, 0), under (40, 10), changed; its neighbour (0, 0) keeps 0.
            Assert.AreEqual(1, Ui.Get<int[][]>(form, "metaPalettes")[0][1]);
            Assert.AreEqual(0, Ui.Get<int[][]>(form, "metaPalettes")[0][0]);
            Bitmap bmp = Ui.Get<Bitmap>(form, "metaRBmp");
            // The painted quadrant is redrawn with palette index 1, while metatile (0, 0) stays on
            // 0.
            Assert.IsTrue(Ui.Shows(bmp, 48, 16, Ui.Tile(form, 3, 2, 1)));
            Assert.IsTrue(Ui.Shows(bmp, 0, 0, Ui.Tile(form, 5, 5, 0)));
        }

        [Test]
        public void PaintingMetatilesOnTheMetatileMapCarriesTheirPalettes()
        {
            form = Ui.ShowWithChr();
            Ui.Item(form, "tilesMetatilesToolStripMenuItem").PerformClick();
            // Palette index 3 goes onto metatile (1, 0) while the metatile grid is still showing.
            Ui.Key(form, Keys.D4);
            Ui.Mouse(form, "metatileRPanel", "MouseDown", MouseButtons.Left, 32 + 1, 1);
            Ui.Item(form, "metatilesMapToolStripMenuItem").PerformClick();
            // The left pick becomes metatile (2, 1) and the right pick (2, 0), both from 32-pixel
            // cells.
            Ui.Mouse(form, "metatileLPanel", "Click", MouseButtons.Left, 2 * 32 + 1, 32 + 1);
            Ui.Mouse(form, "metatileLPanel", "Click", MouseButtons.Right, 2 * 32 + 1, 1);
            // a then w move only the left pick, from (2, 1) to (1, 0).
            Ui.Press(form, "aw");
            Assert.AreEqual(new Point(1, 0), Ui.Get<Point>(form, "selectedMetatile1"));
            Assert.AreEqual(new Point(2, 0), Ui.Get<Point>(form, "selectedMetatile2"));
            // This layout's map uses 32 pixels per metatile, so (33, 33) is cell (1, 1).
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 32 + 1, 32 + 1);
            Ui.Mouse(form, "mapPanel", "MouseMove", MouseButtons.Right, 1, 1);
            Point[][] map = Ui.Get<Point[][]>(form, "mapMetatiles");
            Assert.AreEqual(new Point(1, 0), map[1][1]);
            Assert.AreEqual(new Point(2, 0), map[0][0]);
            // Metatile (1, 0) at map cell (1, 1) covers pixels 32 to 63, the bottom right quadrant
            // of attribute cell (0, 0), so its palette 3 lands in quadrant 3. Metatile (2, 0) at
            // cell (0, 0) leaves quadrant 0 at 0.
            Assert.AreEqual(new[] { 0, 0, 0, 3 }, Ui.Get<int[][][]>(form, "mapMetaPalettes")[0][0]);
            Bitmap meta = Ui.Get<Bitmap>(form, "metaRBmp");
            // The map cell must match metatile (1, 0)'s 32 by 32 region of metaRBmp pixel for
            // pixel.
            Assert.IsTrue(Ui.Shows(Ui.Get<Bitmap>(form, "mapPanelMetaBmp"), 32, 32, meta.Clone(new Rectangle(32, 0, 32, 32), meta.PixelFormat)));
        }

        [Test]
        public void FillWithTileInEachLayoutOnlyAfterYes()
        {
            form = Ui.ShowWithChr();
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 3 * 32 + 1, 2 * 32 + 1);
            ToolStripMenuItem fill = Ui.Item(form, "fillWithTileToolStripMenuItem");
            // Answering No leaves the map as it was, and only the start of the prompt is compared.
            var seen = Ui.Answer(() => fill.PerformClick(), Ui.Click("No"));
            StringAssert.StartsWith("Are you sure you want to fill the entire map with the tile", seen[0]);
            // [29][31] is the last cell of the 30 by 32 map.
            Assert.AreEqual(new Point(0, 0), Ui.Get<Point[][]>(form, "mapTiles")[29][31]);
            Ui.Answer(() => fill.PerformClick(), Ui.Click("Yes"));
            // Yes fills every cell, and the last one is redrawn at (31 * 16, 29 * 16).
            Assert.IsTrue(Ui.Get<Point[][]>(form, "mapTiles").All(row => row.All(p => p == new Point(3, 2))));
            Assert.IsTrue(Ui.Shows(Ui.Get<Bitmap>(form, "mapPanel8Bmp"), 31 * 16, 29 * 16, Ui.Tile(form, 3, 2, 0)));

            Ui.Item(form, "tilesMetatilesToolStripMenuItem").PerformClick();
            // In Tiles/Metatiles the same item fills every quadrant of every metatile instead.
            Ui.Answer(() => fill.PerformClick(), Ui.Click("Yes"));
            Assert.IsTrue(Ui.Get<Point[][][]>(form, "metatiles").All(row => row.All(m => m.All(p => p == new Point(3, 2)))));

            Ui.Item(form, "metatilesMapToolStripMenuItem").PerformClick();
            Ui.Mouse(form, "metatileLPanel", "Click", MouseButtons.Left, 32 + 1, 32 + 1);
            // In Metatiles/Map it fills the metatile map with the left metatile pick, here (1, 1).
            Ui.Answer(() => fill.PerformClick(), Ui.Click("Yes"));
            Assert.IsTrue(Ui.Get<Point[][]>(form, "mapMetatiles").All(row => row.All(p => p == new Point(1, 1))));
        }

        [Test]
        public void FillWithPaletteInTwoLayoutsAndRefusedInMetatilesMap()
        {
            form = Ui.ShowWithChr();
            ToolStripMenuItem fill = Ui.Item(form, "fillWithPaletteToolStripMenuItem");
            // Key 2 selects palette index 1.
            Ui.Key(form, Keys.D2);
            Ui.Answer(() => fill.PerformClick(), Ui.Click("Yes"));
            int[][][] pals = Ui.Get<int[][][]>(form, "mapPalettes");
            Assert.AreEqual(new[] { 1, 1, 1, 1 }, pals[0][0]);
            // The fill sets all four quadrants of every attribute cell, down to row 6, column 7.
            Assert.AreEqual(new[] { 1, 1, 1, 1 }, pals[6][7]);

            Ui.Item(form, "tilesMetatilesToolStripMenuItem").PerformClick();
            Ui.Key(form, Keys.D3);
            Ui.Answer(() => fill.PerformClick(), Ui.Click("Yes"));
            // In Tiles/Metatiles the fill sets every metatile's single palette to index 2.
            Assert.IsTrue(Ui.Get<int[][]>(form, "metaPalettes").All(row => row.All(p => p == 2)));

            Ui.Item(form, "metatilesMapToolStripMenuItem").PerformClick();
            // After Yes, this layout raises a second message that needs OK, and that notice is the
            // second text seen.
            var seen = Ui.Answer(() => fill.PerformClick(), Ui.Click("Yes"), Ui.Click("OK"));
            StringAssert.StartsWith("Palette drawing is not yet supported in Metatile/Map mode.", seen[1]);
        }

        [Test]
        public void DisplayMetatilesGridTurnsTheLinesOffAndOn()
        {
            form = Ui.ShowWithChr();
            Ui.Item(form, "tilesMetatilesToolStripMenuItem").PerformClick();
            Panel panel = Ui.Get<Panel>(form, "metatileRPanel");
            ToolStripMenuItem grid = Ui.Item(form, "displayMetatilesGridToolStripMenuItem");
            // The first click turns the grid off, since it starts checked, and the second turns it
            // back on.
            foreach (bool on in new[] { false, true })
            {
                grid.PerformClick();
                Assert.AreEqual(on, grid.Checked);
                // Refresh and DoEvents repaint the panel before its pixels are copied from the
                // screen, so the window must be visible and uncovered.
                panel.Refresh();
                Application.DoEvents();
                // Metatile (0, 0) is black; its grid line is the pixel column at x = 31.
                Bitmap screen = new Bitmap(40, 10);
                Graphics.FromImage(screen).CopyFromScreen(panel.PointToScreen(new Point(0, 0)), new Point(0, 0), screen.Size);
                // The line is gray when the grid is on and shows the metatile's black fill when it
                // is off.
                Assert.AreEqual(on ? Color.Gray.ToArgb() : Color.Black.ToArgb(), screen.GetPixel(31, 5).ToArgb());
            }
        }

        [Test]
        public void AboutNamesTheProgram()
        {
            form = Ui.Show();
            // The About text must name the program and point to the README.
            var seen = Ui.Answer(() => Ui.Item(form, "aboutToolStripMenuItem").PerformClick(), Ui.Click("OK"));
            StringAssert.Contains("NES Big Nametable Editor", seen[0]);
            StringAssert.Contains("See README for details", seen[0]);
        }
    }
}
