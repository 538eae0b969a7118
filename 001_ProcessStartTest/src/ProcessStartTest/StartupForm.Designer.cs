namespace ProcessStartTest
{
	partial class StartupForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStripMenuItem cleanToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem compileToolStripMenuItem;
		private ClockgeneratorControl.ClockgeneratorControl clockgeneratorControl;
		private System.Windows.Forms.Timer Taktgenerator;
		private LED_Display.LED_Display_Control LED_Out;
		private LED_Display.LED_Display_Control LED_In;
		private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private DmitryBrant.CustomControls.SevenSegmentArray SevenSeg;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.SevenSeg = new DmitryBrant.CustomControls.SevenSegmentArray();
			this.LED_Out = new LED_Display.LED_Display_Control();
			this.LED_In = new LED_Display.LED_Display_Control();
			this.clockgeneratorControl = new ClockgeneratorControl.ClockgeneratorControl();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.compileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Taktgenerator = new System.Windows.Forms.Timer(this.components);
			this.cleanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.SevenSeg, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.LED_Out, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.LED_In, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.clockgeneratorControl, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.228758F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27.01525F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 67.97385F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1044, 459);
			this.tableLayoutPanel1.TabIndex = 6;
			// 
			// SevenSeg
			// 
			this.SevenSeg.ArrayCount = 4;
			this.SevenSeg.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.SevenSeg.ColorBackground = System.Drawing.SystemColors.Control;
			this.SevenSeg.ColorDark = System.Drawing.Color.DimGray;
			this.SevenSeg.ColorLight = System.Drawing.Color.Red;
			this.SevenSeg.DecimalShow = true;
			this.SevenSeg.ElementPadding = new System.Windows.Forms.Padding(4);
			this.SevenSeg.ElementWidth = 10;
			this.SevenSeg.ItalicFactor = 0F;
			this.SevenSeg.Location = new System.Drawing.Point(525, 26);
			this.SevenSeg.Name = "SevenSeg";
			this.SevenSeg.Size = new System.Drawing.Size(232, 68);
			this.SevenSeg.TabIndex = 13;
			this.SevenSeg.TabStop = false;
			this.SevenSeg.Value = "12";
			// 
			// LED_Out
			// 
			this.LED_Out.BackColor = System.Drawing.Color.Black;
			this.LED_Out.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.LED_Out.LED_Radius = 8;
			this.LED_Out.Location = new System.Drawing.Point(525, 3);
			this.LED_Out.Name = "LED_Out";
			this.LED_Out.ReadOnly = true;
			this.LED_Out.Round_LEDs = false;
			this.LED_Out.Size = new System.Drawing.Size(513, 17);
			this.LED_Out.Start_Color = System.Drawing.Color.Crimson;
			this.LED_Out.TabIndex = 10;
			// 
			// LED_In
			// 
			this.LED_In.BackColor = System.Drawing.Color.Black;
			this.LED_In.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.LED_In.LED_Radius = 8;
			this.LED_In.Location = new System.Drawing.Point(3, 3);
			this.LED_In.Name = "LED_In";
			this.LED_In.ReadOnly = false;
			this.LED_In.Round_LEDs = false;
			this.LED_In.Size = new System.Drawing.Size(513, 16);
			this.LED_In.Start_Color = System.Drawing.Color.Crimson;
			this.LED_In.TabIndex = 12;
			this.LED_In.Changed += new LED_Display.ChangedEventHandler(this.Changed);
			// 
			// clockgeneratorControl
			// 
			this.clockgeneratorControl.Actions_Delayed = true;
			this.clockgeneratorControl.BackColor = System.Drawing.SystemColors.Control;
			this.clockgeneratorControl.Location = new System.Drawing.Point(3, 26);
			this.clockgeneratorControl.Name = "clockgeneratorControl";
			this.clockgeneratorControl.Size = new System.Drawing.Size(516, 117);
			this.clockgeneratorControl.TabIndex = 14;
			this.clockgeneratorControl.Changed += new ClockgeneratorControl.ChangedEventHandler(this.Changed);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.compileToolStripMenuItem,
			this.cleanToolStripMenuItem,
			this.startToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1044, 24);
			this.menuStrip1.TabIndex = 7;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// compileToolStripMenuItem
			// 
			this.compileToolStripMenuItem.Name = "compileToolStripMenuItem";
			this.compileToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.compileToolStripMenuItem.Text = "Compile";
			this.compileToolStripMenuItem.Click += new System.EventHandler(this.CompileToolStripMenuItemClick);
			// 
			// startToolStripMenuItem
			// 
			this.startToolStripMenuItem.Name = "startToolStripMenuItem";
			this.startToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
			this.startToolStripMenuItem.Text = "Start";
			this.startToolStripMenuItem.Click += new System.EventHandler(this.StartToolStripMenuItemClick);
			// 
			// cleanToolStripMenuItem
			// 
			this.cleanToolStripMenuItem.Name = "cleanToolStripMenuItem";
			this.cleanToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.cleanToolStripMenuItem.Text = "Clean";
			this.cleanToolStripMenuItem.Click += new System.EventHandler(this.CleanToolStripMenuItemClick);
			// 
			// StartupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1044, 483);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "StartupForm";
			this.Text = "Test Application";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
