/*
 * Drives the editor's File menu imports and exports against real files, then checks both the
 * form's private state and the text written back. SetUp builds a fresh form with a CHR already
 * open and TearDown closes and disposes it, so no test sees another's edits. Export and Import
 * each wrap a menu click together with the answers it needs. Import's result starts at the first
 * further dialog, and the error tests compare that text exactly. Round trips import hand-written
 * text and then require the export to reproduce it character for character.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace NESBigNametableEditor.Tests
{
    //The File menu's palette and metatile imports and exports, read back from the files written
    [TestFixture]
    public class FileTests
    {
        /// <summary>
        /// Replaced before every test, and each test drives only this instance.
        /// </summary>
        mainForm form;

        /// <summary>
        /// Runs before every test, so each one starts from a form that already has tile graphics to
        /// draw with.
        /// </summary>
        [SetUp]
        public void Open()
        {
            form = Ui.ShowWithChr();
        }

        [TearDown]
        public void Close()
        {
            form.Close();
            // Dispose follows Close so each window is released before the next SetUp shows a new
            // one.
            form.Dispose();
        }

        //Runs a menu item that saves a file and returns what it wrote
        string Export(string item, string name)
        {
            string file = Ui.NewPath(name);
            Ui.Answer(() => Ui.Item(form, item).PerformClick(), Ui.File(file));
            // Reads the whole file as text, so line endings and the trailing newline are part of
            // every comparison.
            return File.ReadAllText(file);
        }

        //Runs a menu item that opens a file, answering any further dialogs, and returns what they said
        string[] Import(string item, string name, string content, params Action<Form>[] more)
        {
            // The file answer is placed first so it meets the open dialog the click raises, and
            // the extra answers follow in the order given. Skip(1) drops the entry for that first
            // answer, so index 0 of the result belongs to the first extra answer.
            return Ui.Answer(() => Ui.Item(form, item).PerformClick(),
                new[] { Ui.File(Ui.Write(name, content)) }.Concat(more).ToArray()).Skip(1).ToArray();
        }

        [Test]
        public void PalettesRoundTripAllSixteenValues()
        {
            // The default palettes export as a single .db line: four groups of four hex bytes,
            // palette 0 first, ending in a newline.
            Assert.AreEqual("\t.db $0f,$12,$22,$20, $0f,$16,$26,$20, $0f,$19,$29,$20, $0f,$1c,$2c,$20\n",
                Export("exportPalettesASMToolStripMenuItem", "pal.asm"));
            // Every slot differs from the defaults, and the last value, $3c, checks that the final
            // slot of the final palette is read too.
            string mine = "\t.db $01,$02,$03,$04, $11,$12,$13,$14, $21,$22,$23,$24, $31,$32,$33,$3c\n";
            Import("importPalettesASMToolStripMenuItem", "mine.asm", mine);
            // paletteNums keeps each slot as lower-case hex text; this is palette index 3, slot 3.
            Assert.AreEqual("3c", Ui.Get<string[][]>(form, "paletteNums")[3][3]);
            Color[][] palettes = Ui.Get<Color[][]>(form, "palettes");
            // The imported number also updates the matching Color in palettes, so the text and
            // colour arrays stay in step.
            Assert.AreEqual(Color.FromArgb(0, 252, 252).ToArgb(), palettes[3][3].ToArgb());
            // Lets queued repaints run before the tile image is sampled.
            Application.DoEvents();
            // Tile $31 has slot 3 in its rightmost pixel column.
            Assert.AreEqual(palettes[0][3].ToArgb(), Ui.Tile(form, 1, 3, 0).GetPixel(15, 0).ToArgb());
            // Exporting again must give back the imported text exactly, so import and export agree
            // on the layout.
            Assert.AreEqual(mine, Export("exportPalettesASMToolStripMenuItem", "again.asm"));
        }

        [Test]
        public void MapPaletteTilesMustMatchTheMapSize()
        {
            string item = "importPaletteTilesASMToolStripMenuItem";
            // One .db line of eight %-prefixed binary bytes, which the default map expects per
            // row. Every quadrant of such a cell reads back as palette 1, as the last assertion
            // shows.
            string row8 = "\t.db " + string.Join(", ", Enumerable.Repeat("%01010101", 8)) + "\n";
            string row9 = "\t.db " + string.Join(", ", Enumerable.Repeat("%01010101", 9)) + "\n";
            // Bytes must be in % binary form, so a $ hex byte is refused with a message box that
            // needs OK.
            Assert.AreEqual("Each byte in ASM file must be preceded by a %!",
                Import(item, "a.asm", ".db $00\n", Ui.Click("OK"))[0]);
            // Width is checked first: nine bytes per row is refused even though the row count is
            // right.
            Assert.AreEqual("Palette grid provided is too wide!\nSize provided: 9\nExpected size: 8",
                Import(item, "b.asm", string.Concat(Enumerable.Repeat(row9, 8)), Ui.Click("OK"))[0]);
            // Seven rows is below the default height of eight.
            Assert.AreEqual("Palette grid must be at least 8 tiles high!",
                Import(item, "c.asm", string.Concat(Enumerable.Repeat(row8, 7)), Ui.Click("OK"))[0]);
            // None of the refused imports touched the first cell, whose four quadrants stay at
            // palette 0.
            Assert.AreEqual(new[] { 0, 0, 0, 0 }, Ui.Get<int[][][]>(form, "mapPalettes")[0][0]);

            // A 32x40 map has 10 rows of attribute cells.
            Ui.Answer(() => Ui.Item(form, "mapSizeToolStripMenuItem").PerformClick(), dialog =>
            {
                // The new height is set on the dialog's control before OK is pressed on that same
                // dialog.
                Ui.Find<NumericUpDown>(dialog, "height_NumericUpDown").Value = 40;
                Ui.Click("OK")(dialog);
            });
            // After the map grows, eight rows is now too short, and the message gives both sizes.
            Assert.AreEqual("Palette grid provided is too short!\nSize provided: 8\nExpected size: 10",
                Import(item, "d.asm", string.Concat(Enumerable.Repeat(row8, 8)), Ui.Click("OK"))[0]);
            // Ten rows match, so no message box appears and no further answers are needed.
            Assert.AreEqual(0, Import(item, "e.asm", string.Concat(Enumerable.Repeat(row8, 10))).Length);
            // Row 9, byte 7 is the last cell of the 10 by 8 grid, so the whole file was applied.
            Assert.AreEqual(new[] { 1, 1, 1, 1 }, Ui.Get<int[][][]>(form, "mapPalettes")[9][7]);
        }

        [Test]
        public void MetatilesRoundTripAndSetTheGridSize()
        {
            // Switches to the Tiles/Metatiles layout so the metatile grid takes clicks.
            Ui.Item(form, "tilesMetatilesToolStripMenuItem").PerformClick();
            // At 32 pixels per sheet cell this picks column 3, row 2 as the left tile; the +1
            // keeps the point inside the cell.
            Ui.Mouse(form, "tilePanel", "Click", MouseButtons.Left, 3 * 32 + 1, 2 * 32 + 1);
            // Paints that tile into metatile (1, 0), bottom right quadrant.
            Ui.Mouse(form, "metatileRPanel", "MouseDown", MouseButtons.Left, 48, 16);
            string[] lines = Export("exportMetatilesASMToolStripMenuItem", "meta.asm").Split('\n');
            // Sixteen .db rows, plus the empty string after the final newline, give 17 parts.
            Assert.AreEqual(17, lines.Length);
            // The painted quadrant is written as row * 16 + column = 2 * 16 + 3 = 35 = $23. It is
            // the eighth byte because metatile (1, 0) comes second and its quadrant 3 comes last;
            // the remaining 14 metatiles of the row are zeros.
            Assert.AreEqual("\t.db $00,$00,$00,$00, $00,$00,$00,$23, " + string.Join(" ", Enumerable.Repeat("$00,$00,$00,$00,", 14)).TrimEnd(','), lines[0]);

            // Two .db rows of three metatiles each, so the import has to resize the grid; $ff
            // tests the highest tile index.
            string mine = "\t.db $01,$02,$03,$04, $05,$06,$07,$08, $09,$0a,$0b,$0c\n\t.db $10,$20,$30,$40, $50,$60,$70,$80, $90,$a0,$b0,$ff\n";
            Import("importMetatilesASMToolStripMenuItem", "mine.asm", mine);
            // The grid size comes from the file: 12 bytes per row at four per metatile give width
            // 3, and the two lines give height 2.
            Assert.AreEqual(3, Ui.Get<int>(form, "metaGridWidth"));
            Assert.AreEqual(2, Ui.Get<int>(form, "metaGridHeight"));
            Point[][][] metatiles = Ui.Get<Point[][][]>(form, "metatiles");
            // $0b = 11 is column 11, row 0 of the sheet, in quadrant 2 of metatile (2, 0).
            Assert.AreEqual(new Point(11, 0), metatiles[0][2][2]);
            // $ff = 255 = 15 * 16 + 15 splits into column 15, row 15, in quadrant 3 of metatile
            // (2, 1).
            Assert.AreEqual(new Point(15, 15), metatiles[1][2][3]);
            // At 32 pixels per metatile and 16 per quadrant, metatile (2, 1)'s bottom right
            // quadrant starts at (2 * 32 + 16, 32 + 16).
            Assert.IsTrue(Ui.Shows(Ui.Get<Bitmap>(form, "metaRBmp"), 2 * 32 + 16, 32 + 16, Ui.Tile(form, 15, 15, 0)));
            Assert.AreEqual(mine, Export("exportMetatilesASMToolStripMenuItem", "again.asm"));
        }

        [Test]
        public void MetatilePalettesCsvRoundTripsAndMustMatchTheGrid()
        {
            // A fresh metatile grid is 16 by 16 with every palette 0, written as comma-separated
            // rows that each end in a newline.
            Assert.AreEqual(string.Concat(Enumerable.Repeat(string.Join(",", Enumerable.Repeat("0", 16)) + "\n", 16)),
                Export("exportMetatileGridPalettesCSVToolStripMenuItem", "pal.csv"));
            // Cell (i, j) holds (i + j) % 4, so all four palettes appear and a swapped row and
            // column would show up.
            string mine = string.Concat(Enumerable.Range(0, 16).Select(i =>
                string.Join(",", Enumerable.Range(0, 16).Select(j => ((i + j) % 4).ToString())) + "\n"));
            Import("importMetatileGridPalettesCSVToolStripMenuItem", "mine.csv", mine);
            // Row 1, column 2: (1 + 2) % 4 = 3.
            Assert.AreEqual(3, Ui.Get<int[][]>(form, "metaPalettes")[1][2]);
            Assert.AreEqual(mine, Export("exportMetatileGridPalettesCSVToolStripMenuItem", "again.csv"));

            // Sixteen rows of fifteen values, one column short of the 16-wide grid.
            string narrow = string.Concat(Enumerable.Repeat(string.Join(",", Enumerable.Repeat("1", 15)) + "\n", 16));
            Assert.AreEqual("Metatile palette grid provided isn't wide enough!\nWidth of grid provided: 15\nCurrent width of metatile grid: 16",
                Import("importMetatileGridPalettesCSVToolStripMenuItem", "narrow.csv", narrow, Ui.Click("OK"))[0]);
            // The refused import left the earlier values in place.
            Assert.AreEqual(3, Ui.Get<int[][]>(form, "metaPalettes")[1][2]);
        }
    }
}
