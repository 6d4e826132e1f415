using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Timers;

namespace NESBigNametableEditor
{
    partial class mainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openCHRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importTileMapASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTileMapASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importPaletteTilesASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPaletteTilesASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importMetatilesASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMetatilesASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importPalettesASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.editorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metatileGridSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tilesMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tilesMetatilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metatilesMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillWithTileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillWithPaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayMetatilesGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tilePanel = new System.Windows.Forms.Panel();
            this.chrLoading_Label = new System.Windows.Forms.Label();
            this.tiles_GroupBox = new System.Windows.Forms.GroupBox();
            this.mapPanel = new System.Windows.Forms.Panel();
            this.doubleClick_Label = new System.Windows.Forms.Label();
            this.palette1_Panel = new System.Windows.Forms.Panel();
            this.palette2_Panel = new System.Windows.Forms.Panel();
            this.palette3_Panel = new System.Windows.Forms.Panel();
            this.palette4_Panel = new System.Windows.Forms.Panel();
            this.map_GroupBox = new System.Windows.Forms.GroupBox();
            this.colorPicker_PictureBox = new System.Windows.Forms.PictureBox();
            this.colorByteIndicator_Label = new System.Windows.Forms.Label();
            this.color_groupBox = new System.Windows.Forms.GroupBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.paintingMode_Label = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.metatileRGroupBox = new System.Windows.Forms.GroupBox();
            this.metatileRPanel = new System.Windows.Forms.Panel();
            this.metatileLGroupBox = new System.Windows.Forms.GroupBox();
            this.metatileLPanel = new System.Windows.Forms.Panel();
            this.exportPalettesASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importMetatileGridPalettesCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMetatileGridPalettesCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.tilePanel.SuspendLayout();
            this.tiles_GroupBox.SuspendLayout();
            this.map_GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicker_PictureBox)).BeginInit();
            this.color_groupBox.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.metatileRGroupBox.SuspendLayout();
            this.metatileLGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openCHRToolStripMenuItem,
            this.importPalettesASMToolStripMenuItem,
            this.exportPalettesASMToolStripMenuItem,
            this.importTileMapASMToolStripMenuItem,
            this.exportTileMapASMToolStripMenuItem,
            this.importPaletteTilesASMToolStripMenuItem,
            this.exportPaletteTilesASMToolStripMenuItem,
            this.importMetatilesASMToolStripMenuItem,
            this.exportMetatilesASMToolStripMenuItem,
            this.importMetatileGridPalettesCSVToolStripMenuItem,
            this.exportMetatileGridPalettesCSVToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openCHRToolStripMenuItem
            // 
            this.openCHRToolStripMenuItem.Name = "openCHRToolStripMenuItem";
            this.openCHRToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.openCHRToolStripMenuItem.Text = "Open CHR...";
            this.openCHRToolStripMenuItem.Click += new System.EventHandler(this.openCHRToolStripMenuItem_Click);
            // 
            // importTileMapASMToolStripMenuItem
            // 
            this.importTileMapASMToolStripMenuItem.Enabled = false;
            this.importTileMapASMToolStripMenuItem.Name = "importTileMapASMToolStripMenuItem";
            this.importTileMapASMToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.importTileMapASMToolStripMenuItem.Text = "Import \"Map\" tiles ASM...";
            this.importTileMapASMToolStripMenuItem.Click += new System.EventHandler(this.importMapTileASMToolStripMenuItem_Click);
            // 
            // exportTileMapASMToolStripMenuItem
            // 
            this.exportTileMapASMToolStripMenuItem.Enabled = false;
            this.exportTileMapASMToolStripMenuItem.Name = "exportTileMapASMToolStripMenuItem";
            this.exportTileMapASMToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.exportTileMapASMToolStripMenuItem.Text = "Export \"Map\" tiles ASM...";
            this.exportTileMapASMToolStripMenuItem.Click += new System.EventHandler(this.exportMapTileASMToolStripMenuItem_Click);
            // 
            // importPaletteTilesASMToolStripMenuItem
            // 
            this.importPaletteTilesASMToolStripMenuItem.Enabled = false;
            this.importPaletteTilesASMToolStripMenuItem.Name = "importPaletteTilesASMToolStripMenuItem";
            this.importPaletteTilesASMToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.importPaletteTilesASMToolStripMenuItem.Text = "Import \"Map\" palette tiles ASM...";
            this.importPaletteTilesASMToolStripMenuItem.Click += new System.EventHandler(this.importPaletteTilesASMToolStripMenuItem_Click);
            // 
            // exportPaletteTilesASMToolStripMenuItem
            // 
            this.exportPaletteTilesASMToolStripMenuItem.Enabled = false;
            this.exportPaletteTilesASMToolStripMenuItem.Name = "exportPaletteTilesASMToolStripMenuItem";
            this.exportPaletteTilesASMToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.exportPaletteTilesASMToolStripMenuItem.Text = "Export \"Map\" palette tiles ASM...";
            this.exportPaletteTilesASMToolStripMenuItem.Click += new System.EventHandler(this.exportPaletteTilesASMToolStripMenuItem_Click);
            // 
            // importMetatilesASMToolStripMenuItem
            // 
            this.importMetatilesASMToolStripMenuItem.Enabled = false;
            this.importMetatilesASMToolStripMenuItem.Name = "importMetatilesASMToolStripMenuItem";
            this.importMetatilesASMToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.importMetatilesASMToolStripMenuItem.Text = "Import \"Metatiles\" tiles ASM...";
            this.importMetatilesASMToolStripMenuItem.Click += new System.EventHandler(this.importMetatilesASMToolStripMenuItem_Click);
            // 
            // exportMetatilesASMToolStripMenuItem
            // 
            this.exportMetatilesASMToolStripMenuItem.Enabled = false;
            this.exportMetatilesASMToolStripMenuItem.Name = "exportMetatilesASMToolStripMenuItem";
            this.exportMetatilesASMToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.exportMetatilesASMToolStripMenuItem.Text = "Export \"Metatiles\" tiles ASM...";
            this.exportMetatilesASMToolStripMenuItem.Click += new System.EventHandler(this.exportMetatilesASMToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // importPalettesASMToolStripMenuItem
            // 
            this.importPalettesASMToolStripMenuItem.Enabled = false;
            this.importPalettesASMToolStripMenuItem.Name = "importPalettesASMToolStripMenuItem";
            this.importPalettesASMToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.importPalettesASMToolStripMenuItem.Text = "Import palettes ASM...";
            this.importPalettesASMToolStripMenuItem.Click += new System.EventHandler(this.importPalettesASMToolStripMenuItem_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editorToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1194, 24);
            this.menuStrip.TabIndex = 7;
            this.menuStrip.Text = "menuStrip1";
            // 
            // editorToolStripMenuItem
            // 
            this.editorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mapSizeToolStripMenuItem,
            this.metatileGridSizeToolStripMenuItem,
            this.layoutToolStripMenuItem,
            this.fillWithTileToolStripMenuItem,
            this.fillWithPaletteToolStripMenuItem,
            this.displayMetatilesGridToolStripMenuItem});
            this.editorToolStripMenuItem.Name = "editorToolStripMenuItem";
            this.editorToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.editorToolStripMenuItem.Text = "Editor";
            // 
            // mapSizeToolStripMenuItem
            // 
            this.mapSizeToolStripMenuItem.Name = "mapSizeToolStripMenuItem";
            this.mapSizeToolStripMenuItem.ShortcutKeyDisplayString = "(Ctrl+N)";
            this.mapSizeToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.mapSizeToolStripMenuItem.Text = "Map size...";
            this.mapSizeToolStripMenuItem.ToolTipText = "Edit size of map nametable grid.";
            this.mapSizeToolStripMenuItem.Click += new System.EventHandler(this.mapSizeToolStripMenuItem_Click);
            // 
            // metatileGridSizeToolStripMenuItem
            // 
            this.metatileGridSizeToolStripMenuItem.Name = "metatileGridSizeToolStripMenuItem";
            this.metatileGridSizeToolStripMenuItem.ShortcutKeyDisplayString = "(Ctrl+M)";
            this.metatileGridSizeToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.metatileGridSizeToolStripMenuItem.Text = "Metatile grid size...";
            this.metatileGridSizeToolStripMenuItem.ToolTipText = "Edit size of metatile grid.";
            this.metatileGridSizeToolStripMenuItem.Click += new System.EventHandler(this.metatileGridSizeToolStripMenuItem_Click);
            // 
            // layoutToolStripMenuItem
            // 
            this.layoutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tilesMapToolStripMenuItem,
            this.tilesMetatilesToolStripMenuItem,
            this.metatilesMapToolStripMenuItem});
            this.layoutToolStripMenuItem.Name = "layoutToolStripMenuItem";
            this.layoutToolStripMenuItem.ShortcutKeyDisplayString = "(Ctrl+L)";
            this.layoutToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.layoutToolStripMenuItem.Text = "Layout";
            this.layoutToolStripMenuItem.ToolTipText = "Switch between different editor layouts for editing the metatile and map grids.";
            // 
            // tilesMapToolStripMenuItem
            // 
            this.tilesMapToolStripMenuItem.Name = "tilesMapToolStripMenuItem";
            this.tilesMapToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.tilesMapToolStripMenuItem.Text = "Tiles/Map";
            this.tilesMapToolStripMenuItem.Click += new System.EventHandler(this.tilesMapToolStripMenuItem_Click);
            // 
            // tilesMetatilesToolStripMenuItem
            // 
            this.tilesMetatilesToolStripMenuItem.Name = "tilesMetatilesToolStripMenuItem";
            this.tilesMetatilesToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.tilesMetatilesToolStripMenuItem.Text = "Tiles/Metatiles";
            this.tilesMetatilesToolStripMenuItem.Click += new System.EventHandler(this.tilesMetatilesToolStripMenuItem_Click);
            // 
            // metatilesMapToolStripMenuItem
            // 
            this.metatilesMapToolStripMenuItem.Name = "metatilesMapToolStripMenuItem";
            this.metatilesMapToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.metatilesMapToolStripMenuItem.Text = "Metatiles/Map";
            this.metatilesMapToolStripMenuItem.Click += new System.EventHandler(this.metatilesMapToolStripMenuItem_Click);
            // 
            // fillWithTileToolStripMenuItem
            // 
            this.fillWithTileToolStripMenuItem.Enabled = false;
            this.fillWithTileToolStripMenuItem.Name = "fillWithTileToolStripMenuItem";
            this.fillWithTileToolStripMenuItem.ShortcutKeyDisplayString = "(Ctrl+T)";
            this.fillWithTileToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.fillWithTileToolStripMenuItem.Text = "Fill with tile";
            this.fillWithTileToolStripMenuItem.ToolTipText = "Fill map nametable with tile selected for the left mouse button.";
            this.fillWithTileToolStripMenuItem.Click += new System.EventHandler(this.fillWithTileToolStripMenuItem_Click);
            // 
            // fillWithPaletteToolStripMenuItem
            // 
            this.fillWithPaletteToolStripMenuItem.Enabled = false;
            this.fillWithPaletteToolStripMenuItem.Name = "fillWithPaletteToolStripMenuItem";
            this.fillWithPaletteToolStripMenuItem.ShortcutKeyDisplayString = "(Ctrl+P)";
            this.fillWithPaletteToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.fillWithPaletteToolStripMenuItem.Text = "Fill with palette";
            this.fillWithPaletteToolStripMenuItem.ToolTipText = "Fill map nametable with selected palette.";
            this.fillWithPaletteToolStripMenuItem.Click += new System.EventHandler(this.fillWithPaletteToolStripMenuItem_Click);
            // 
            // displayMetatilesGridToolStripMenuItem
            // 
            this.displayMetatilesGridToolStripMenuItem.Checked = true;
            this.displayMetatilesGridToolStripMenuItem.CheckOnClick = true;
            this.displayMetatilesGridToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayMetatilesGridToolStripMenuItem.Name = "displayMetatilesGridToolStripMenuItem";
            this.displayMetatilesGridToolStripMenuItem.ShortcutKeyDisplayString = "(Ctrl+G)";
            this.displayMetatilesGridToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.displayMetatilesGridToolStripMenuItem.Text = "Display metatiles grid";
            this.displayMetatilesGridToolStripMenuItem.ToolTipText = "Display grid for each metatile.";
            this.displayMetatilesGridToolStripMenuItem.Click += new System.EventHandler(this.displayMetatilesGridToolStripMenuItem_Click);
            // 
            // tilePanel
            // 
            this.tilePanel.Controls.Add(this.chrLoading_Label);
            this.tilePanel.Location = new System.Drawing.Point(6, 19);
            this.tilePanel.Name = "tilePanel";
            this.tilePanel.Size = new System.Drawing.Size(512, 512);
            this.tilePanel.TabIndex = 0;
            this.tilePanel.Click += new System.EventHandler(this.tilePanel_Click);
            this.tilePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.tilePanel_Paint);
            // 
            // chrLoading_Label
            // 
            this.chrLoading_Label.Location = new System.Drawing.Point(0, 0);
            this.chrLoading_Label.Name = "chrLoading_Label";
            this.chrLoading_Label.Size = new System.Drawing.Size(512, 512);
            this.chrLoading_Label.TabIndex = 10;
            this.chrLoading_Label.Text = "Loading CHR file...";
            this.chrLoading_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chrLoading_Label.Visible = false;
            // 
            // tiles_GroupBox
            // 
            this.tiles_GroupBox.Controls.Add(this.tilePanel);
            this.tiles_GroupBox.Location = new System.Drawing.Point(126, 41);
            this.tiles_GroupBox.Name = "tiles_GroupBox";
            this.tiles_GroupBox.Size = new System.Drawing.Size(524, 537);
            this.tiles_GroupBox.TabIndex = 2;
            this.tiles_GroupBox.TabStop = false;
            this.tiles_GroupBox.Text = "Tiles";
            // 
            // mapPanel
            // 
            this.mapPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mapPanel.AutoScroll = true;
            this.mapPanel.AutoScrollMinSize = new System.Drawing.Size(512, 480);
            this.mapPanel.Location = new System.Drawing.Point(6, 19);
            this.mapPanel.Name = "mapPanel";
            this.mapPanel.Size = new System.Drawing.Size(512, 671);
            this.mapPanel.TabIndex = 1;
            this.mapPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mapPanel_Paint);
            this.mapPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mapPanel_MouseDown);
            this.mapPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mapPanel_MouseMove);
            // 
            // doubleClick_Label
            // 
            this.doubleClick_Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleClick_Label.ForeColor = System.Drawing.SystemColors.GrayText;
            this.doubleClick_Label.Location = new System.Drawing.Point(6, 425);
            this.doubleClick_Label.Name = "doubleClick_Label";
            this.doubleClick_Label.Size = new System.Drawing.Size(96, 67);
            this.doubleClick_Label.TabIndex = 9;
            this.doubleClick_Label.Text = "Double click palettes to edit colors.";
            this.doubleClick_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // palette1_Panel
            // 
            this.palette1_Panel.Location = new System.Drawing.Point(6, 19);
            this.palette1_Panel.Name = "palette1_Panel";
            this.palette1_Panel.Size = new System.Drawing.Size(96, 96);
            this.palette1_Panel.TabIndex = 10;
            this.palette1_Panel.Click += new System.EventHandler(this.palette1_Panel_Click);
            this.palette1_Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.palette1_Panel_Paint);
            this.palette1_Panel.DoubleClick += new System.EventHandler(this.palette1_Panel_DoubleClick);
            // 
            // palette2_Panel
            // 
            this.palette2_Panel.Location = new System.Drawing.Point(6, 121);
            this.palette2_Panel.Name = "palette2_Panel";
            this.palette2_Panel.Size = new System.Drawing.Size(96, 96);
            this.palette2_Panel.TabIndex = 10;
            this.palette2_Panel.Click += new System.EventHandler(this.palette2_Panel_Click);
            this.palette2_Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.palette2_Panel_Paint);
            this.palette2_Panel.DoubleClick += new System.EventHandler(this.palette2_Panel_DoubleClick);
            // 
            // palette3_Panel
            // 
            this.palette3_Panel.Location = new System.Drawing.Point(6, 223);
            this.palette3_Panel.Name = "palette3_Panel";
            this.palette3_Panel.Size = new System.Drawing.Size(96, 96);
            this.palette3_Panel.TabIndex = 10;
            this.palette3_Panel.Click += new System.EventHandler(this.palette3_Panel_Click);
            this.palette3_Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.palette3_Panel_Paint);
            this.palette3_Panel.DoubleClick += new System.EventHandler(this.palette3_Panel_DoubleClick);
            // 
            // palette4_Panel
            // 
            this.palette4_Panel.Location = new System.Drawing.Point(6, 325);
            this.palette4_Panel.Name = "palette4_Panel";
            this.palette4_Panel.Size = new System.Drawing.Size(96, 96);
            this.palette4_Panel.TabIndex = 10;
            this.palette4_Panel.Click += new System.EventHandler(this.palette4_Panel_Click);
            this.palette4_Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.palette4_Panel_Paint);
            this.palette4_Panel.DoubleClick += new System.EventHandler(this.palette4_Panel_DoubleClick);
            // 
            // map_GroupBox
            // 
            this.map_GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.map_GroupBox.Controls.Add(this.mapPanel);
            this.map_GroupBox.Location = new System.Drawing.Point(656, 41);
            this.map_GroupBox.Name = "map_GroupBox";
            this.map_GroupBox.Size = new System.Drawing.Size(524, 696);
            this.map_GroupBox.TabIndex = 3;
            this.map_GroupBox.TabStop = false;
            this.map_GroupBox.Text = "Map";
            // 
            // colorPicker_PictureBox
            // 
            this.colorPicker_PictureBox.Image = ((System.Drawing.Image)(resources.GetObject("colorPicker_PictureBox.Image")));
            this.colorPicker_PictureBox.Location = new System.Drawing.Point(6, 19);
            this.colorPicker_PictureBox.Name = "colorPicker_PictureBox";
            this.colorPicker_PictureBox.Size = new System.Drawing.Size(512, 128);
            this.colorPicker_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.colorPicker_PictureBox.TabIndex = 0;
            this.colorPicker_PictureBox.TabStop = false;
            this.colorPicker_PictureBox.Click += new System.EventHandler(this.colorPicker_PictureBox_Click);
            this.colorPicker_PictureBox.MouseLeave += new System.EventHandler(this.colorPicker_PictureBox_MouseLeave);
            this.colorPicker_PictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.colorPicker_PictureBox_MouseMove);
            // 
            // colorByteIndicator_Label
            // 
            this.colorByteIndicator_Label.AutoSize = true;
            this.colorByteIndicator_Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorByteIndicator_Label.Location = new System.Drawing.Point(460, 100);
            this.colorByteIndicator_Label.Name = "colorByteIndicator_Label";
            this.colorByteIndicator_Label.Size = new System.Drawing.Size(43, 31);
            this.colorByteIndicator_Label.TabIndex = 0;
            this.colorByteIndicator_Label.Text = "3c";
            this.colorByteIndicator_Label.Visible = false;
            // 
            // color_groupBox
            // 
            this.color_groupBox.Controls.Add(this.colorByteIndicator_Label);
            this.color_groupBox.Controls.Add(this.colorPicker_PictureBox);
            this.color_groupBox.Location = new System.Drawing.Point(126, 584);
            this.color_groupBox.Name = "color_groupBox";
            this.color_groupBox.Size = new System.Drawing.Size(524, 153);
            this.color_groupBox.TabIndex = 8;
            this.color_groupBox.TabStop = false;
            this.color_groupBox.Text = "Color picker";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.paintingMode_Label});
            this.statusStrip.Location = new System.Drawing.Point(0, 750);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1194, 22);
            this.statusStrip.TabIndex = 9;
            this.statusStrip.Text = "statusStrip1";
            // 
            // paintingMode_Label
            // 
            this.paintingMode_Label.Name = "paintingMode_Label";
            this.paintingMode_Label.Size = new System.Drawing.Size(16, 17);
            this.paintingMode_Label.Text = "   ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.doubleClick_Label);
            this.groupBox1.Controls.Add(this.palette4_Panel);
            this.groupBox1.Controls.Add(this.palette1_Panel);
            this.groupBox1.Controls.Add(this.palette3_Panel);
            this.groupBox1.Controls.Add(this.palette2_Panel);
            this.groupBox1.Location = new System.Drawing.Point(12, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(108, 506);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Palettes";
            // 
            // metatileRGroupBox
            // 
            this.metatileRGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.metatileRGroupBox.Controls.Add(this.metatileRPanel);
            this.metatileRGroupBox.Location = new System.Drawing.Point(656, 41);
            this.metatileRGroupBox.Name = "metatileRGroupBox";
            this.metatileRGroupBox.Size = new System.Drawing.Size(524, 696);
            this.metatileRGroupBox.TabIndex = 11;
            this.metatileRGroupBox.TabStop = false;
            this.metatileRGroupBox.Text = "Metatiles";
            this.metatileRGroupBox.Visible = false;
            // 
            // metatileRPanel
            // 
            this.metatileRPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.metatileRPanel.AutoScroll = true;
            this.metatileRPanel.AutoScrollMinSize = new System.Drawing.Size(512, 480);
            this.metatileRPanel.Location = new System.Drawing.Point(6, 19);
            this.metatileRPanel.Name = "metatileRPanel";
            this.metatileRPanel.Size = new System.Drawing.Size(512, 671);
            this.metatileRPanel.TabIndex = 3;
            this.metatileRPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.metatileRPanel_Paint);
            this.metatileRPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.metatileRPanel_MouseDown);
            this.metatileRPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.metatileRPanel_MouseMove);
            // 
            // metatileLGroupBox
            // 
            this.metatileLGroupBox.Controls.Add(this.metatileLPanel);
            this.metatileLGroupBox.Location = new System.Drawing.Point(126, 41);
            this.metatileLGroupBox.Name = "metatileLGroupBox";
            this.metatileLGroupBox.Size = new System.Drawing.Size(524, 537);
            this.metatileLGroupBox.TabIndex = 12;
            this.metatileLGroupBox.TabStop = false;
            this.metatileLGroupBox.Text = "Metatiles";
            this.metatileLGroupBox.Visible = false;
            // 
            // metatileLPanel
            // 
            this.metatileLPanel.AutoScroll = true;
            this.metatileLPanel.Location = new System.Drawing.Point(6, 19);
            this.metatileLPanel.Name = "metatileLPanel";
            this.metatileLPanel.Size = new System.Drawing.Size(512, 512);
            this.metatileLPanel.TabIndex = 0;
            this.metatileLPanel.Click += new System.EventHandler(this.metatileLPanel_Click);
            this.metatileLPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.metatileLPanel_Paint);
            // 
            // exportPalettesASMToolStripMenuItem
            // 
            this.exportPalettesASMToolStripMenuItem.Enabled = false;
            this.exportPalettesASMToolStripMenuItem.Name = "exportPalettesASMToolStripMenuItem";
            this.exportPalettesASMToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.exportPalettesASMToolStripMenuItem.Text = "Export palettes ASM...";
            this.exportPalettesASMToolStripMenuItem.Click += new System.EventHandler(this.exportPalettesASMToolStripMenuItem_Click);
            // 
            // importMetatileGridPalettesCSVToolStripMenuItem
            // 
            this.importMetatileGridPalettesCSVToolStripMenuItem.Enabled = false;
            this.importMetatileGridPalettesCSVToolStripMenuItem.Name = "importMetatileGridPalettesCSVToolStripMenuItem";
            this.importMetatileGridPalettesCSVToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.importMetatileGridPalettesCSVToolStripMenuItem.Text = "Import \"Metatiles\" palette tiles CSV...";
            this.importMetatileGridPalettesCSVToolStripMenuItem.Click += new System.EventHandler(this.importMetatileGridPalettesCSVToolStripMenuItem_Click);
            // 
            // exportMetatileGridPalettesCSVToolStripMenuItem
            // 
            this.exportMetatileGridPalettesCSVToolStripMenuItem.Enabled = false;
            this.exportMetatileGridPalettesCSVToolStripMenuItem.Name = "exportMetatileGridPalettesCSVToolStripMenuItem";
            this.exportMetatileGridPalettesCSVToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.exportMetatileGridPalettesCSVToolStripMenuItem.Text = "Export \"Metatiles\" palette tiles CSV...";
            this.exportMetatileGridPalettesCSVToolStripMenuItem.Click += new System.EventHandler(this.exportMetatileGridPalettesCSVToolStripMenuItem_Click);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1194, 772);
            this.Controls.Add(this.metatileLGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.color_groupBox);
            this.Controls.Add(this.tiles_GroupBox);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.map_GroupBox);
            this.Controls.Add(this.metatileRGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(1096, 788);
            this.Name = "mainForm";
            this.Text = "NES Big Nametable Editor";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.KeyDown += new KeyEventHandler(this.mainForm_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.mainForm_KeyPress);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tilePanel.ResumeLayout(false);
            this.tiles_GroupBox.ResumeLayout(false);
            this.map_GroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorPicker_PictureBox)).EndInit();
            this.color_groupBox.ResumeLayout(false);
            this.color_groupBox.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.metatileRGroupBox.ResumeLayout(false);
            this.metatileLGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openCHRToolStripMenuItem;
        private ToolStripMenuItem importTileMapASMToolStripMenuItem;
        private ToolStripMenuItem exportTileMapASMToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private MenuStrip menuStrip;
        private Panel tilePanel;
        private GroupBox tiles_GroupBox;
        private Button fillWithTile_Button;
        private Panel mapPanel;
        private Label doubleClick_Label;
        private Panel palette1_Panel;
        private Panel palette2_Panel;
        private Panel palette3_Panel;
        private Panel palette4_Panel;
        private GroupBox map_GroupBox;
        private PictureBox colorPicker_PictureBox;
        private Label colorByteIndicator_Label;
        private GroupBox color_groupBox;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel paintingMode_Label;
        private Button fillWithPalette_Button;
        private ToolStripMenuItem importPaletteTilesASMToolStripMenuItem;
        private ToolStripMenuItem exportPaletteTilesASMToolStripMenuItem;
        private Label chrLoading_Label;
        private ToolStripMenuItem importMetatilesASMToolStripMenuItem;
        private ToolStripMenuItem exportMetatilesASMToolStripMenuItem;
        private ToolStripMenuItem editorToolStripMenuItem;
        private ToolStripMenuItem mapSizeToolStripMenuItem;
        private ToolStripMenuItem metatileGridSizeToolStripMenuItem;
        private ToolStripMenuItem layoutToolStripMenuItem;
        private ToolStripMenuItem fillWithTileToolStripMenuItem;
        private ToolStripMenuItem fillWithPaletteToolStripMenuItem;
        private ToolStripMenuItem tilesMapToolStripMenuItem;
        private ToolStripMenuItem tilesMetatilesToolStripMenuItem;
        private ToolStripMenuItem metatilesMapToolStripMenuItem;
        private ToolStripMenuItem displayMetatilesGridToolStripMenuItem;
        private GroupBox groupBox1;
        private GroupBox metatileRGroupBox;
        private Panel metatileRPanel;
        private GroupBox metatileLGroupBox;
        private Panel metatileLPanel;
        private ToolStripMenuItem importPalettesASMToolStripMenuItem;
        private ToolStripMenuItem importMetatileGridPalettesCSVToolStripMenuItem;
        private ToolStripMenuItem exportMetatileGridPalettesCSVToolStripMenuItem;
        private ToolStripMenuItem exportPalettesASMToolStripMenuItem;
    }
}
