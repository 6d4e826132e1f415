/*
 * Edits NES nametable data in a Windows Forms window. A CHR file is decoded into 16x16 tiles,
 * rendered once per palette, and the mouse paints a tile map, a grid of 2x2-tile metatiles, a
 * metatile map and per-quadrant palettes. Which pair of panels is visible decides the editing
 * mode, and most handlers test group box visibility rather than the layout field. Every edit is
 * drawn straight onto a panel's Graphics and also into an offscreen bitmap that Paint handlers
 * blit back, while Redraw rebuilds all bitmaps from the arrays. Arrays are indexed [row][column],
 * a tile being a Point of sheet column X and row Y, and are imported and exported as .db assembly
 * or CSV text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Timers;

namespace NESBigNametableEditor
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Each CHR pixel becomes a 4x4 block on the tile sheet panel, so the 16x16-tile sheet
        /// fills its 512x512 panel and one tile spans 32 pixels there.
        /// </summary>
        const int TILE_PANEL_SCALE = 4;
        /// <summary>
        /// Map tiles are drawn at 8*2 = 16 pixels, so a 2x2 block is 32 pixels and a 4x4 attribute
        /// area 64 pixels on the map bitmaps, the divisors used throughout the painting code.
        /// </summary>
        const int MAP_PANEL_SCALE = 2;
        /// <summary>
        /// A metatile of 16 CHR pixels covers 32 screen pixels on the metatile panels, the cell
        /// size that click and bitmap arithmetic divides by.
        /// </summary>
        const int METATILE_SCALE = 2;
        const int COLOR_BUTTON_PADDING = 8;
        /// <summary>
        /// Tile bitmaps store each CHR pixel as 2x2, making every entry of tiles 16x16 so it can be
        /// drawn straight onto the map bitmaps at MAP_PANEL_SCALE.
        /// </summary>
        const int BITMAP_SCALE = 2;
        /// <summary>
        /// Pen width of selection outlines; the -2 offsets and 36-pixel squares drawn around a
        /// 32-pixel cell leave room for it.
        /// </summary>
        const int SELECT_SQUARE_THICK = 4;
        /// <summary>
        /// Hint texts that setChangeColor swaps into the palette group's label as color editing
        /// starts and ends.
        /// </summary>
        const string DOUBLE_CLICK_TEXT = "Double click palettes to edit colors.";
        const string CANCEL_TEXT = "Right click palette or click ESC to cancel.";
        /// <summary>
        /// Metatile edge in CHR pixels; ResizeMetaGrid sizes metaRBmp from it.
        /// </summary>
        const int METATILE_SIZE = 16;

        /// <summary>
        /// Path of the last chosen CHR file; readChr reads it again whenever chrLoaded has been
        /// cleared, so palette changes rebuild the tiles from disk.
        /// </summary>
        private string chrFileName;

        /// <summary>
        /// The three panel pairings: tile sheet with map, tile sheet with metatile grid, metatile
        /// grid with map.
        /// </summary>
        private enum EditorLayout { ChrMap, ChrMeta, MetaMap };

        /// <summary>
        /// Set by the layout menu handlers and read by selectPalette, FillWithSelectedPalette and
        /// the export dialogs, while drawing code checks panel visibility instead.
        /// </summary>
        private EditorLayout layout;

        //Which tiles are currently selected
        private Point selectedTile1;
        /// <summary>
        /// Tile placed by the right mouse button; selectedTile1 above is the left-button tile.
        /// InitMapArrays also uses this one for cells that a resize adds.
        /// </summary>
        private Point selectedTile2;
        /// <summary>
        /// Left-button and right-button metatiles, as grid coordinates in metatiles; InitMapArrays
        /// clamps both into the grid when it shrinks.
        /// </summary>
        private Point selectedMetatile1;
        private Point selectedMetatile2;

        //Map graphics
        private Graphics mapGr;

        //Bitmaps and graphics for each of the big nametable views
        private Bitmap mapPanel8Bmp;
        /// <summary>
        /// Offscreen image of the tile map at 16 pixels per tile, which mapPanel_Paint shows in the
        /// tiles/map layout.
        /// </summary>
        private Graphics mapPanel8BmpGr;
        /// <summary>
        /// Offscreen image of the metatile map at 32 pixels per metatile, assembled from copies of
        /// metaRBmp cells.
        /// </summary>
        private Bitmap mapPanelMetaBmp;
        private Graphics mapPanelMetaBmpGr;

        /// <summary>
        /// "tile" or "palette" decides whether map and metatile panel clicks place tiles or
        /// palettes; empty means no CHR file has loaded yet, and the first load sets "tile".
        /// </summary>
        private string paintingMode = "";
        /// <summary>
        /// Indexed [sheet row][sheet column][palette 0-3]; null until readChr succeeds, which every
        /// drawing and mouse handler checks before painting.
        /// </summary>
        private Bitmap[][][] tiles = null;

        /// <summary>
        /// One Point per map tile, X the sheet column and Y the sheet row, so the exported byte is
        /// Y*16+X.
        /// </summary>
        private Point[][] mapTiles;

        /// <summary>
        /// Palette per map quadrant as [attribute row][attribute column][quadrant]: each cell
        /// covers 4x4 tiles, and the quadrant index is top*2+left, 0 top-left to 3 bottom-right,
        /// holding a palette 0-3.
        /// </summary>
        private int[][][] mapPalettes;
        /// <summary>
        /// Metatile grid coordinates for each 2x2-tile cell of the metatile map.
        /// </summary>
        private Point[][] mapMetatiles;
        /// <summary>
        /// Same shape as mapPalettes but for the metatile map; its values are copied from
        /// metaPalettes of the metatile placed in each quadrant, never painted directly.
        /// </summary>
        private int[][][] mapMetaPalettes;

        /// <summary>
        /// Runs 1-4, while the arrays it indexes are 0-based, hence the repeated selectedPalette -
        /// 1.
        /// </summary>
        private int selectedPalette = 1;
        private System.Drawing.Drawing2D.GraphicsState prevState;

        /// <summary>
        /// Map size in tiles, not metatiles; the metatile map is half this in each direction.
        /// </summary>
        private int mapWidth;
        private int mapHeight;

        /// <summary>
        /// Display colors of the four palettes, kept parallel to paletteNums; readChr colors the
        /// tiles from these.
        /// </summary>
        private Color[][] palettes;
        /// <summary>
        /// Two-digit lowercase hex PPU value of each color, exported exactly as stored.
        /// </summary>
        private string[][] paletteNums;
        /// <summary>
        /// -1 while no color is being edited, otherwise the quadrant 0-3 of the selected palette
        /// that the next color picker click replaces.
        /// </summary>
        private int changingColor;
        /// <summary>
        /// Hex code of the color picker cell last under the cursor, set by MouseMove and read by
        /// Click.
        /// </summary>
        private string hoveringColor;
        
        /// <summary>
        /// The full 512x512 tile sheet rendered once per palette, so switching palette only selects
        /// another image.
        /// </summary>
        private Bitmap[] leftPanelImg;
        
        /// <summary>
        /// Cleared whenever the CHR file or a palette color changes; readChr returns at once while
        /// it is set.
        /// </summary>
        private bool chrLoaded;

        //Metatiles editing
        private int metaGridWidth;
        /// <summary>
        /// Metatile grid size in metatiles, each metatile being 2x2 tiles.
        /// </summary>
        private int metaGridHeight;
        /// <summary>
        /// Graphics of the two metatile panels, recreated in their Paint handlers so the scroll
        /// offset is current.
        /// </summary>
        private Graphics metaRGr;
        private Graphics metaLGr;
        /// <summary>
        /// Offscreen image of the whole metatile grid at 32 pixels per metatile; the right panel,
        /// the left panel and the metatile map all copy from it.
        /// </summary>
        private Bitmap metaRBmp;
        private Graphics metaRBmpGr;
        /// <summary>
        /// [grid row][grid column][corner], corners 0 top-left, 1 top-right, 2 bottom-left, 3
        /// bottom-right, each a sheet tile Point.
        /// </summary>
        private Point[][][] metatiles;
        /// <summary>
        /// One palette index 0-3 per metatile, used for all four of its tiles.
        /// </summary>
        private int[][] metaPalettes;

        /// <summary>
        /// Sets up a 32x30-tile map and a 16x16 metatile grid, sizes the offscreen bitmaps from
        /// them and loads four default palettes; nothing is drawn until a CHR file is opened.
        /// </summary>
        public mainForm()
        {
            // InitializeComponent must run first, because selectPalette below invalidates panels
            // and reads the group boxes' visibility.
            InitializeComponent();

            //Set default layout
            layout = EditorLayout.ChrMap;

            //Default selected tiles
            selectedTile1 = new Point(0, 0);
            selectedTile2 = new Point(0, 0);
            selectedMetatile1 = new Point(0, 0);
            selectedMetatile2 = new Point(0, 0);

            //How many tiles wide and tall the map is
            mapWidth = 32;
            mapHeight = 30;

            //How many tiles wide and tall the metatiles grid is
            metaGridWidth = 16;
            metaGridHeight = 16;

            // Every field InitMapArrays reads (both sizes, selectedTile2, selectedMetatile2) is
            // set above; on this first call all old arrays are null, so every cell takes its
            // default.
            InitMapArrays();

            //Initialize object for double-buffering map
            mapPanel8Bmp = new Bitmap(mapWidth * 8 * MAP_PANEL_SCALE, mapHeight * 8 * MAP_PANEL_SCALE);
            // 32 tiles * 8 pixels * 2 gives 512 wide, and 30 * 8 * 2 gives 480 tall.
            mapPanel8BmpGr = Graphics.FromImage(mapPanel8Bmp);

            //Initialize object for bitmap image of metatiles map view
            mapPanelMetaBmp = new Bitmap(mapWidth * 8 * MAP_PANEL_SCALE, mapHeight * 8 * MAP_PANEL_SCALE);
            mapPanelMetaBmpGr = Graphics.FromImage(mapPanelMetaBmp);

            //Initialize object for bitmap image of metatiles only view
            metaRBmp = new Bitmap(metaGridWidth * 16 * METATILE_SCALE, metaGridWidth * 16 * METATILE_SCALE);
            // 16 metatiles * 16 * 2 gives 512 pixels per side.
            metaRBmpGr = Graphics.FromImage(metaRBmp);

            //Default color palettes and their PPU values
            palettes = new Color[4][];
            // Each hex string is parsed to an integer and looked up in the color table; "16", for
            // example, becomes 22.
            paletteNums = new string[4][] { new string[4] { "0f", "12", "22", "20" }, new string[4] { "0f", "16", "26", "20" }, new string[4] { "0f", "19", "29", "20" }, new string[4] { "0f", "1c", "2c", "20" } };
            for (int i = 0; i < 4; i++)
            {
                palettes[i] = new Color[4];
                for (int j = 0; j < 4; j++)
                {
                    palettes[i][j] = pickColorFromByte(Int32.Parse(paletteNums[i][j], System.Globalization.NumberStyles.HexNumber));
                }
            }
            // Selecting palette 1 shows "Painting mode: Palette". The mode itself stays empty, so
            // the first CHR file that loads switches it to "tile".
            selectPalette(1);
            paintingMode = "";

            changingColor = -1;
        }

        //Initialize all arrays containing metatile and palette indices and re-populate them with the old data within the new sizes
        private void InitMapArrays() {

            // The old arrays are kept so that cells in the overlap between old and new sizes
            // survive the rebuild.
            Point[][] tempTileMap = mapTiles;
            int[][][] tempTilePals = mapPalettes;
            Point[][] tempMetaMap = mapMetatiles;
            Point[][][] tempMetatiles = metatiles;
            int[][] tempMetaPalettes = metaPalettes;
            int[][][] tempMetaMapPalettes = mapMetaPalettes;

            // Tile cells beyond the old size get the right-button tile; growing 32x30 to 40x30
            // keeps columns 0-31 and fills 32-39 with selectedTile2.
            mapTiles = new Point[mapHeight][];
            for (int i = 0; i < mapTiles.Length; i++)
            {
                mapTiles[i] = new Point[mapWidth];
                for (int j = 0; j < mapTiles[i].Length; j++)
                {
                    if (tempTileMap != null && tempTileMap.Length > i && tempTileMap[i].Length > j) {
                        mapTiles[i][j] = tempTileMap[i][j];
                    }
                    else
                    {
                        mapTiles[i][j] = new Point(selectedTile2.X, selectedTile2.Y);
                    }
                }
            }
            // One attribute cell per 4x4 tiles, rounded up: 30 rows give Math.Ceiling(7.5) = 8
            // cells.
            mapPalettes = new int[(int)Math.Ceiling(mapHeight / 4.0)][][];
            mapMetaPalettes = new int[(int)Math.Ceiling(mapHeight / 4.0)][][];
            for (int i = 0; i < mapPalettes.Length; i++)
            {
                mapPalettes[i] = new int[(int)Math.Ceiling(mapWidth / 4.0)][];
                mapMetaPalettes[i] = new int[(int)Math.Ceiling(mapWidth / 4.0)][];
                for (int j = 0; j < mapPalettes[i].Length; j++)
                {
                    bool metaSet = false;
                    if (tempTilePals != null && tempTilePals.Length > i && tempTilePals[i].Length > j)
                    {
                        mapPalettes[i][j] = tempTilePals[i][j];
                        metaSet = true;
                    }
                    if (!metaSet)
                    {
                        // New attribute cells start with palette 0 in all four quadrants.
                        mapPalettes[i][j] = new int[4];
                    }
                    if (tempMetaMapPalettes != null && tempMetaMapPalettes.Length > i && tempMetaMapPalettes[i].Length > j)
                    {
                        mapMetaPalettes[i][j] = tempMetaMapPalettes[i][j];
                    } else
                    {
                        mapMetaPalettes[i][j] = new int[4];
                    }
                }
            }

            // Each metatile map cell is 2 tiles wide and tall.
            float metatileSize = 2;

            // Picks outside a shrunk metatile grid move to its edge, and map cells whose metatile
            // is gone take the right-button metatile like new cells.
            selectedMetatile1 = new Point(Math.Min(selectedMetatile1.X, metaGridWidth - 1), Math.Min(selectedMetatile1.Y, metaGridHeight - 1));
            selectedMetatile2 = new Point(Math.Min(selectedMetatile2.X, metaGridWidth - 1), Math.Min(selectedMetatile2.Y, metaGridHeight - 1));
            // 30 tile rows give 15 metatile rows; an odd size rounds up, so 31 gives 16.
            mapMetatiles = new Point[(int)Math.Ceiling(mapHeight / metatileSize)][];
            for (int i = 0; i < mapMetatiles.Length; i++)
            {
                mapMetatiles[i] = new Point[(int)Math.Ceiling(mapWidth / metatileSize)];
                for (int j = 0; j < mapMetatiles[i].Length; j++)
                {
                    // An old cell is kept only if the metatile it names still exists in the
                    // current grid.
                    if (tempMetaMap != null && tempMetaMap.Length > i && tempMetaMap[i].Length > j
                        && tempMetaMap[i][j].X < metaGridWidth && tempMetaMap[i][j].Y < metaGridHeight)
                    {
                        mapMetatiles[i][j] = tempMetaMap[i][j];
                    }
                    else
                    {
                        mapMetatiles[i][j] = new Point(selectedMetatile2.X, selectedMetatile2.Y);
                    }
                }
            }

            metatiles = new Point[metaGridHeight][][];
            metaPalettes = new int[metaGridHeight][];
            for (int i = 0; i < metatiles.Length; i++)
            {
                metatiles[i] = new Point[metaGridWidth][];
                metaPalettes[i] = new int[metaGridWidth];
                for (int j = 0; j < metatiles[i].Length; j++)
                {
                    // Metatiles beyond the old grid default to palette 0 and to four copies of the
                    // right-button tile.
                    if (tempMetaPalettes != null && tempMetaPalettes.Length > i && tempMetaPalettes[0].Length > j)
                    {
                        metaPalettes[i][j] = tempMetaPalettes[i][j];
                    } else
                    {
                        metaPalettes[i][j] = 0;
                    }
                    if (tempMetatiles != null && tempMetatiles.Length > i && tempMetatiles[i].Length > j)
                    {
                        metatiles[i][j] = tempMetatiles[i][j];
                    } else
                    {
                        metatiles[i][j] = new Point[4];
                        for (int k = 0; k < 4; k++)
                        {
                            metatiles[i][j][k] = new Point(selectedTile2.X, selectedTile2.Y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Form-wide shortcuts, which fire even while a child control has focus because KeyPreview
        /// is set on the form. Number keys 1-4 pick a palette, Escape cancels color editing, and
        /// Ctrl combinations mirror the Editor menu, with both fills asking for confirmation.
        /// </summary>
        private void mainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape && changingColor != -1)
            {
                setChangeColor(new Point(0, 0), true);
            }
            if(e.KeyCode == Keys.D1)
            {
                selectPalette(1);
            }
            if (e.KeyCode == Keys.D2)
            {
                selectPalette(2);
            }
            if (e.KeyCode == Keys.D3)
            {
                selectPalette(3);
            }
            if (e.KeyCode == Keys.D4)
            {
                selectPalette(4);
            }
            // ModifierKeys reports the keyboard state at this moment, so Ctrl must still be held
            // when the letter key goes down.
            if(e.KeyCode == Keys.N && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                ShowSizeDialog("map");
            }
            if(e.KeyCode == Keys.M && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                ShowSizeDialog("metatile");
            }
            if(e.KeyCode == Keys.L && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                layoutToolStripMenuItem.ShowDropDown();
            }
            if(e.KeyCode == Keys.T && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (System.Windows.Forms.MessageBox.Show("Are you sure you want to fill the entire map with the tile selected for the left mouse button?", "Confirm",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    FillWithSelectedTile();
                }
            }
            if(e.KeyCode == Keys.P && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (System.Windows.Forms.MessageBox.Show("Are you sure you want to fill the entire map with the selected palette?", "Confirm",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    FillWithSelectedPalette();
                }
            }
            if(e.KeyCode == Keys.G && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                // Setting Checked directly does not raise the item's Click, so both metatile
                // panels are invalidated here.
                displayMetatilesGridToolStripMenuItem.Checked = !displayMetatilesGridToolStripMenuItem.Checked;
                metatileLPanel.Invalidate();
                metatileRPanel.Invalidate();
            }
        }

        //Move selected tile or metatile around with WASD
        private void mainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // tiles_GroupBox is hidden only in the metatiles/map layout, where WASD moves the
            // left-button metatile instead of the sheet tile.
            if (tiles_GroupBox.Visible)
            {
                // KeyChar is the typed character, so only lowercase a, d, w and s match.
                if (e.KeyChar == 'a')
                {
                    if (selectedTile1.X > 0)
                    {
                        selectedTile1.X--;
                        tilePanel.Invalidate();
                    }
                }
                if (e.KeyChar == 'd')
                {
                    // The sheet is always 16x16 tiles, so 15 is the last column and row.
                    if (selectedTile1.X < 15)
                    {
                        selectedTile1.X++;
                        tilePanel.Invalidate();
                    }
                }
                if (e.KeyChar == 'w')
                {
                    if (selectedTile1.Y > 0)
                    {
                        selectedTile1.Y--;
                        tilePanel.Invalidate();
                    }
                }
                if (e.KeyChar == 's')
                {
                    if (selectedTile1.Y < 15)
                    {
                        selectedTile1.Y++;
                        tilePanel.Invalidate();
                    }
                }
            }
            else
            {
                if (e.KeyChar == 'a')
                {
                    if (selectedMetatile1.X > 0)
                    {
                        selectedMetatile1.X--;
                        metatileLPanel.Invalidate();
                    }
                }
                if (e.KeyChar == 'd')
                {
                    // Metatile moves stay inside the current grid, 0-15 for the default 16-wide
                    // grid.
                    if (selectedMetatile1.X < metaGridWidth - 1)
                    {
                        selectedMetatile1.X++;
                        metatileLPanel.Invalidate();
                    }
                }
                if (e.KeyChar == 'w')
                {
                    if (selectedMetatile1.Y > 0)
                    {
                        selectedMetatile1.Y--;
                        metatileLPanel.Invalidate();
                    }
                }
                if (e.KeyChar == 's')
                {
                    if (selectedMetatile1.Y < metaGridHeight -1)
                    {
                        selectedMetatile1.Y++;
                        metatileLPanel.Invalidate();
                    }
                }
            }
            
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("© " + DateTime.Today.Year + " Sample Author (author@mail.example)\nNES Big Nametable Editor\nversion 1.1 (February 21, 2021)\nSee README for details", "About");
        }


        private void metatileGridSizeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowSizeDialog("metatile");
        }

        private void mapSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSizeDialog("map");
        }

        /// <summary>
        /// Runs after mapWidth or mapHeight change. The scroll area and both map bitmaps are
        /// resized first, 40x30 tiles giving 640x480 pixels; then InitMapArrays carries old cells
        /// over and Redraw fills the new bitmaps. Redraw before InitMapArrays would index arrays of
        /// the old size.
        /// </summary>
        private void ResizeMap()
        {
            mapPanel.AutoScrollMinSize = new Size(mapWidth * 8 * MAP_PANEL_SCALE, mapHeight * 8 * MAP_PANEL_SCALE);
            mapPanel8Bmp = new Bitmap(mapWidth * 8 * MAP_PANEL_SCALE, mapHeight * 8 * MAP_PANEL_SCALE);
            mapPanel8BmpGr = Graphics.FromImage(mapPanel8Bmp);
            mapPanelMetaBmp = new Bitmap(mapWidth * 8 * MAP_PANEL_SCALE, mapHeight * 8 * MAP_PANEL_SCALE);
            mapPanelMetaBmpGr = Graphics.FromImage(mapPanelMetaBmp);
            InitMapArrays();
            Redraw();
        }

        /// <summary>
        /// Same sequence for the metatile grid: metaRBmp becomes width*32 by height*32 pixels
        /// before InitMapArrays and Redraw repaint it.
        /// </summary>
        private void ResizeMetaGrid()
        {
            metatileRPanel.AutoScrollMinSize = new Size(metaGridWidth * 16 * METATILE_SCALE, metaGridHeight * 16 * METATILE_SCALE);
            metaRBmp = new Bitmap(metaGridWidth * METATILE_SIZE * METATILE_SCALE, metaGridHeight * METATILE_SIZE * METATILE_SCALE);
            metaRBmpGr = Graphics.FromImage(metaRBmp);
            InitMapArrays();
            Redraw();
        }

        //Show dialog to prompt for size of map nametable or metatile grid
        private void ShowSizeDialog(string type)
        {
            // Only OK with a different size resizes, so cancelling or confirming the same size
            // leaves every array and bitmap untouched.
            if(type == "map")
            {
                SizeForm sForm = new SizeForm(mapWidth, mapHeight, type);
                if (sForm.ShowDialog() == DialogResult.OK)
                {
                    if(sForm.width != mapWidth || sForm.height != mapHeight) {
                        mapWidth = sForm.width;
                        mapHeight = sForm.height;
                        ResizeMap();
                    }
                }
            }
            else if(type == "metatile")
            {
                SizeForm sForm = new SizeForm(metaGridWidth, metaGridHeight, type);
                if (sForm.ShowDialog() == DialogResult.OK)
                {
                    if (sForm.width != metaGridWidth || sForm.height != metaGridHeight)
                    {
                        metaGridWidth = sForm.width;
                        metaGridHeight = sForm.height;
                        ResizeMetaGrid();
                    }
                }
            }
        }

        /// <summary>
        /// Each layout shows one left group and one right group; the visibility combination set
        /// here is what drawTile, drawPalette and the fills test to know the mode.
        /// </summary>
        private void tilesMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            layout = EditorLayout.ChrMap;
            map_GroupBox.Visible = true;
            metatileRGroupBox.Visible = false;
            tiles_GroupBox.Visible = true;
            metatileLGroupBox.Visible = false;
            Redraw();
        }

        private void tilesMetatilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            layout = EditorLayout.ChrMeta;
            map_GroupBox.Visible = false;
            metatileRGroupBox.Visible = true;
            tiles_GroupBox.Visible = true;
            metatileLGroupBox.Visible = false;
            Redraw();
        }

        /// <summary>
        /// Palettes cannot be painted on the metatile map, since its palettes come from the
        /// metatiles, so tile painting is forced.
        /// </summary>
        private void metatilesMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            layout = EditorLayout.MetaMap;
            paintingMode = "tile";
            paintingMode_Label.Text = "Painting mode: Tile";
            map_GroupBox.Visible = true;
            metatileRGroupBox.Visible = false;
            tiles_GroupBox.Visible = false;
            metatileLGroupBox.Visible = true;
            Redraw();
        }

        //Open CHR file from disk
        private void openCHRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the path is stored; clearing chrLoaded and invalidating the tile panel makes
            // its Paint handler call readChr, which does the decoding.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "NES character files (*.chr) | *.chr";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                chrFileName = openFileDialog.FileName;
                chrLoaded = false;
                tilePanel.Invalidate();
            }

        }

        //Load tile or metatile map from assembly file
        private void importMapTileASMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Expects one ".db" line per map row, with each byte written as $ followed by two hex
            // digits.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "6502 Assembly (*.asm) | *.asm";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream fileStream = openFileDialog.OpenFile();
                StreamReader streamReader = new StreamReader(fileStream);
                string tilesStr = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                //Find vertical and horizontal sizes (in chunks)
                int vertSize = (tilesStr.Length - tilesStr.Replace(".db", "").Length) / 3;
                // Removing every ".db" shortens the text by three characters per marker, so
                // vertSize above is the row count, and zero means no marker was found.
                if (vertSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("ASM file must have \".db\" at beginning of each line!", "Error");
                    return;
                }

                // Bytes per row from the total count of "$": 30 rows of 32 bytes give 960 / 30 =
                // 32.
                int horzSize = (tilesStr.Length - tilesStr.Replace("$", "").Length) / vertSize;
                if (horzSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Each byte in ASM file must be preceded by a $!", "Error");
                    return;
                }

                // The dialog receives the parsed size and reports through smallMode whether the
                // data is a tile map or a metatile map.
                ImportTypeSelectForm selForm = new ImportTypeSelectForm(horzSize, vertSize);

                if (selForm.ShowDialog() == DialogResult.OK)
                {
                    // A tile map import needs at least one full 32x30-tile screen.
                    if(selForm.smallMode) {

                        if (horzSize < 32) {
                            System.Windows.Forms.MessageBox.Show("Nametable must be at least 32 tiles wide!", "Error");
                            return;
                        }

                        if (vertSize < 30)
                        {
                            System.Windows.Forms.MessageBox.Show("Nametable must be at least 30 tiles high!", "Error");
                            return;
                        }

                        //First make new data array and fill with imported byte data
                        mapTiles = new Point[vertSize][];
                        for (int i = 0; i < vertSize; i++)
                        {
                            mapTiles[i] = new Point[horzSize];
                        }

                        // Splitting on ".db" leaves any text before the first marker in rows[0],
                        // so rows[i] is map row i-1; splitting a row on '$' likewise leaves the
                        // rest of ".db" in chars[0].
                        string[] rows = tilesStr.Split(new string[] { ".db" }, StringSplitOptions.None);
                        for (int i = 1; i < rows.Length; i++)
                        { //start at 1 to avoid empty first string
                            string[] chars = rows[i].Split('$');
                            for (int j = 1; j < chars.Length; j++)
                            {
                                // The first hex digit is the sheet row and the second the column,
                                // so "$2f" becomes Point(X=15, Y=2), the inverse of the export
                                // format.
                                mapTiles[i - 1][j - 1] = new Point(Int32.Parse(chars[j][1].ToString(), System.Globalization.NumberStyles.HexNumber),
                                    Int32.Parse(chars[j][0].ToString(), System.Globalization.NumberStyles.HexNumber));
                            }
                        }

                        // The size is set after filling; ResizeMap below then rebuilds the
                        // attribute arrays and bitmaps, and InitMapArrays keeps the imported
                        // mapTiles since they already match it.
                        mapWidth = horzSize;
                        mapHeight = vertSize;
                    } else
                    {
                        // A metatile map import needs at least 16x15 metatiles, one 32x30-tile
                        // screen.
                        if (horzSize < 16)
                        {
                            System.Windows.Forms.MessageBox.Show("Metatile nametable must be at least 16 tiles wide!", "Error");
                            return;
                        }

                        if (vertSize < 15)
                        {
                            System.Windows.Forms.MessageBox.Show("Metatile nametable must be at least 15 tiles high!", "Error");
                            return;
                        }

                        // The map size is kept in tiles, two per metatile in each direction. The
                        // arrays are resized first, because the loop below writes palettes into
                        // attribute cells that a smaller map doesn't have.
                        mapWidth = horzSize * 2;
                        mapHeight = vertSize * 2;
                        InitMapArrays();

                        //First make new data array and fill with imported byte data
                        mapMetatiles = new Point[vertSize][];
                        for (int i = 0; i < vertSize; i++)
                        {
                            mapMetatiles[i] = new Point[horzSize];
                        }

                        string[] rows = tilesStr.Split(new string[] { ".db" }, StringSplitOptions.None);
                        for (int i = 1; i < rows.Length; i++)
                        { //start at 1 to avoid empty first string
                            string[] chars = rows[i].Split('$');
                            for (int j = 1; j < chars.Length; j++)
                            {
                                // Metatile numbers use the same two-digit split: the high digit
                                // becomes the grid row and the low digit the column.
                                mapMetatiles[i - 1][j - 1] = new Point(Int32.Parse(chars[j][1].ToString(), System.Globalization.NumberStyles.HexNumber),
                                    Int32.Parse(chars[j][0].ToString(), System.Globalization.NumberStyles.HexNumber));

                                //Also set palettes based on this metatile
                                int muliLeft = (j - 1) % 2;
                                int muliTop = ((i - 1) % 2) * 2;
                                Point meta = mapMetatiles[i - 1][j - 1];
                                int thisPal = metaPalettes[meta.Y][meta.X];
                                mapMetaPalettes[(i - 1) / 2][(j - 1) / 2][muliTop + muliLeft] = thisPal;
                            }
                        }
                    }

                    // Resizes bitmaps and arrays for the imported size and redraws everything.
                    ResizeMap();
                }
            }
        }

        //Save tile or metatile layout of map to assembly file
        private void exportMapTileASMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //(Re)draw the map first so needed tiles and metatiles are calculated
            Redraw();

            // The dialog is told whether the tile layout is active and gets both map bitmaps; its
            // smallMode picks which map is written.
            MapSelectExportForm mapSelForm = new MapSelectExportForm(layout == EditorLayout.ChrMap, mapPanel8Bmp, mapPanelMetaBmp);
            if (mapSelForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string output = "";

            //Iterate through nametable
            if(mapSelForm.smallMode) { //export the entire tile nametable
                for (int i = 0; i < mapTiles.Length; ++i)
                {
                    output += '\t' + ".db ";
                    for (int j = 0; j < mapTiles[i].Length; ++j)
                    {
                        // Coordinates run 0-15, so each is one hex digit and every byte is two;
                        // Point(X=15, Y=2) writes "$2f".
                        output += "$" + Convert.ToString(mapTiles[i][j].Y, 16) + Convert.ToString(mapTiles[i][j].X, 16) + ",";
                    }
                    output = output.Substring(0, output.Length - 1); //remove trailing comma
                    output += '\n'; //add newline to end of each line
                }
            } else { //export only the metatile nametable
                for (int i = 0; i < mapMetatiles.Length; ++i)
                {
                    output += '\t' + ".db ";
                    for (int j = 0; j < mapMetatiles[i].Length; ++j)
                    {
                        // Metatiles are numbered row by row across the grid; in a 16-wide grid
                        // Point(X=3, Y=1) is 1*16+3 = 19, written "$13" after padding to two
                        // digits.
                        int num = mapMetatiles[i][j].Y * metatiles[0].Length + mapMetatiles[i][j].X;
                        string str = Convert.ToString(num, 16);
                        if (str.Length == 1)
                        {
                            str = str.Insert(0, "0");
                        }
                        output += "$" + str + ",";
                    }
                    output = output.Substring(0, output.Length - 1); //remove trailing comma
                    output += '\n'; //add newline to end of each line
                }
            }
            
            WriteASMToFile(output);
            
        }

        //Read palette map from assembly file
        private void importPaletteTilesASMToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Expects one ".db" line per attribute row, with each byte written as % followed by
            // eight binary digits.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "6502 Assembly (*.asm) | *.asm";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream fileStream = openFileDialog.OpenFile();
                StreamReader streamReader = new StreamReader(fileStream);
                string tilesStr = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                //Find vertical and horizontal sizes (in chunks)
                int vertSize = (tilesStr.Length - tilesStr.Replace(".db", "").Length) / 3;
                if (vertSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("ASM file must have \".db\" at beginning of each line!", "Error");
                    return;
                }

                // Attribute bytes per row, counted by their % prefixes.
                int horzSize = (tilesStr.Length - tilesStr.Replace("%", "").Length) / vertSize;
                if (horzSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Each byte in ASM file must be preceded by a %!", "Error");
                    return;
                }

                //Check if nametable is too small
                if(horzSize < 8)
                {
                    System.Windows.Forms.MessageBox.Show("Palette grid must be at least 8 tiles wide!", "Error");
                    return;
                }
                // Apart from the eight-cell minimums, the grid must match the map exactly,
                // Math.Ceiling(mapWidth / 4.0) by Math.Ceiling(mapHeight / 4.0), which is 8x8 for
                // 32x30 tiles.
                if(vertSize < 8)
                {
                    System.Windows.Forms.MessageBox.Show("Palette grid must be at least 8 tiles high!", "Error");
                    return;
                }

                //Check if nametable provided is too large
                if(horzSize > Math.Ceiling(mapWidth / 4.0))
                {
                    System.Windows.Forms.MessageBox.Show("Palette grid provided is too wide!\nSize provided: " + horzSize +
                        "\nExpected size: " + Math.Ceiling(mapWidth / 4.0), "Error");
                    return;
                }
                if(vertSize > Math.Ceiling(mapHeight / 4.0))
                {
                    System.Windows.Forms.MessageBox.Show("Palette grid provided is too tall!\nSize provided: " + vertSize
                        + "\nExpected size: " + Math.Ceiling(mapHeight / 4.0), "Error");
                    return;
                }
                //Check if nametable provided is too small
                if (horzSize < Math.Ceiling(mapWidth / 4.0))
                {
                    System.Windows.Forms.MessageBox.Show("Palette grid provided isn't wide enough!\nSize provided: " + horzSize +
                        "\nExpected size: " + Math.Ceiling(mapWidth / 4.0), "Error");
                    return;
                }
                if (vertSize < Math.Ceiling(mapHeight / 4.0))
                {
                    System.Windows.Forms.MessageBox.Show("Palette grid provided is too short!\nSize provided: " + vertSize
                        + "\nExpected size: " + Math.Ceiling(mapHeight / 4.0), "Error");
                    return;
                }

                //First make new data array and fill with imported byte data
                mapPalettes = new int[vertSize][][];
                // Only the tile map's attributes are replaced; mapMetaPalettes keeps coming from
                // metaPalettes.
                for (int i = 0; i < vertSize; i++)
                {
                    mapPalettes[i] = new int[horzSize][];
                }

                string[] rows = tilesStr.Split(new string[] { ".db" }, StringSplitOptions.None);
                for (int i = 1; i < rows.Length; i++)
                { //start at 1 to avoid empty first string
                    string[] chars = rows[i].Split('%');
                    for (int j = 1; j < chars.Length; j++)
                    {
                        // Bit pairs are read from the low end: the last two binary digits are
                        // quadrant 0 (top-left) and the first two quadrant 3 (bottom-right), so
                        // "%11100100" gives {0, 1, 2, 3}.
                        mapPalettes[i - 1][j - 1] = new int[4] { Convert.ToInt32(chars[j].Substring(6, 2), 2), Convert.ToInt32(chars[j].Substring(4, 2), 2),
                            Convert.ToInt32(chars[j].Substring(2, 2), 2), Convert.ToInt32(chars[j].Substring(0, 2), 2) };
                    }
                }

                // Redraw repaints the map bitmaps with the new palettes.
                Redraw();
            }
        }

        //Save palette map to assembly file
        private void exportPaletteTilesASMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //(Re)draw map first so all needed palettes are calculated
            Redraw();

            MapSelectExportForm mapSelForm = new MapSelectExportForm(layout == EditorLayout.ChrMap, mapPanel8Bmp, mapPanelMetaBmp);
            if (mapSelForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string output = "";

            //Iterate through palettes array
            if (mapSelForm.smallMode)
            { //export tile nametable
                for (int i = 0; i < mapPalettes.Length; i++)
                {
                    output += '\t' + ".db ";
                    for (int j = 0; j < mapPalettes[0].Length; j++)
                    {
                        output += "%";
                        // Quadrants are written from 3 down to 0, two binary digits each, so {0,
                        // 1, 2, 3} becomes "%11100100", the layout the import reads back.
                        for (int k = 3; k >= 0; k--)
                        {
                            string attr = Convert.ToString(mapPalettes[i][j][k], 2);
                            // Convert gives "0" to "11", so a single digit gets a leading zero.
                            if (attr.Length == 1)
                            {
                                output += "0";
                            }
                            output += attr;
                        }
                        output += ", ";
                    }
                    output = output.Substring(0, output.Length - 2); //remove trailing comma and space
                    output += '\n'; //add newline to end of each line
                }
            } else { //export metatile nametable
                // These values were just refreshed from metaPalettes of the placed metatiles by
                // the Redraw at the top.
                for (int i = 0; i < mapMetaPalettes.Length; i++)
                {
                    output += '\t' + ".db ";
                    for (int j = 0; j < mapMetaPalettes[0].Length; j++)
                    {
                        output += "%";
                        for (int k = 3; k >= 0; k--)
                        {
                            string attr = Convert.ToString(mapMetaPalettes[i][j][k], 2);
                            if (attr.Length == 1)
                            {
                                output += "0";
                            }
                            output += attr;
                        }
                        output += ", ";
                    }
                    output = output.Substring(0, output.Length - 2); //remove trailing comma and space
                    output += '\n'; //add newline to end of each line
                }
            }

            WriteASMToFile(output);
        }

        //Read metatiles grid from assembly file
        private void importMetatilesASMToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Expects one ".db" line per metatile row with four $-prefixed tiles per metatile, in
            // corner order top-left, top-right, bottom-left, bottom-right.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "6502 Assembly (*.asm) | *.asm";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream fileStream = openFileDialog.OpenFile();
                StreamReader streamReader = new StreamReader(fileStream);
                string tilesStr = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                //Find vertical and horizontal sizes (in chunks)
                int vertSize = (tilesStr.Length - tilesStr.Replace(".db", "").Length) / 3;
                if (vertSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("ASM file must have \".db\" at beginning of each line!", "Error");
                    return;
                }

                // Four bytes per metatile, so 64 "$" per row gives 16 metatiles.
                int horzSize = (tilesStr.Length - tilesStr.Replace("$", "").Length) / vertSize / 4;
                if (horzSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Each byte in ASM file must be preceded by a $!", "Error");
                    return;
                }
                

                //First make new data array and fill with imported byte data
                metaGridWidth = horzSize;
                // The grid size is set before ResizeMetaGrid below, so it rebuilds metaPalettes,
                // mapMetatiles and metaRBmp for the new grid.
                metaGridHeight = vertSize;
                metatiles = new Point[vertSize][][];
                for (int i = 0; i < vertSize; i++)
                {
                    metatiles[i] = new Point[horzSize][];
                    for(int j = 0; j < horzSize; j++)
                    {
                        metatiles[i][j] = new Point[4];
                    }
                }

                string[] rows = tilesStr.Split(new string[] { ".db" }, StringSplitOptions.None);
                for (int i = 1; i < rows.Length; i++)
                { //start at 1 to avoid empty first string
                    string[] chars = rows[i].Split('$');
                    for (int j = 1; j < chars.Length; j++)
                    {
                        // Token j-1 belongs to metatile (j-1)/4, corner (j-1)%4, so the sixth
                        // token is metatile 1, corner 1 (top-right); each token splits into sheet
                        // row and column as in the map import.
                        metatiles[i - 1][(j - 1) / 4][(j - 1) % 4] = new Point(Int32.Parse(chars[j][1].ToString(), System.Globalization.NumberStyles.HexNumber),
                            Int32.Parse(chars[j][0].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }

                // Rebuilds the arrays that depend on grid size, keeping the metatiles just filled,
                // and redraws.
                ResizeMetaGrid();
                metatileRPanel.Invalidate();
                metatileLPanel.Invalidate();
            }
        }

        //Save metatiles grid to assembly file
        private void exportMetatilesASMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string output = "";

            //Iterate through metatiles array
            for (int i = 0; i < metatiles.Length; ++i)
            {
                // Each metatile writes its four corners as $YX with a comma, then a space before
                // the next metatile.
                output += "\t.db ";
                for (int j = 0; j < metatiles[i].Length; ++j)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        output += "$" + Convert.ToString(metatiles[i][j][k].Y, 16) + Convert.ToString(metatiles[i][j][k].X, 16) + ",";
                    }
                    output += ' ';
                }
                output = output.Substring(0, output.Length - 2); //remove trailing space and comma
                output += '\n'; //add newline to end of each line
            }

            WriteASMToFile(output);
        }

        //Read metatiles palettes grid from CSV
        private void importMetatileGridPalettesCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Expects one line per metatile row, numbers separated by commas, every line including
            // the last ending in a newline.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "CSV (comma delimited) (*.csv) | *.csv";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream fileStream = openFileDialog.OpenFile();
                StreamReader streamReader = new StreamReader(fileStream);
                string tilesStr = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                //Find vertical and horizontal sizes
                int vertSize = tilesStr.Length - tilesStr.Replace("\n", "").Length;
                // vertSize above is the newline count, so a final line without a newline is not
                // counted.
                if (vertSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please make sure rows are indicated with a newline character at the end of each row, including the last one.", "Error");
                    return;
                }

                // Numbers per row are the commas per row plus one: 16 rows of "0,1,...,15" hold
                // 240 commas, and 240 / 16 + 1 = 16.
                int horzSize = (tilesStr.Length - tilesStr.Replace(",", "").Length) / vertSize + 1;
                if (horzSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No commas found in CSV!  Each number in a row should be followed by a comma, except for the last one.  (e.g. \"0,0,0,0,0\")", "Error");
                    return;
                }

                //Check if too small
                if(horzSize < metaGridWidth)
                {
                    System.Windows.Forms.MessageBox.Show("Metatile palette grid provided isn't wide enough!\nWidth of grid provided: " + horzSize +
                        "\nCurrent width of metatile grid: " + metaGridWidth, "Error");
                    return;
                }
                // An import does not resize the grid, so the file must match metaGridWidth by
                // metaGridHeight exactly.
                if (vertSize < metaGridHeight)
                {
                    System.Windows.Forms.MessageBox.Show("Metatile palette grid provided isn't tall enough!\nHeight of grid provided: " + vertSize +
                        "\nCurrent height of metatile grid: " + metaGridHeight, "Error");
                    return;
                }
                //Check if too large
                if (horzSize > metaGridWidth)
                {
                    System.Windows.Forms.MessageBox.Show("Metatile palette grid provided is too wide!\nSize provided: " + horzSize +
                        "\nCurrent width of metatile grid: " + metaGridWidth, "Error");
                    return;
                }
                if (vertSize > metaGridHeight)
                {
                    System.Windows.Forms.MessageBox.Show("Metatile palette grid provided is too tall!\nSize provided: " + vertSize +
                        "\nCurrent height of metatile grid: " + metaGridHeight, "Error");
                    return;
                }

                //First make new data array and fill with imported byte data
                metaPalettes = new int[vertSize][];
                for (int i = 0; i < vertSize; i++)
                {
                    metaPalettes[i] = new int[horzSize];
                }

                string[] rows = tilesStr.Split(new string[] { "\n" }, StringSplitOptions.None);
                // Splitting on "\n" leaves an empty string after the final newline, which the loop
                // bound skips; Int32.Parse accepts trailing white space, so a carriage return from
                // CRLF line endings still parses.
                for (int i = 0; i < rows.Length - 1; i++)
                { //don't ignore first item
                    Console.WriteLine("   Row: " + i);
                    string[] chars = rows[i].Split(',');
                    for (int j = 0; j < chars.Length; j++)
                    {
                        Console.WriteLine(" Col: " + j);
                        Console.WriteLine(chars[j]);
                        metaPalettes[i][j] = Int32.Parse(chars[j]);
                    }
                }

                // Redraw recolors each metatile and copies the new palettes into mapMetaPalettes.
                Redraw();
            }
        }

        //save metatiles grid palettes to CSV
        private void exportMetatileGridPalettesCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string output = "";

            // Writes one line per metatile row, each ending in a newline, the form the CSV import
            // requires.
            for(int i = 0; i < metaPalettes.Length; i++)
            {
                for (int j = 0; j < metaPalettes[i].Length; j++)
                {
                    output += metaPalettes[i][j].ToString() + ",";
                }
                output = output.Substring(0, output.Length - 1); //remove trailing comma
                output += '\n'; //add newline to end of each line
            }

            WriteCSVToFile(output);
        }

        //Import palettes ASM
        private void importPalettesASMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reads the palettes from the first ".db" line only: sixteen $-prefixed hex values,
            // four per palette.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "6502 Assembly (*.asm) | *.asm";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream fileStream = openFileDialog.OpenFile();
                StreamReader streamReader = new StreamReader(fileStream);
                string filesStr = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                //Find vertical and horizontal sizes (in chunks)
                int vertSize = (filesStr.Length - filesStr.Replace(".db", "").Length) / 3;
                if (vertSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("ASM file must have \".db\" at beginning of each line!", "Error");
                    return;
                }

                // This count only serves as a presence check; the values themselves come from the
                // first line below.
                int horzSize = (filesStr.Length - filesStr.Replace("$", "").Length) / vertSize / 4;
                if (horzSize == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Each byte in ASM file must be preceded by a $!", "Error");
                    return;
                }

                string[] rows = filesStr.Split(new string[] { ".db" }, StringSplitOptions.None);
                // rows[1] is the first ".db" line.
                for (int i = 1; i < 2; i++)
                { //start at 1 to avoid empty first string
                    string[] chars = rows[i].Split('$');
                    for (int j = 1; j < chars.Length; j++)
                    {
                        Console.WriteLine(chars[j]);
                        // Only the two characters after each $ are used, so commas and spaces that
                        // follow are ignored; token j-1 goes to palette (j-1)/4, color (j-1)%4, so
                        // the fifth value is color 0 of palette 1.
                        int paletteInd = int.Parse(chars[j].Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                        paletteNums[(j - 1) / 4][(j - 1) % 4] = chars[j].Substring(0,2);
                        palettes[(j - 1) / 4][(j - 1) % 4] = pickColorFromByte(paletteInd);
                        
                    }
                }

                // Tile bitmaps hold palette colors, so they are rebuilt here directly: while the
                // tile sheet is hidden its Paint handler never runs.
                chrLoaded = false;
                readChr();
                tilePanel.Invalidate();
                palette1_Panel.Invalidate();
                palette2_Panel.Invalidate();
                palette3_Panel.Invalidate();
                palette4_Panel.Invalidate();
            }
        }

        //Export palettes as ASM
        private void exportPalettesASMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Writes one line of sixteen $xx values in four comma-separated groups, which the
            // palette import reads back.
            string output = "\t.db ";
            
            //Iterate through palettes
            for (int i = 0; i < 4; ++i)
            {
                for(int j = 0; j < 4; j++)
                {
                    output += "$" + paletteNums[i][j] + ",";
                }
                output += ' ';
            }
            output = output.Substring(0, output.Length - 2); //remove trailing space and comma
            output += '\n'; //add newline

            WriteASMToFile(output);
        }

        //General write output function
        private void WriteASMToFile(string output)
        {
            //Opens file dialog
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "6502 Assembly (*.asm) | *.asm";
            // Cancelling the dialog drops the output without writing anything.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream fileStream = saveFileDialog.OpenFile();
                StreamWriter streamWriter = new StreamWriter(fileStream);
                streamWriter.Write(output);
                streamWriter.Close();
                fileStream.Close();
            }
        }
        //Write palettes CSV
        private void WriteCSVToFile(string output)
        {
            //Opens file dialog
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "CSV (comma delimited) (*.csv) | *.csv";
            // As with the ASM writer, cancelling discards the output.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream fileStream = saveFileDialog.OpenFile();
                StreamWriter streamWriter = new StreamWriter(fileStream);
                streamWriter.Write(output);
                streamWriter.Close();
                fileStream.Close();
            }
        }

        //Draw on map panel using mouse click/hover
        private void drawPalette(int x, int y, bool fill = false)
        {
            // x and y are map or grid pixel coordinates with scrolling already removed; cells are
            // 16 pixels per tile, 32 per 2x2 block and 64 per 4x4 attribute cell.
            int tileSize = 8 * MAP_PANEL_SCALE;
            int metaTileSize = 16 * MAP_PANEL_SCALE;
            int metaTileSizeSmall = 16 * MAP_PANEL_SCALE;
            int metaTileSizeBig = 32 * MAP_PANEL_SCALE;
            

            // Negative coordinates are rejected before any division, since integer division would
            // round them toward zero onto cell 0.
            if (x < 0 || y < 0)
            {
                return; //outside map view
            }

            // Quadrant within the attribute cell from the 32-pixel block hit: x = 100, y = 40
            // gives left 1 and top 2, quadrant 3, in attribute cell (40/64, 100/64) = (0, 1).
            int muliLeft = (x / metaTileSizeSmall) % 2;
            int muliTop = ((y / metaTileSizeSmall) % 2) * 2;

            //Update palette map first
            if(map_GroupBox.Visible) //edit tiles/map map
            {
                int yInd = y / metaTileSize;
                int xInd = x / metaTileSize;
                // The four tiles of the 2x2 block are redrawn below, so the whole block must lie
                // on the map. Its attribute cell then does too.
                if (mapTiles.Length <= yInd * 2 + 1) { //check if out-of-bounds first
                    return;
                }
                if (mapTiles[0].Length <= xInd * 2 + 1) {
                    return;
                }
                // Painting sets a whole quadrant, and its four tiles are redrawn in the new
                // palette on the panel and in mapPanel8Bmp.
                mapPalettes[y / metaTileSizeBig][x / metaTileSizeBig][muliTop + muliLeft] = selectedPalette - 1;
                // A fill skips the panel and draws only into the bitmap, which the caller blits
                // once at the end.
                if(!fill)
                {
                    mapGr.DrawImage(tiles[mapTiles[yInd * 2][xInd * 2].Y][mapTiles[yInd * 2][xInd * 2].X][selectedPalette - 1], new Point(xInd * metaTileSize, yInd * metaTileSize));
                    mapGr.DrawImage(tiles[mapTiles[yInd * 2 + 1][xInd * 2].Y][mapTiles[yInd * 2 + 1][xInd * 2].X][selectedPalette - 1], new Point(xInd * metaTileSize, yInd * metaTileSize + tileSize));
                    mapGr.DrawImage(tiles[mapTiles[yInd * 2][xInd * 2 + 1].Y][mapTiles[yInd * 2][xInd * 2 + 1].X][selectedPalette - 1], new Point(xInd * metaTileSize + tileSize, yInd * metaTileSize));
                    mapGr.DrawImage(tiles[mapTiles[yInd * 2 + 1][xInd * 2 + 1].Y][mapTiles[yInd * 2 + 1][xInd * 2 + 1].X][selectedPalette - 1], new Point(xInd * metaTileSize + tileSize, yInd * metaTileSize + tileSize));
                }

                mapPanel8BmpGr.DrawImage(tiles[mapTiles[yInd * 2][xInd * 2].Y][mapTiles[yInd * 2][xInd * 2].X][selectedPalette - 1], new Point(xInd * metaTileSize, yInd * metaTileSize));
                mapPanel8BmpGr.DrawImage(tiles[mapTiles[yInd * 2 + 1][xInd * 2].Y][mapTiles[yInd * 2 + 1][xInd * 2].X][selectedPalette - 1], new Point(xInd * metaTileSize, yInd * metaTileSize + tileSize));
                mapPanel8BmpGr.DrawImage(tiles[mapTiles[yInd * 2][xInd * 2 + 1].Y][mapTiles[yInd * 2][xInd * 2 + 1].X][selectedPalette - 1], new Point(xInd * metaTileSize + tileSize, yInd * metaTileSize));
                mapPanel8BmpGr.DrawImage(tiles[mapTiles[yInd * 2 + 1][xInd * 2 + 1].Y][mapTiles[yInd * 2 + 1][xInd * 2 + 1].X][selectedPalette - 1], new Point(xInd * metaTileSize + tileSize, yInd * metaTileSize + tileSize));
            } else //edit tiles/metatiles metatile grid
            {
                // In the metatile grid a palette belongs to one 32-pixel metatile, so the cell
                // size drops from 64 to 32.
                metaTileSizeBig = 16 * METATILE_SCALE;
                if(metaPalettes.Length <= y / metaTileSizeBig) { //out-of-bounds check
                    return;
                }
                if(metaPalettes[0].Length <= x / metaTileSizeBig) {
                    return;
                }
                metaPalettes[y / metaTileSizeBig][x / metaTileSizeBig] = selectedPalette - 1;

                //update metatile panel graphics too
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        // Corner (i, j) starts at the metatile's top-left plus j*16 across and
                        // i*16 down; corner 3 of the metatile at column 2, row 1 starts at (80,
                        // 48).
                        Point startPoint = new Point(((x / metaTileSizeBig) * 16 * METATILE_SCALE) + j * 8 * METATILE_SCALE, (y / metaTileSizeBig) * 16 * METATILE_SCALE + i * 8 * METATILE_SCALE);
                        Point metatilePoint = metatiles[y / metaTileSizeBig][x / metaTileSizeBig][i * 2 + j];
                        if(!fill)
                        {
                            metaRGr.DrawImage(tiles[metatilePoint.Y][metatilePoint.X][selectedPalette - 1], startPoint);
                        }
                        metaRBmpGr.DrawImage(tiles[metatilePoint.Y][metatilePoint.X][selectedPalette - 1], startPoint);
                    }
                }
                // Redrawing the tiles covered the grid lines along this metatile's edges, so they
                // are restored.
                redrawTileGrid(x, y);
            }
        }

        //Draw on map panel using mouse click/hover
        private void drawTile(int whichSelect, int x, int y, bool fill = false)
        {
            // whichSelect 1 places the left-button selection and any other value the right-button
            // one.
            if (tiles == null)
            {
                return; //don't try to draw on the map if the CHR file hasn't loaded yet, or wasn't found
            }

            // Cell size per layout: 16 pixels per tile on the tile map, 32 per metatile on the
            // metatile map, 16 per tile in the metatile grid; adjLoc snaps to the cell corner, so
            // x = 50, y = 70 on the tile map gives (48, 64).
            int tileSize = (map_GroupBox.Visible ? (tiles_GroupBox.Visible ? 8 * MAP_PANEL_SCALE : 16 * MAP_PANEL_SCALE) : 8 * METATILE_SCALE);
            Point adjLoc = new Point((x / tileSize) * tileSize, (y / tileSize) * tileSize);

            int metaTileSizeSmall = 8 * METATILE_SCALE;
            int metaTileSizeBig = 16 * METATILE_SCALE;

            if (x < 0 || y < 0)
            {
                return; //outside map view
            }

            // Corner of the metatile-grid cell under the cursor: x = 50, y = 20 is metatile (1,
            // 0), corner 1 + 2 = 3, bottom-right.
            int muliLeft = (x / metaTileSizeSmall) % 2;
            int muliTop = ((y / metaTileSizeSmall) % 2) * 2;

            //First update data array of tiles
            if (whichSelect == 1) //left mouse button
            {
                if(map_GroupBox.Visible) //if tiles/map or metatiles/map
                {
                    if (tiles_GroupBox.Visible) //tiles/map
                    {
                        if (mapTiles.Length <= y / tileSize) { // out-of-bounds checks
                            return;
                        }
                        if (mapTiles[y / tileSize].Length <= x / tileSize) {
                            return;
                        }
                        mapTiles[y / tileSize][x / tileSize] = selectedTile1;
                    } else //metatiles/map
                    {
                        if (mapMetatiles.Length <= y / tileSize) { // out-of-bounds checks
                            return;
                        }
                        if (mapMetatiles[0].Length <= x / tileSize) {
                            return;
                        }

                        mapMetatiles[y / tileSize][x / tileSize] = selectedMetatile1;

                        // The placed metatile's palette is written into its quadrant of
                        // mapMetaPalettes: 32-pixel cells select the quadrant and 64-pixel cells
                        // the attribute entry.
                        int mLeft = (x / 32) % 2;
                        int mTop = ((y / 32) % 2) * 2;
                        int newPal = metaPalettes[selectedMetatile1.Y][selectedMetatile1.X];
                        mapMetaPalettes[y / 64][x / 64][mTop + mLeft] = newPal;
                    }
                } else //tiles/metatiles
                {
                    if (metatiles.Length <= y / metaTileSizeBig) { //out of bounds checks
                        return;
                    }
                    if(metatiles[y / metaTileSizeBig].Length <= x / metaTileSizeBig) { //out of bounds checks
                        return;
                    }
                    // In the metatile grid only one corner tile of the metatile changes.
                    metatiles[y / metaTileSizeBig][x / metaTileSizeBig][muliTop + muliLeft] = selectedTile1;
                }
            } else
            {
                if (map_GroupBox.Visible) //if tiles/map or metatiles/map
                {
                    if (tiles_GroupBox.Visible) //tiles/map
                    {
                        if(mapTiles.Length <= y / tileSize) { // out-of-bounds checks
                            return;
                        }
                        if(mapTiles[y / tileSize].Length <= x / tileSize) {
                            return;
                        }
                        mapTiles[y / tileSize][x / tileSize] = selectedTile2;
                    } else //metatiles/map
                    {
                        if(mapMetatiles.Length <= y / tileSize) { // out-of-bounds checks
                            return;
                        }
                        if(mapMetatiles[0].Length <= x / tileSize) {
                            return;
                        }

                        mapMetatiles[y / tileSize][x / tileSize] = selectedMetatile2;

                        int mLeft = (x / 32) % 2;
                        int mTop = ((y / 32) % 2) * 2;
                        int newPal = metaPalettes[selectedMetatile2.Y][selectedMetatile2.X];
                        mapMetaPalettes[y / 64][x / 64][mTop + mLeft] = newPal;
                    }
                }
                else
                { //tiles/metatiles
                    if (metatiles.Length <= y / metaTileSizeBig) { // out-of-bounds checks
                        return;
                    }
                    if(metatiles[y / metaTileSizeBig].Length <= x / metaTileSizeBig) {
                        return;
                    }
                    metatiles[y / metaTileSizeBig][x / metaTileSizeBig][muliTop + muliLeft] = selectedTile2;
                }
            }
            int mulLeft = (x / 32) % 2;
            int mulTop = ((y / 32) % 2) * 2;
            // Palette for the tile: the quadrant of mapPalettes on the map panel, otherwise the
            // metatile's own palette.
            int pal = (map_GroupBox.Visible ? mapPalettes[y / 64][x / 64][mulTop + mulLeft] : metaPalettes[y / metaTileSizeBig][x / metaTileSizeBig]);

            Bitmap drawTile;
            // The sheet layouts draw a single tile bitmap; on the metatile map the whole 32x32
            // metatile is copied out of metaRBmp, which already shows it in its palette.
            if (!metatileLGroupBox.Visible)
            {
                drawTile = (whichSelect == 1 ? tiles[selectedTile1.Y][selectedTile1.X][pal] : tiles[selectedTile2.Y][selectedTile2.X][pal]);
            }
            else
            {
                //Selecting a tile on the metatile panel
                if(whichSelect == 1)
                {
                    drawTile = metaRBmp.Clone(new Rectangle(selectedMetatile1.X * 16 * METATILE_SCALE, selectedMetatile1.Y * 16 * METATILE_SCALE, 32, 32), System.Drawing.Imaging.PixelFormat.Undefined);
                } else
                {
                    drawTile = metaRBmp.Clone(new Rectangle(selectedMetatile2.X * 16 * METATILE_SCALE, selectedMetatile2.Y * 16 * METATILE_SCALE, 32, 32), System.Drawing.Imaging.PixelFormat.Undefined);
                }
            }

            // The cell goes to the panel at once for immediate feedback and to the layout's
            // offscreen bitmap so later Paint calls keep it; fills skip the panel.
            if (map_GroupBox.Visible) //tiles/map or metatiles/map
            {
                if (!fill)
                {
                    mapGr.DrawImage(drawTile, adjLoc);
                }
                if (tiles_GroupBox.Visible)
                { //tiles/map
                    mapPanel8BmpGr.DrawImage(drawTile, adjLoc);
                }
                else
                { //metatiles/map
                    mapPanelMetaBmpGr.DrawImage(drawTile, adjLoc);
                }
            }
            else
            {
                if (!fill)
                {
                    // Drawing the tile erased part of the grid lines, so they are redrawn for this
                    // metatile.
                    metaRGr.DrawImage(drawTile, adjLoc);
                    redrawTileGrid(x, y);
                }
                metaRBmpGr.DrawImage(drawTile, adjLoc);
            }
            if (metatileLGroupBox.Visible)
            {
                // Only the metatile copy is released; sheet tiles stay in use.
                drawTile.Dispose();
            }
        }

        //Draw a single tile or metatile onto one of the offscreen bitmaps
        private void drawTile(int tileX, int tileY, int x, int y, string bmp)
        {
            // Used by Redraw: draws sheet tile (tileX, tileY), or for "mapMeta" metatile (tileX,
            // tileY), at pixel x, y of the bitmap that bmp names, "map8", "mapMeta" or "meta".
            if (tiles == null)
            {
                return; //don't try to draw on the map if the CHR file hasn't loaded yet, or wasn't found
            }

            int tileSize;
            if(bmp == "map8")
            {
                tileSize = 8 * MAP_PANEL_SCALE;
            } else if(bmp == "mapMeta")
            {
                tileSize = 16 * MAP_PANEL_SCALE;
            } else
            {
                tileSize = 8 * METATILE_SCALE;
            }

            // Snaps x, y to the cell corner for the chosen bitmap.
            Point adjLoc = new Point((x / tileSize) * tileSize, (y / tileSize) * tileSize);

            // Quadrant in a map attribute cell from 32-pixel blocks: x = 48, y = 80 gives quadrant
            // 0*2 + 1 = 1 in cell (80/64, 48/64) = (1, 0).
            int muliLeft = (x / 32) % 2;
            int muliTop = ((y / 32) % 2) * 2;

            if(bmp == "meta")
            {
                // Tiles in the metatile grid take the palette of the 32-pixel metatile containing
                // them.
                metaRBmpGr.DrawImage(tiles[tileY][tileX][metaPalettes[y / 32][x / 32]], adjLoc);
                return;
            }

            int pal = mapPalettes[y / 64][x / 64][muliTop + muliLeft];
            if (bmp == "map8")
            {
                mapPanel8BmpGr.DrawImage(tiles[tileY][tileX][pal], adjLoc);
            }
            else if(bmp == "mapMeta")
            {
                // The metatile is cut from metaRBmp, which must therefore already be up to date;
                // the copy is disposed after drawing.
                using (Bitmap metatile = metaRBmp.Clone(new Rectangle(tileX * 16 * METATILE_SCALE, tileY * 16 * METATILE_SCALE, 32, 32), System.Drawing.Imaging.PixelFormat.Undefined))
                {
                    mapPanelMetaBmpGr.DrawImage(metatile, adjLoc);
                }
            }
        }

        private void fillWithTileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to fill the entire map with the tile selected for the left mouse button?", "Confirm",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                FillWithSelectedTile();
            }
        }

        private void fillWithPaletteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to fill the entire map with the selected palette?", "Confirm",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                FillWithSelectedPalette();
            }
        }

        /// <summary>
        /// Fills every cell of the visible editable grid with the left-button selection through
        /// drawTile in fill mode, which updates only the arrays and offscreen bitmap, then blits
        /// the finished bitmap onto the panel once.
        /// </summary>
        private void FillWithSelectedTile()
        {
            if (map_GroupBox.Visible) //if tiles/map or metatiles/map
            {
                if (tiles_GroupBox.Visible) //tiles/map
                {
                    for (int i = 0; i < mapHeight; i++)
                    {
                        for (int j = 0; j < mapWidth; j++)
                        {
                            // Cell origins at 16-pixel steps, one per tile.
                            this.drawTile(1, j * 8 * MAP_PANEL_SCALE, i * 8 * MAP_PANEL_SCALE, true);
                        }
                    }
                    mapGr.DrawImage(mapPanel8Bmp, new Point(0, 0));
                }
                else
                {
                    // Metatile cells are 32 pixels, one per 2x2 tiles, so integer halves of the
                    // map size are used: 32x30 tiles give 16x15 metatiles.
                    for (int i = 0; i < mapHeight / 2; i++)
                    {
                        for (int j = 0; j < mapWidth / 2; j++)
                        {
                            this.drawTile(1, j * 16 * MAP_PANEL_SCALE, i * 16 * MAP_PANEL_SCALE, true);
                        }
                    }
                    mapGr.DrawImage(mapPanelMetaBmp, new Point(0, 0));
                }
            }
            else //tiles/metatiles
            {
                // The grid holds metaGridWidth*2 by metaGridHeight*2 tiles at 16 pixels each.
                for (int i = 0; i < metaGridHeight * 2; i++)
                {
                    for (int j = 0; j < metaGridWidth * 2; j++)
                    {
                        this.drawTile(1, j * 8 * METATILE_SCALE, i * 8 * METATILE_SCALE, true);
                    }
                }
                // The blit covers the grid lines, so they are drawn again when enabled.
                metaRGr.DrawImage(metaRBmp, new Point(0, 0));
                if (displayMetatilesGridToolStripMenuItem.Checked)
                {
                    drawFullGrid();
                }
            }
        }

        /// <summary>
        /// Calls drawPalette in fill mode at each cell origin and then blits the bitmap; on the
        /// metatile map it only shows a message.
        /// </summary>
        private void FillWithSelectedPalette()
        {
            if (layout != EditorLayout.MetaMap) { //painting palettes only enabled if in these two modes
                if (map_GroupBox.Visible) //tiles/map
                {

                    // One drawPalette call per 2x2 block, 32 pixels apart, sets every quadrant of
                    // every attribute cell.
                    for (int i = 0; i < mapHeight / 2; i++)
                    {
                        for (int j = 0; j < mapWidth / 2; j++)
                        {
                            this.drawPalette(j * 16 * MAP_PANEL_SCALE, i * 16 * MAP_PANEL_SCALE, true);
                        }
                    }
                    mapGr.DrawImage(mapPanel8Bmp, new Point(0, 0));
                }
                else
                { //tiles/metatiles
                    // One call per 32-pixel metatile.
                    for (int i = 0; i < metaGridHeight; i++)
                    {
                        for (int j = 0; j < metaGridWidth; j++)
                        {
                            this.drawPalette(j * 16 * METATILE_SCALE, i * 16 * METATILE_SCALE, true);
                        }
                    }
                    metaRGr.DrawImage(metaRBmp, new Point(0, 0));
                    if (displayMetatilesGridToolStripMenuItem.Checked)
                    {
                        drawFullGrid();
                    }
                }
            } else
            {
                MessageBox.Show("Palette drawing is not yet supported in Metatile/Map mode.  Palettes are pulled from the metatiles.", "Error");
            }
        }

        //Completely redraw every image and panel
        private void Redraw()
        {

            //redraw all metatiles first to be safe
            for (int i = 0; i < metaGridHeight; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    for (int k = 0; k < metaGridWidth; k++)
                    {
                        for (int l = 0; l < 2; l++)
                        {
                            // Corner j*2+l of the metatile at row i, column k sits at x = k*32 +
                            // l*16, y = i*32 + j*16, so row 1, column 2, corner 3 is at (80, 48);
                            // this pass comes first because the metatile map below copies its
                            // cells out of metaRBmp.
                            drawTile(metatiles[i][k][j * 2 + l].X, metatiles[i][k][j * 2 + l].Y, k * 16 * METATILE_SCALE + l * 8 * METATILE_SCALE, i * 16 * METATILE_SCALE + j * 8 * METATILE_SCALE, "meta");
                        }
                    }
                }

            }

            // Tile map, one 16-pixel cell per tile, colored from mapPalettes.
            for (int i = 0; i < mapHeight; i++)
            {
                for (int j = 0; j < mapWidth; j++)
                {
                    drawTile(mapTiles[i][j].X, mapTiles[i][j].Y, j * 8 * MAP_PANEL_SCALE, i * 8 * MAP_PANEL_SCALE, "map8");
                }
            }

            // Metatile map; each cell also refreshes its quadrant of mapMetaPalettes, cell (i, j)
            // feeding attribute cell (i/2, j/2), quadrant (i%2)*2 + j%2, so the palette export
            // sees current metatile palettes.
            for (int i = 0; i < mapHeight / 2; i++)
            {
                for (int j = 0; j < mapWidth / 2; j++)
                {
                    drawTile(mapMetatiles[i][j].X, mapMetatiles[i][j].Y, j * 16 * MAP_PANEL_SCALE, i * 16 * MAP_PANEL_SCALE, "mapMeta");
                    mapMetaPalettes[i / 2][j / 2][(i % 2) * 2 + (j % 2)] = metaPalettes[mapMetatiles[i][j].Y][mapMetatiles[i][j].X];
                }
            }
            // Only visible panels are invalidated; hidden ones show the updated bitmaps once a
            // layout change makes them visible.
            if (map_GroupBox.Visible)
            {
                mapPanel.Invalidate();
            }
            if (metatileRGroupBox.Visible)
            {
                metatileRPanel.Invalidate();
            }
            if (metatileLGroupBox.Visible)
            {
                metatileLPanel.Invalidate();
            }
        }

        //Paint the four colors of a palette and outline it if selected
        private void paintPalettePanel(Graphics gr, Panel panel, int pal)
        {
            // Colors 0-3 fill the top-left, top-right, bottom-left and bottom-right quarters, the
            // same order setChangeColor uses for changingColor.
            int halfWidth = panel.Width / 2;
            int halfHeight = panel.Height / 2;

            gr.FillRectangle(new SolidBrush(palettes[pal - 1][0]), new Rectangle(0, 0, halfWidth, halfHeight));
            gr.FillRectangle(new SolidBrush(palettes[pal - 1][1]), new Rectangle(halfWidth, 0, halfWidth, halfHeight));
            gr.FillRectangle(new SolidBrush(palettes[pal - 1][2]), new Rectangle(0, halfHeight, halfWidth, halfHeight));
            gr.FillRectangle(new SolidBrush(palettes[pal - 1][3]), new Rectangle(halfWidth, halfHeight, halfWidth, halfHeight));

            if (selectedPalette != pal)
            {
                return;
            }

            // Two nested outlines, black and then white inset by 4 pixels, so the selection shows
            // against light and dark colors alike.
            if (changingColor < 0)
            {
                //Outline the whole palette
                gr.DrawRectangle(new Pen(Color.Black, SELECT_SQUARE_THICK), new Rectangle(2, 2, panel.Width - 4, panel.Height - 4));
                gr.DrawRectangle(new Pen(Color.White, SELECT_SQUARE_THICK), new Rectangle(6, 6, panel.Width - 12, panel.Height - 12));
            }
            else
            {
                //Outline only the color being changed
                int left = (changingColor % 2) * halfWidth;
                // Quarter from the color index: 2 gives left 0 and top halfHeight, the bottom-left
                // quarter.
                int top = (changingColor > 1 ? 1 : 0) * halfHeight;
                gr.DrawRectangle(new Pen(Color.Black, SELECT_SQUARE_THICK), new Rectangle(left + 2, top + 2, halfWidth - 4, halfHeight - 4));
                gr.DrawRectangle(new Pen(Color.White, SELECT_SQUARE_THICK), new Rectangle(left + 6, top + 6, halfWidth - 12, halfHeight - 12));
            }
        }

        private void palette1_Panel_Paint(object sender, PaintEventArgs e)
        {
            paintPalettePanel(e.Graphics, palette1_Panel, 1);
        }

        private void palette2_Panel_Paint(object sender, PaintEventArgs e)
        {
            paintPalettePanel(e.Graphics, palette2_Panel, 2);
        }

        private void palette3_Panel_Paint(object sender, PaintEventArgs e)
        {
            paintPalettePanel(e.Graphics, palette3_Panel, 3);
        }

        private void palette4_Panel_Paint(object sender, PaintEventArgs e)
        {
            paintPalettePanel(e.Graphics, palette4_Panel, 4);
        }

        /// <summary>
        /// Selecting clears any color editing; a right click also restores the hint text. WinForms
        /// passes MouseEventArgs for a mouse click, which the cast relies on. The first click of a
        /// double click runs this too, so the double-click handler then works on this palette.
        /// </summary>
        private void palette1_Panel_Click(object sender, EventArgs e)
        {
            selectPalette(1);
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                setChangeColor(new Point(0, 0), true);
            }
        }

        /// <summary>
        /// Starts editing the color under the double-clicked point of the now selected palette.
        /// </summary>
        private void palette1_Panel_DoubleClick(object sender, EventArgs e)
        {
            setChangeColor(((MouseEventArgs)e).Location);
        }

        private void palette2_Panel_Click(object sender, EventArgs e)
        {
            selectPalette(2);
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                setChangeColor(new Point(0, 0), true);
            }
        }

        private void palette2_Panel_DoubleClick(object sender, EventArgs e)
        {
            setChangeColor(((MouseEventArgs)e).Location);
        }

        private void palette3_Panel_Click(object sender, EventArgs e)
        {
            selectPalette(3);
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                setChangeColor(new Point(0, 0), true);
            }
        }

        private void palette3_Panel_DoubleClick(object sender, EventArgs e)
        {
            setChangeColor(((MouseEventArgs)e).Location);
        }

        private void palette4_Panel_Click(object sender, EventArgs e)
        {
            selectPalette(4);
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                setChangeColor(new Point(0, 0), true);
            }
        }

        private void palette4_Panel_DoubleClick(object sender, EventArgs e)
        {
            setChangeColor(((MouseEventArgs)e).Location);
        }

        //Select palette for painting and refresh the tiles view
        private void selectPalette(int pal)
        {
            // The metatile map has no palette painting, so the mode only switches in the other
            // layouts.
            if (layout != EditorLayout.MetaMap)
            {
                paintingMode = "palette";
                paintingMode_Label.Text = "Painting mode: Palette";
            }
            changingColor = -1;
            selectedPalette = pal;
            palette1_Panel.Invalidate();
            palette2_Panel.Invalidate();
            palette3_Panel.Invalidate();
            palette4_Panel.Invalidate();
            // The sheet panel's Paint calls readChr; while the sheet is hidden, readChr is called
            // here so color changes still rebuild the tiles. It returns at once unless chrLoaded
            // was cleared.
            if (tiles_GroupBox.Visible)
            {
                tilePanel.Invalidate();
            }
            else
            {
                readChr();
            }
        }

        //Start or cancel changing one color of the selected palette
        private void setChangeColor(Point loc, bool reset = false)
        {
            if (!reset)
            {
                // Quarter from the click point against the panel halves, all four palette panels
                // being 96x96: (70, 20) gives 1, top-right.
                if (loc.X < palette1_Panel.Width / 2)
                {
                    changingColor = (loc.Y < palette1_Panel.Height / 2 ? 0 : 2);
                }
                else
                {
                    changingColor = (loc.Y < palette1_Panel.Height / 2 ? 1 : 3);
                }
                doubleClick_Label.Text = CANCEL_TEXT;
            }
            else
            {
                changingColor = -1;
                doubleClick_Label.Text = DOUBLE_CLICK_TEXT;
            }
            palette1_Panel.Invalidate();
            palette2_Panel.Invalidate();
            palette3_Panel.Invalidate();
            palette4_Panel.Invalidate();
        }

        private void colorPicker_PictureBox_MouseLeave(object sender, EventArgs e)
        {
            colorByteIndicator_Label.Visible = false;
        }

        //Show PPU value of the color under the cursor
        private void colorPicker_PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Cells are square, a quarter of the picture's height, so a 128-pixel-high picture
            // gives 32-pixel cells; row and column become the two hex digits of the PPU value, so
            // (100, 70) gives row 2, column 3, "23".
            int colorSize = colorPicker_PictureBox.Height / 4;
            int padding = 0;
            hoveringColor = (e.Y / colorSize).ToString("X").ToLower() + (e.X / colorSize).ToString("X").ToLower();
            colorByteIndicator_Label.Visible = true;
            colorByteIndicator_Label.Text = hoveringColor;

            // The label sits at the right edge, at the top normally and at the bottom when the
            // cursor is in the two rightmost columns of the upper half, where the label would
            // cover the hovered cells.
            int labelX = colorPicker_PictureBox.Location.X + colorPicker_PictureBox.Width - colorByteIndicator_Label.Width - padding;
            //Move label out of the way if cursor is in the top right corner
            if (e.X > colorPicker_PictureBox.Width - 2 * colorSize && e.Y < colorPicker_PictureBox.Height / 2)
            {
                colorByteIndicator_Label.Location = new Point(labelX, colorPicker_PictureBox.Location.Y + colorPicker_PictureBox.Height - colorByteIndicator_Label.Height - padding);
            }
            else
            {
                colorByteIndicator_Label.Location = new Point(labelX, colorPicker_PictureBox.Location.Y + padding);
            }
        }

        private void colorPicker_PictureBox_Click(object sender, EventArgs e)
        {
            // Acts only while a color is being edited; hoveringColor holds the cell the click
            // landed on, as MouseMove set it.
            if (changingColor >= 0)
            {
                int colorInd = int.Parse(hoveringColor, System.Globalization.NumberStyles.HexNumber);
                palettes[selectedPalette - 1][changingColor] = pickColorFromByte(colorInd);
                paletteNums[selectedPalette - 1][changingColor] = hoveringColor;
                // Clearing chrLoaded makes the selectPalette call rebuild the tiles and sheets in
                // the new color; the final call restores the hint text.
                chrLoaded = false;
                selectPalette(selectedPalette);
                setChangeColor(new Point(0, 0), true);
            }
        }

        //Look up RGB color for a PPU color value
        private Color pickColorFromByte(int ind)
        {
            string[] lines = Properties.Resources.color_map.Split(new string[] { "\n" }, StringSplitOptions.None);
            string[] rgb = lines[ind].Substring(3).Split(new string[] { "," }, StringSplitOptions.None);
            return Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
        }

        //Read CHR file and build tile bitmaps for each palette
        private void readChr()
        {
            // Returns without work when no file has been chosen or the current tiles are still
            // valid.
            if (chrFileName == null)
            {
                return;
            }
            if (chrLoaded)
            {
                return;
            }

            // Refresh paints the label right away, because decoding blocks the UI thread until it
            // finishes.
            chrLoading_Label.Visible = true;
            chrLoading_Label.Refresh();

            leftPanelImg = new Bitmap[4] { new Bitmap(512, 512), new Bitmap(512, 512), new Bitmap(512, 512), new Bitmap(512, 512) };

            // A missing file leaves chrLoaded false and any earlier tiles in place.
            if (!File.Exists(chrFileName))
            {
                MessageBox.Show("File " + chrFileName + " not found!", "Error");
                return;
            }

            byte[] chrBytes = File.ReadAllBytes(chrFileName);
            if (tiles != null)
            {
                // The bitmaps of the last load are released before they are replaced.
                foreach (Bitmap tile in tiles.SelectMany(row => row.SelectMany(col => col)))
                {
                    tile.Dispose();
                }
            }
            // Decodes the first 256 tiles at 16 bytes each, so the file must hold at least 4096
            // bytes.
            tiles = new Bitmap[16][][];
            for (int row = 0; row < 16; row++)
            {
                tiles[row] = new Bitmap[16][];
                for (int col = 0; col < 16; col++)
                {
                    tiles[row][col] = new Bitmap[4] { new Bitmap(16, 16), new Bitmap(16, 16), new Bitmap(16, 16), new Bitmap(16, 16) };
                    for (int line = 0; line < 8; line++)
                    {
                        int byteInd = row * 256 + col * 16 + line;
                        int lowBits = chrBytes[byteInd];
                        int highBits = chrBytes[byteInd + 8];
                        // Pixels are taken from the least significant bit, the rightmost pixel,
                        // moving left as both bytes are halved.
                        for (int px = 7; px >= 0; px--)
                        {
                            int panelX = (col * 8 + px) * TILE_PANEL_SCALE;
                            int panelY = (row * 8 + line) * TILE_PANEL_SCALE;
                            for (int pal = 0; pal < 4; pal++)
                            {
                                // The low plane bit adds 1 and the high plane bit 2 to the color
                                // index: neither gives color 0, low only 1, high only 2, both 3.
                                Color color = palettes[pal][0];
                                if (lowBits % 2 == 1)
                                {
                                    color = (highBits % 2 == 1 ? palettes[pal][3] : palettes[pal][1]);
                                }
                                else if (highBits % 2 == 1)
                                {
                                    color = palettes[pal][2];
                                }

                                // Each CHR pixel becomes a 2x2 block in the 16x16 tile bitmap and
                                // a 4x4 block in the 512x512 sheet image.
                                tiles[row][col][pal].SetPixel(px * BITMAP_SCALE, line * BITMAP_SCALE, color);
                                tiles[row][col][pal].SetPixel(px * BITMAP_SCALE + 1, line * BITMAP_SCALE, color);
                                tiles[row][col][pal].SetPixel(px * BITMAP_SCALE, line * BITMAP_SCALE + 1, color);
                                tiles[row][col][pal].SetPixel(px * BITMAP_SCALE + 1, line * BITMAP_SCALE + 1, color);

                                for (int m = 0; m < TILE_PANEL_SCALE; m++)
                                {
                                    for (int n = 0; n < TILE_PANEL_SCALE; n++)
                                    {
                                        leftPanelImg[pal].SetPixel(panelX + n, panelY + m, color);
                                    }
                                }
                            }
                            lowBits /= 2;
                            highBits /= 2;
                        }
                    }
                }
            }

            // Import, export and fill items stay disabled until the first successful decode.
            fillWithTileToolStripMenuItem.Enabled = true;
            fillWithPaletteToolStripMenuItem.Enabled = true;
            importPalettesASMToolStripMenuItem.Enabled = true;
            exportPalettesASMToolStripMenuItem.Enabled = true;
            importTileMapASMToolStripMenuItem.Enabled = true;
            exportTileMapASMToolStripMenuItem.Enabled = true;
            importPaletteTilesASMToolStripMenuItem.Enabled = true;
            exportPaletteTilesASMToolStripMenuItem.Enabled = true;
            importMetatilesASMToolStripMenuItem.Enabled = true;
            exportMetatilesASMToolStripMenuItem.Enabled = true;
            importMetatileGridPalettesCSVToolStripMenuItem.Enabled = true;
            exportMetatileGridPalettesCSVToolStripMenuItem.Enabled = true;

            // Only the first load chooses tile mode; later reloads keep the current mode.
            if (paintingMode == "")
            {
                paintingMode = "tile";
                paintingMode_Label.Text = "Painting mode: Tile";
            }

            chrLoaded = true;
            chrLoading_Label.Visible = false;
            chrLoading_Label.Refresh();
            // Every offscreen bitmap is built from tiles, so all are redrawn in the new colors.
            Redraw();
        }

        private void tilePanel_Paint(object sender, PaintEventArgs e)
        {
            // Decoding starts from here, so opening a file or changing a color only needs to
            // invalidate this panel.
            readChr();
            if (leftPanelImg != null)
            {
                e.Graphics.DrawImage(leftPanelImg[selectedPalette - 1], new Point(0, 0));
                // The right-button tile is outlined red and the left-button tile white, drawn
                // second so it shows when both select the same tile; a 36-pixel square offset by
                // -2 surrounds the 32-pixel cell.
                Rectangle selectRect = new Rectangle(selectedTile2.X * 8 * TILE_PANEL_SCALE - 2, selectedTile2.Y * 8 * TILE_PANEL_SCALE - 2, 36, 36);
                e.Graphics.DrawRectangle(new Pen(Color.Red, SELECT_SQUARE_THICK), selectRect);
                selectRect = new Rectangle(selectedTile1.X * 8 * TILE_PANEL_SCALE - 2, selectedTile1.Y * 8 * TILE_PANEL_SCALE - 2, 36, 36);
                e.Graphics.DrawRectangle(new Pen(Color.White, SELECT_SQUARE_THICK), selectRect);
            }
        }

        private void tilePanel_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button == MouseButtons.Left)
            {
                // Sheet tiles are 32 pixels on this panel, so (100, 40) selects column 3, row 1.
                selectedTile1 = new Point(me.X / 32, me.Y / 32);
            }
            else if (me.Button == MouseButtons.Right)
            {
                selectedTile2 = new Point(me.X / 32, me.Y / 32);
            }
            tilePanel.Invalidate();
            // Choosing a tile switches the map back to tile painting.
            paintingMode = "tile";
            paintingMode_Label.Text = "Painting mode: Tile";
        }

        private void mapPanel_Paint(object sender, PaintEventArgs e)
        {
            // mapGr is recreated on each paint so its translation matches the current scroll
            // offset; drawTile and drawPalette draw through it in map coordinates between paints.
            if (mapGr != null)
            {
                mapGr.Dispose();
            }
            mapGr = mapPanel.CreateGraphics();
            mapGr.TranslateTransform(mapPanel.AutoScrollPosition.X, mapPanel.AutoScrollPosition.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
            if (tiles_GroupBox.Visible)
            {
                // The tile bitmap is shown in the tiles/map layout and the metatile bitmap in the
                // metatiles/map layout.
                mapGr.DrawImage(mapPanel8Bmp, new Point(0, 0));
            }
            else
            {
                mapGr.DrawImage(mapPanelMetaBmp, new Point(0, 0));
            }
        }

        private void mapPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Painting waits until a CHR file has been decoded.
            if (tiles == null)
            {
                return;
            }
            if (paintingMode == "tile")
            {
                prevState = mapGr.Save();
                if (e.Button == MouseButtons.Left)
                {
                    // AutoScrollPosition is zero or negative, so subtracting it converts to map
                    // coordinates: scrolled down 100 pixels, a click at y = 20 paints map y = 120.
                    drawTile(1, e.X - mapPanel.AutoScrollPosition.X, e.Y - mapPanel.AutoScrollPosition.Y);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    drawTile(2, e.X - mapPanel.AutoScrollPosition.X, e.Y - mapPanel.AutoScrollPosition.Y);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Palette painting uses only the left button.
                drawPalette(e.X - mapPanel.AutoScrollPosition.X, e.Y - mapPanel.AutoScrollPosition.Y);
            }
        }

        /// <summary>
        /// Repeats the press handling while a button is held, so dragging paints a stroke.
        /// </summary>
        private void mapPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (tiles == null)
            {
                return;
            }
            if (paintingMode == "tile")
            {
                if (e.Button == MouseButtons.Left)
                {
                    drawTile(1, e.X - mapPanel.AutoScrollPosition.X, e.Y - mapPanel.AutoScrollPosition.Y);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    drawTile(2, e.X - mapPanel.AutoScrollPosition.X, e.Y - mapPanel.AutoScrollPosition.Y);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                drawPalette(e.X - mapPanel.AutoScrollPosition.X, e.Y - mapPanel.AutoScrollPosition.Y);
            }
        }

        private void metatileRPanel_Paint(object sender, PaintEventArgs e)
        {
            if (tiles == null)
            {
                return;
            }
            if (metaRGr != null)
            {
                metaRGr.Dispose();
            }
            // As with mapGr, the Graphics is rebuilt with the current scroll offset for drawTile
            // and drawPalette to draw through.
            metaRGr = metatileRPanel.CreateGraphics();
            metaRGr.TranslateTransform(metatileRPanel.AutoScrollPosition.X, metatileRPanel.AutoScrollPosition.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
            metaRGr.DrawImage(metaRBmp, new Point(0, 0));
            if (displayMetatilesGridToolStripMenuItem.Checked)
            {
                drawFullGrid();
            }
        }

        /// <summary>
        /// Same dispatch as the map panel, applied to the metatile grid; drawTile and drawPalette
        /// tell the target apart by panel visibility.
        /// </summary>
        private void metatileRPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (tiles == null)
            {
                return;
            }
            if (paintingMode == "tile")
            {
                if (e.Button == MouseButtons.Left)
                {
                    drawTile(1, e.X - metatileRPanel.AutoScrollPosition.X, e.Y - metatileRPanel.AutoScrollPosition.Y);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    drawTile(2, e.X - metatileRPanel.AutoScrollPosition.X, e.Y - metatileRPanel.AutoScrollPosition.Y);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                drawPalette(e.X - metatileRPanel.AutoScrollPosition.X, e.Y - metatileRPanel.AutoScrollPosition.Y);
            }
        }

        private void metatileRPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (tiles == null)
            {
                return;
            }
            if (paintingMode == "tile")
            {
                if (e.Button == MouseButtons.Left)
                {
                    drawTile(1, e.X - metatileRPanel.AutoScrollPosition.X, e.Y - metatileRPanel.AutoScrollPosition.Y);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    drawTile(2, e.X - metatileRPanel.AutoScrollPosition.X, e.Y - metatileRPanel.AutoScrollPosition.Y);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                drawPalette(e.X - metatileRPanel.AutoScrollPosition.X, e.Y - metatileRPanel.AutoScrollPosition.Y);
            }
        }

        //Redraw grid lines on the right and bottom edge of one metatile
        private void redrawTileGrid(int x, int y)
        {
            // Draws gray lines along the right and bottom pixel of the 32-pixel metatile
            // containing x, y: x = 50 gives left 32 and a vertical line at 63.
            int size = 16 * METATILE_SCALE;
            if (displayMetatilesGridToolStripMenuItem.Checked)
            {
                int left = (x / size) * size;
                int top = (y / size) * size;
                metaRGr.DrawLine(new Pen(Color.Gray, 1), new Point(left + (size - 1), top), new Point(left + (size - 1), top + (size - 1)));
                metaRGr.DrawLine(new Pen(Color.Gray, 1), new Point(left, top + (size - 1)), new Point(left + (size - 1), top + (size - 1)));
            }
        }

        private void drawFullGrid()
        {
            drawGridLines(metaRGr);
        }

        //Draw grid lines between all metatiles
        private void drawGridLines(Graphics gr)
        {
            // Lines lie on the last pixel of every metatile except the last in each direction, so
            // a 16-wide grid gets 15 vertical lines, the last at 479.
            int size = 16 * METATILE_SCALE;
            for (int i = 0; i < metaGridWidth - 1; i++)
            {
                gr.DrawLine(new Pen(Color.Gray, 1), new Point(i * size + (size - 1), 0), new Point(i * size + (size - 1), metaGridHeight * size));
            }
            for (int i = 0; i < metaGridHeight - 1; i++)
            {
                gr.DrawLine(new Pen(Color.Gray, 1), new Point(0, i * size + (size - 1)), new Point(metaGridWidth * size, i * size + (size - 1)));
            }
        }

        private void displayMetatilesGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled the check when this runs, so repainting shows the
            // new state.
            metatileRPanel.Invalidate();
        }

        private void metatileLPanel_Paint(object sender, PaintEventArgs e)
        {
            if (tiles == null)
            {
                return;
            }
            if (metaLGr != null)
            {
                metaLGr.Dispose();
            }
            metaLGr = metatileLPanel.CreateGraphics();
            metaLGr.TranslateTransform(metatileLPanel.AutoScrollPosition.X, metatileLPanel.AutoScrollPosition.Y);
            // The left panel shows the same metaRBmp as the right one, so grid edits appear here
            // after a repaint.
            metaLGr.DrawImage(metaRBmp, new Point(0, 0));
            // The scroll area follows the current grid size on every paint: 20x16 metatiles give
            // 640x512 pixels.
            metatileLPanel.AutoScrollMinSize = new Size(metaGridWidth * 16 * METATILE_SCALE, metaGridHeight * 16 * METATILE_SCALE);

            if (displayMetatilesGridToolStripMenuItem.Checked)
            {
                drawGridLines(metaLGr);
            }

            // Red marks the right-button metatile and white the left one, drawn last so it stays
            // on top.
            Rectangle selectRect = new Rectangle(selectedMetatile2.X * 16 * METATILE_SCALE - 2, selectedMetatile2.Y * 16 * METATILE_SCALE - 2, 36, 36);
            metaLGr.DrawRectangle(new Pen(Color.Red, SELECT_SQUARE_THICK), selectRect);
            selectRect = new Rectangle(selectedMetatile1.X * 16 * METATILE_SCALE - 2, selectedMetatile1.Y * 16 * METATILE_SCALE - 2, 36, 36);
            metaLGr.DrawRectangle(new Pen(Color.White, SELECT_SQUARE_THICK), selectRect);
        }

        private void metatileLPanel_Click(object sender, EventArgs e)
        {
            if (tiles == null)
            {
                return;
            }
            MouseEventArgs me = (MouseEventArgs)e;
            // Subtracting AutoScrollPosition turns the mouse point into grid coordinates.
            int x = me.X - metatileLPanel.AutoScrollPosition.X;
            int y = me.Y - metatileLPanel.AutoScrollPosition.Y;
            // Clicks right of or below the grid select nothing; cells are 32 pixels.
            if (x / 32 >= metaGridWidth)
            {
                return;
            }
            if (y / 32 >= metaGridHeight)
            {
                return;
            }
            if (me.Button == MouseButtons.Left)
            {
                selectedMetatile1 = new Point(x / 32, y / 32);
            }
            else if (me.Button == MouseButtons.Right)
            {
                selectedMetatile2 = new Point(x / 32, y / 32);
            }
            metatileLPanel.Invalidate();
            // Choosing a metatile also returns to tile painting.
            paintingMode = "tile";
            paintingMode_Label.Text = "Painting mode: Tile";
        }
    }
}
