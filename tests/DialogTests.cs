/*
 * NUnit tests that drive the editor's map size, metatile grid size, import and export menu items,
 * answer the dialogs these open, and then check the form's map fields, bitmaps and the ASM text
 * written. Size builds the answer for SizeForm and Rows builds .db lines in the format the
 * importer reads. Clicks use 32-pixel cells on the tile and metatile panels, 16-pixel tile cells
 * on the tile map and 32-pixel cells on the metatile map. Arrays are indexed [row][column], while
 * the Points they hold are (column, row).
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace NESBigNametableEditor.Tests
{
    //SizeForm, ImportTypeSelectForm and MapSelectExportForm, through the menu items that open them
    [TestFixture]
    public class DialogTests
    {
        /// <summary>
        /// Every test assigns this first, because TearDown closes and disposes it unconditionally
        /// and would throw on null.
        /// </summary>
        mainForm form;

        [TearDown]
        public void Close()
        {
            form.Close();
            form.Dispose();
        }

        //Types a width and a height into SizeForm and presses a button
        static Action<Form> Size(string width, string height, string button = "OK")
        {
            // Both sizes go in as text before the button is pressed, so OK sees the new values;
            // the button defaults to OK, and the tests pass Cancel to show that nothing changes.
            return dialog =>
            {
                Ui.Find<NumericUpDown>(dialog, "width_NumericUpDown").Text = width;
                Ui.Find<NumericUpDown>(dialog, "height_NumericUpDown").Text = height;
                Ui.Click(button)(dialog);
            };
        }

        /// <summary>
        /// Builds rows lines of .db data in which value(i, j) is column j of row i, and every line,
        /// the last included, ends in a newline; Rows(2, (i, j) =&gt; "$0" + j, 2) gives "\t.db
        /// $00,$01\n" twice.
        /// </summary>
        static string Rows(int rows, Func<int, int, string> value, int columns)
        {
            return string.Concat(Enumerable.Range(0, rows).Select(i =>
                "\t.db " + string.Join(",", Enumerable.Range(0, columns).Select(j => value(i, j))) + "\n"));
        }

        [Test]
        public void MapSizeKeepsCellsThatFitAndCancelKeepsTheSize()
        {
            form = Ui.ShowWithChr();
            // At x = 3*32+1 the click lands just inside column 3, row 2; this left pick is what
            // map cell (0, 0) receives below.
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 3 * 32 + 1, 2 * 32 + 1);
            // The right pick (5, 1) is what fills the cells added by growing the map, as the
            // asserts on map[0][39] and map[31][0] show.
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Right, 5 * 32 + 1, 1 * 32 + 1);
            // Map cells are 16 pixels wide, so (1, 1) paints cell (0, 0) with the left pick.
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 1, 1);

            var seen = Ui.Answer(() => Ui.Item(form, "mapSizeToolStripMenuItem").PerformClick(), Size("40", "32"));
            // The SizeForm designer caption is "Size", so this expects the caption set for the
            // map-size use.
            Assert.AreEqual("Map size", seen[0]);
            Assert.AreEqual(40, Ui.Get<int>(form, "mapWidth"));
            Assert.AreEqual(32, Ui.Get<int>(form, "mapHeight"));
            // map[0][39] is the last column of row 0 and map[31][0] is the first column of row 31,
            // both new cells.
            Point[][] map = Ui.Get<Point[][]>(form, "mapTiles");
            Assert.AreEqual(new Point(3, 2), map[0][0]);
            Assert.AreEqual(new Point(5, 1), map[0][39]);
            Assert.AreEqual(new Point(5, 1), map[31][0]);
            Bitmap bmp = Ui.Get<Bitmap>(form, "mapPanel8Bmp");
            // 40 tiles x 16 pixels = 640 and 32 x 16 = 512; the panel's scroll extent must match
            // the bitmap.
            Assert.AreEqual(new Size(640, 512), bmp.Size);
            Assert.AreEqual(new Size(640, 512), Ui.Get<Panel>(form, "mapPanel").AutoScrollMinSize);
            Assert.IsTrue(Ui.Shows(bmp, 0, 0, Ui.Tile(form, 3, 2, 0)));
            Assert.IsTrue(Ui.Shows(bmp, 39 * 16, 31 * 16, Ui.Tile(form, 5, 1, 0)));

            Ui.Answer(() => Ui.Item(form, "mapSizeToolStripMenuItem").PerformClick(), Size("50", "50", "Cancel"));
            Assert.AreEqual(40, Ui.Get<int>(form, "mapWidth"));
            Assert.AreEqual(32, Ui.Get<int>(form, "mapHeight"));

            // The map can't be set below one 32x30 nametable.
            Ui.Answer(() => Ui.Item(form, "mapSizeToolStripMenuItem").PerformClick(), Size("10", "10"));
            // Each side is raised on its own: width 10 becomes 32 and height 10 becomes 30.
            Assert.AreEqual(32, Ui.Get<int>(form, "mapWidth"));
            Assert.AreEqual(30, Ui.Get<int>(form, "mapHeight"));
        }

        [Test]
        public void MetatileGridSizeShrinksTheGrid()
        {
            form = Ui.ShowWithChr();
            Ui.Item(form, "metatilesMapToolStripMenuItem").PerformClick();
            // Picks metatile (15, 15) from the default 16 x 16 grid, the corner that shrinking to
            // 8 x 4 removes.
            Ui.Mouse(form, "metatileLPanel", "Click", MouseButtons.Left, 15 * 32 + 1, 15 * 32 + 1);
            // On the metatile map x = 33 hits metatile cell (1, 0).
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 32 + 1, 1);
            var seen = Ui.Answer(() => Ui.Item(form, "metatileGridSizeToolStripMenuItem").PerformClick(), Size("8", "4"));
            Assert.AreEqual("Metatile grid size", seen[0]);
            Assert.AreEqual(8, Ui.Get<int>(form, "metaGridWidth"));
            Assert.AreEqual(4, Ui.Get<int>(form, "metaGridHeight"));
            Point[][][] metatiles = Ui.Get<Point[][][]>(form, "metatiles");
            // Four rows of eight; metaRBmp is 8 x 32 = 256 by 4 x 32 = 128 pixels.
            Assert.AreEqual(4, metatiles.Length);
            Assert.AreEqual(8, metatiles[0].Length);
            Assert.AreEqual(new Size(256, 128), Ui.Get<Bitmap>(form, "metaRBmp").Size);
            // Metatile (15, 15) is gone: the map cell takes the right-button metatile and the
            // left pick moves to the grid's corner.
            Assert.AreEqual(new Point(0, 0), Ui.Get<Point[][]>(form, "mapMetatiles")[0][1]);
            // (7, 3) is the last column and row of the 8 x 4 grid.
            Assert.AreEqual(new Point(7, 3), Ui.Get<Point>(form, "selectedMetatile1"));
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 1, 1);
            Assert.AreEqual(new Point(7, 3), Ui.Get<Point[][]>(form, "mapMetatiles")[0][0]);
        }

        [Test]
        public void PickingAMetatileInAScrolledGridTakesTheOneUnderTheCursor()
        {
            form = Ui.ShowWithChr();
            Ui.Item(form, "metatilesMapToolStripMenuItem").PerformClick();
            Ui.Answer(() => Ui.Item(form, "metatileGridSizeToolStripMenuItem").PerformClick(), Size("16", "20"));
            Panel panel = Ui.Get<Panel>(form, "metatileLPanel");
            // AutoScrollPosition is set with a positive offset but reads back negated, which the
            // next assert pins before the click.
            panel.AutoScrollPosition = new Point(0, 128);
            Assert.AreEqual(-128, panel.AutoScrollPosition.Y);
            // The click is in client coordinates: y = 1 plus the 128 scrolled gives 129, and 129 /
            // 32 = 4, so with x giving column 2 the pick is (2, 4).
            Ui.Mouse(form, "metatileLPanel", "Click", MouseButtons.Left, 2 * 32 + 1, 1);
            Assert.AreEqual(new Point(2, 4), Ui.Get<Point>(form, "selectedMetatile1"));
        }

        [Test]
        public void ImportMapAsTilesOrMetatilesAndCancelChangesNothing()
        {
            form = Ui.ShowWithChr();
            // Row i, column j holds (i*32 + j) mod 256 as two hex digits, so the 32 x 30 file
            // counts up from $00 and wraps after $ff.
            string tiles = Ui.Write("tiles.asm", Rows(30, (i, j) => "$" + ((i * 32 + j) % 256).ToString("x2"), 32));
            ToolStripMenuItem import = Ui.Item(form, "importTileMapASMToolStripMenuItem");

            string said = null;
            Ui.Answer(() => import.PerformClick(), Ui.File(tiles), dialog =>
            {
                // The designer text of size_Label has no size in it, so the "32 x 30" checked
                // below must be filled in for this file.
                said = Ui.Find<Label>(dialog, "size_Label").Text;
                Ui.Click("Cancel")(dialog);
            });
            StringAssert.Contains("32 x 30", said);
            // After Cancel, cell (0, 26) still holds tile (0, 0) and not $1a.
            Assert.AreEqual(new Point(0, 0), Ui.Get<Point[][]>(form, "mapTiles")[0][26]);

            // OK alone reads the values as tiles because tiles_RadioButton is checked in the
            // ImportTypeSelectForm designer.
            Ui.Answer(() => import.PerformClick(), Ui.File(tiles), Ui.Click("OK"));
            Point[][] map = Ui.Get<Point[][]>(form, "mapTiles");
            // $1a is sheet row 1, column 10.
            Assert.AreEqual(new Point(10, 1), map[0][26]);
            // Row 7, column 31 is (7*32 + 31) mod 256 = 255 = $ff, tile (15, 15).
            Assert.AreEqual(new Point(15, 15), map[7][31]);
            Assert.IsTrue(Ui.Shows(Ui.Get<Bitmap>(form, "mapPanel8Bmp"), 26 * 16, 0, Ui.Tile(form, 10, 1, 0)));

            // 17x16 metatiles: past the 8x8 attribute cells of the 32x30 map.
            string metatiles = Ui.Write("meta.asm", Rows(16, (i, j) => "$" + i.ToString("x") + (j % 16).ToString("x"), 17));
            // Each value is the row digit followed by the column mod 16, so $23 becomes metatile
            // (3, 2), and row 15, column 16 gives $f0, metatile (0, 15).
            Ui.Answer(() => import.PerformClick(), Ui.File(metatiles), Ui.Choose("metatiles_RadioButton"));
            Assert.AreEqual(new Point(3, 2), Ui.Get<Point[][]>(form, "mapMetatiles")[2][3]);
            Assert.AreEqual(new Point(0, 15), Ui.Get<Point[][]>(form, "mapMetatiles")[15][16]);
            // 17 metatiles of two tiles give a width of 34 and 16 give a height of 32, so the map
            // grows from 32 x 30.
            Assert.AreEqual(34, Ui.Get<int>(form, "mapWidth"));
            Assert.AreEqual(32, Ui.Get<int>(form, "mapHeight"));
            Bitmap metaBmp = Ui.Get<Bitmap>(form, "metaRBmp");
            // Cell (3, 2) holds metatile (3, 2), so the map bitmap at (96, 64) must match the same
            // 32-pixel square of metaRBmp.
            Assert.IsTrue(Ui.Shows(Ui.Get<Bitmap>(form, "mapPanelMetaBmp"), 3 * 32, 2 * 32,
                metaBmp.Clone(new Rectangle(3 * 32, 2 * 32, 32, 32), metaBmp.PixelFormat)));
        }

        [Test]
        public void ImportMapRefusesFilesWithoutDbOrDollarOrTooNarrow()
        {
            form = Ui.ShowWithChr();
            ToolStripMenuItem import = Ui.Item(form, "importTileMapASMToolStripMenuItem");
            // The first two files break the line format: one has no .db and the other has bytes
            // without $.
            var seen = Ui.Answer(() => import.PerformClick(), Ui.File(Ui.Write("a.asm", "$00,$01\n")), Ui.Click("OK"));
            Assert.AreEqual("ASM file must have \".db\" at beginning of each line!", seen[1]);
            seen = Ui.Answer(() => import.PerformClick(), Ui.File(Ui.Write("b.asm", ".db 00,01\n")), Ui.Click("OK"));
            Assert.AreEqual("Each byte in ASM file must be preceded by a $!", seen[1]);
            // The 20-wide file passes both format checks, so two OK answers are given and the
            // width message is the third entry.
            seen = Ui.Answer(() => import.PerformClick(), Ui.File(Ui.Write("c.asm", Rows(30, (i, j) => "$00", 20))),
                Ui.Click("OK"), Ui.Click("OK"));
            Assert.AreEqual("Nametable must be at least 32 tiles wide!", seen[2]);
            // The refused file leaves the map 32 tiles wide.
            Assert.AreEqual(32, Ui.Get<Point[][]>(form, "mapTiles")[0].Length);
        }

        [Test]
        public void ExportMapWritesTileOrMetatileNumbersAndCancelWritesNothing()
        {
            form = Ui.ShowWithChr();
            // Left pick (10, 1) and right pick (15, 15); the export writes row*16 + column, so
            // these become $1a and $ff.
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 10 * 32 + 1, 1 * 32 + 1);
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Right, 15 * 32 + 1, 15 * 32 + 1);
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 2 * 16 + 1, 1);
            // The left click paints cell (2, 0) and the right click paints (31, 29), the last cell
            // of the 32 x 30 map.
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Right, 31 * 16 + 1, 29 * 16 + 1);
            ToolStripMenuItem export = Ui.Item(form, "exportTileMapASMToolStripMenuItem");

            var seen = Ui.Answer(() => export.PerformClick(), Ui.Click("Cancel"));
            // "Export map" is the MapSelectExportForm designer caption, so the map choice is the
            // first dialog asked.
            Assert.AreEqual("Export map", seen[0]);

            string file = Ui.NewPath("map.asm");
            Ui.Answer(() => export.PerformClick(), Ui.Choose("tileMap_RadioButton"), Ui.File(file));
            string[] lines = File.ReadAllText(file).Split('\n');
            // 30 rows, each ending in a newline, split into 31 pieces, the last one empty.
            Assert.AreEqual(31, lines.Length);
            Assert.AreEqual("\t.db $00,$00,$1a," + string.Join(",", Enumerable.Repeat("$00", 29)), lines[0]);
            Assert.AreEqual("\t.db " + string.Join(",", Enumerable.Repeat("$00", 31)) + ",$ff", lines[29]);

            Ui.Item(form, "metatilesMapToolStripMenuItem").PerformClick();
            // Picks metatile (3, 2) and paints metatile cell (1, 0).
            Ui.Mouse(form, "metatileLPanel", "Click", MouseButtons.Left, 3 * 32 + 1, 2 * 32 + 1);
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 32 + 1, 1);
            file = Ui.NewPath("meta.asm");
            Ui.Answer(() => export.PerformClick(), Ui.Choose("metatileMap_RadioButton"), Ui.File(file));
            lines = File.ReadAllText(file).Split('\n');
            // The 32 x 30 map is 16 x 15 metatiles: 15 rows of 16 values plus the empty piece
            // after the last newline.
            Assert.AreEqual(16, lines.Length);
            // Metatile row 2, column 3 of the 16-wide grid is number $23.
            Assert.AreEqual("\t.db $00,$23," + string.Join(",", Enumerable.Repeat("$00", 14)), lines[0]);
        }

        [Test]
        public void ExportedPaletteTilesOfEitherMapImportBackUnchanged()
        {
            form = Ui.ShowWithChr();
            ToolStripMenuItem export = Ui.Item(form, "exportPaletteTilesASMToolStripMenuItem");
            ToolStripMenuItem import = Ui.Item(form, "importPaletteTilesASMToolStripMenuItem");
            // As the export below shows, key 3 is written as attribute value 2.
            Ui.Key(form, Keys.D3);
            // (40, 40) is tile (2, 2), the bottom-right quarter of attribute cell (0, 0); x = 65
            // is tile column 4, the top-left quarter of attribute cell (1, 0).
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 40, 40);
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 64 + 1, 1);
            string file = Ui.NewPath("pal.asm");
            Ui.Answer(() => export.PerformClick(), Ui.Choose("tileMap_RadioButton"), Ui.File(file));
            string[] lines = File.ReadAllText(file).Split('\n');
            // Each byte covers 4 x 4 tiles, so 32 x 30 tiles need 8 bytes per row and 8 rows (30 /
            // 4 rounded up), plus the empty piece.
            Assert.AreEqual(9, lines.Length);
            // Two bits per quarter from low to high, in the order top-left, top-right,
            // bottom-left, bottom-right: value 2 at bottom-right gives %10000000 and at top-left
            // %00000010.
            Assert.AreEqual("\t.db %10000000, %00000010, " + string.Join(", ", Enumerable.Repeat("%00000000", 6)), lines[0]);

            Ui.Key(form, Keys.D1);
            // Filling with the key-1 palette first means the values seen after the import must
            // come from the file.
            Ui.Answer(() => Ui.Item(form, "fillWithPaletteToolStripMenuItem").PerformClick(), Ui.Click("Yes"));
            Ui.Answer(() => import.PerformClick(), Ui.File(file));
            int[][][] pals = Ui.Get<int[][][]>(form, "mapPalettes");
            // Each cell's quarters are listed in that same order.
            Assert.AreEqual(new[] { 0, 0, 0, 2 }, pals[0][0]);
            Assert.AreEqual(new[] { 2, 0, 0, 0 }, pals[0][1]);
            // The last attribute cell, which neither click touched, reads back as zero.
            Assert.AreEqual(new[] { 0, 0, 0, 0 }, pals[7][7]);

            // Metatile (1, 0) gets palette 4 and goes on the metatile map's second cell.
            Ui.Item(form, "tilesMetatilesToolStripMenuItem").PerformClick();
            Ui.Key(form, Keys.D4);
            // In the tiles/metatiles view, key 4 and a click at x = 33 give metatile (1, 0) the
            // value 3 seen in the export.
            Ui.Mouse(form, "metatileRPanel", "MouseDown", MouseButtons.Left, 32 + 1, 1);
            Ui.Item(form, "metatilesMapToolStripMenuItem").PerformClick();
            Ui.Mouse(form, "metatileLPanel", "Click", MouseButtons.Left, 32 + 1, 1);
            // Metatile cell (1, 0) spans tiles 2 and 3 of rows 0 and 1, the top-right quarter of
            // attribute cell (0, 0), so its bits are %00001100.
            Ui.Mouse(form, "mapPanel", "MouseDown", MouseButtons.Left, 32 + 1, 1);
            file = Ui.NewPath("metapal.asm");
            Ui.Answer(() => export.PerformClick(), Ui.Choose("metatileMap_RadioButton"), Ui.File(file));
            // The 16 metatiles across make 8 bytes per line.
            Assert.AreEqual("\t.db %00001100, " + string.Join(", ", Enumerable.Repeat("%00000000", 7)), File.ReadAllText(file).Split('\n')[0]);
            Ui.Answer(() => import.PerformClick(), Ui.File(file));
            // The bottom-right 2 from the first import is gone, because the metatile export held
            // zero there and the import takes the byte as it is.
            Assert.AreEqual(new[] { 0, 3, 0, 0 }, Ui.Get<int[][][]>(form, "mapPalettes")[0][0]);
        }
    }
}
