#region usings

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace LED_Display
{
    public class LED_Display_Control : UserControl
    {
        private Graphics display;

        bool[,] _Grid;

        int LEDsWide;
        int LEDsHigh;

        System.Collections.Generic.List<System.Drawing.Point> _mousepos;

        /// <summary>
        ///     Event Hanler
        /// </summary>
        public event ChangedEventHandler Changed;


        private Color _oneColor = Color.Red;

        private Color _zeroColor = Color.Black;

        int _LED_Diameter = 0;

        bool round = true;

        bool _ReadOnly = false;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public LED_Display_Control()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        ///     Method that runs when the control is loaded.  Sets a default LED diameter
        ///     and resets the display.
        /// </summary>
        private void LED_Grid_Display_Load(object sender, EventArgs e)
        {
            if (_LED_Diameter == 0)
                _LED_Diameter = 50;

            resetDisplay();
        }

        private void LED_Grid_Display_Paint(object sender, PaintEventArgs e)
        {
            display = e.Graphics;
            for (int y = 0; y < LEDsHigh; y++)
            {
                for (int x = 0; x < LEDsWide; x++)
                {
                    Rectangle r = new Rectangle(x*_LED_Diameter, y*_LED_Diameter, _LED_Diameter, _LED_Diameter);
                    if (round)
                        display.FillEllipse(getBrush(x, y), r);
                    else
                        display.FillRectangle(getBrush(x, y), r);

                    int bitNumber = LEDsWide*LEDsHigh - (LEDsHigh - y - 1)*LEDsWide - x - 1;

                    display.DrawString(bitNumber.ToString(), new Font("Arial", 6), getInvBrush(x, y), r.Left, r.Top);
                }
            }
        }

        /// <summary>
        ///     Returns an on or off brush depending on the coordinates
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        /// <returns>On or off brush</returns>
        private SolidBrush getBrush(int x, int y)
        {
            if (_Grid[x, y])
                return new SolidBrush(_oneColor);
            return new SolidBrush(_zeroColor);
        }

        /// <summary>
        ///     Returns an on or off brush depending on the coordinates
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        /// <returns>Inverted on or off brush</returns>
        private SolidBrush getInvBrush(int x, int y)
        {
            if (!_Grid[x, y])
                return new SolidBrush(_oneColor);
            return new SolidBrush(_zeroColor);
        }

        /// <summary>
        ///     Method that runs each time the control is resized.  Forces the size
        ///     to fit the LED diameter.
        /// </summary>
        private void LED_Grid_Display_Resize(object sender, EventArgs e)
        {
            if (_LED_Diameter == 0) return;
            if (this.Width%_LED_Diameter != 0)
                this.Size = new Size(this.Width/_LED_Diameter*_LED_Diameter + 1, this.Height);

            if (this.Height%_LED_Diameter != 0)
                this.Size = new Size(this.Width, this.Height/_LED_Diameter*_LED_Diameter + 1);

            resetDisplay();
        }

        private void resetDisplay()
        {
            LEDsWide = this.Width/_LED_Diameter;
            LEDsHigh = this.Height/_LED_Diameter;
            _Grid = new bool[LEDsWide, LEDsHigh];

            setAllLEDs(false);
        }

        /// <summary>
        ///     Function for checking if the location lies inside the grid
        /// </summary>
        public bool isLocValid(System.Drawing.Point location)
        {
            return location.X >= 0 && location.Y >= 0 && _Grid.GetLength(0) > location.X && _Grid.GetLength(1) > location.Y;
        }

        /// <summary>
        ///     Changes the value of the point
        /// </summary>
        /// <param name="location">Coordinates of the change</param>
        /// <param name="State">Value to which to change it</param>
        public void setLEDAt(System.Drawing.Point location, bool State)
        {
            if (isLocValid(location))
                _Grid[location.X, location.Y] = State;
        }

        /// <summary>
        ///     Inverts a value
        /// </summary>
        /// <param name="location">Where to invert</param>
        public void invertLEDAt(System.Drawing.Point location)
        {
            if (isLocValid(location))
                _Grid[location.X, location.Y] = !_Grid[location.X, location.Y];

            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Places a color array on the grid.  Top right of image goes to (0,0)
        /// </summary>
        /// <param name="grid">A Color array containing the data to input into the displayed grid.</param>
        public void placeColorArray(bool[,] grid)
        {
            if (grid == null) return;
            if (grid.GetLength(0) <= _Grid.GetLength(0) && grid.GetLength(1) <= _Grid.GetLength(1)) //Will crash if its to big
            {
                for (int y = 0; y < grid.GetLength(1); y++)
                {
                    for (int x = 0; x < grid.GetLength(0); x++)
                    {
                        setLEDAt(new Point(x, y), grid[x, y]);
                    }
                }
            }
        }

        /// <summary>
        ///     Gets whether the value is true or not.
        /// </summary>
        /// <param name="location">Location of the point to check</param>
        /// <returns></returns>
        public bool getLEDAt(Point location)
        {
            return _Grid[location.X, location.Y];
        }

        /// <summary>
        ///     Returns a string of the current grid representation.
        /// </summary>
        /// <returns>The grid as a string of ones and zeros.</returns>
        public String getLEDString()
        {
            String outstr = "";
            for (int i = 0; i < LEDsHigh; i++)
            {
                for (int j = LEDsWide - 1; j >= 0; j--)
                {
                    if (_Grid[j, i])
                        outstr = outstr + "1";
                    else
                        outstr = outstr + "0";
                }
            }
            return outstr;
        }

        /// <summary>
        ///     Sets the values left to right top to bottom using the string
        /// </summary>
        /// <param name="Val">Value of the string</param>
        public void setAllLEDs(String Val)
        {
            for (int i = 0; i < Val.Length && i < _Grid.Length; i++)
            {
                //Calculate the point
                int y = i / LEDsWide;
                int x = i - y * LEDsWide;

                switch (Val[i])
                {
                    case '1':
                        _Grid[x, y] = true;
                        break;
                    case '0':
                        _Grid[x, y] = false;
                        break;
                    case 'X':
                        _Grid[x, y] = !_Grid[x, y];
                        break;
                    case 'U':
                        _Grid[x, y] = !_Grid[x, y];
                        break;
                }
                Invalidate();
            }
        }

        /// <summary>
        ///     Turns all pixels to true or false
        /// </summary>
        /// <param name="State">Value the pixels should be set to</param>
        public void setAllLEDs(bool State)
        {
            for (int i = 0; i < LEDsHigh; i++)
            {
                for (int j = 0; j < LEDsWide; j++)
                {
                    _Grid[j, i] = State;
                }
            }
        }

        /// <summary>
        ///     Method to set all the LEDs to Random values.  50% chance for true or false.
        /// </summary>
        public void setAllLEDsToRandom()
        {
            Random rand = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < LEDsHigh; i++)
            {
                for (int j = 0; j < LEDsWide; j++)
                {
                    _Grid[j, i] = rand.NextDouble() >= 0.5;
                }
            }
        }

        /// <summary>
        ///     Gets the array or grid that contains the color data.
        /// </summary>
        [System.ComponentModel.Description("Get the array or grid that contains the color data.")]
        [System.ComponentModel.Category("Grid Properties")]
        public bool[,] Grid
        {
            get
            {
                bool[,] tempGrid = new bool[LEDsWide, LEDsHigh];
                for (int i = 0; i < LEDsHigh; i++)
                {
                    for (int j = 0; j < LEDsWide; j++)
                    {
                        tempGrid[j, i] = _Grid[j, i];
                    }
                }
                return tempGrid;
            }
        }

        /// <summary>
        ///     Gets or sets the LED diameter (how big the LEDs are)
        /// </summary>
        [System.ComponentModel.Description("Get or set the radius of the LEDs")]
        [System.ComponentModel.Category("Grid Properties")]
        public int LED_Radius
        {
            get { return _LED_Diameter/2; }
            set
            {
                if (value == 0) value = 1;
                _LED_Diameter = value*2;
                resetDisplay();
            }
        }

        /// <summary>
        ///     Gets the size of the display (LEDs wide by LEDs high)
        /// </summary>
        [System.ComponentModel.Category("Grid Properties")]
        [System.ComponentModel.Description("Get the size of the display (LEDs wide by LEDs high)")]
        public Size LED_Grid_Size
        {
            get { return new Size(LEDsWide, LEDsHigh); }
        }

        /// <summary>
        ///     Sets whether the LEDs should be round or not.  True = round, false = square.
        /// </summary>
        [System.ComponentModel.Category("Grid Properties")]
        [System.ComponentModel.Description("Set true to draw round LEDs. Set false to draw square LEDs")]
        public bool Round_LEDs
        {
            get { return round; }
            set { round = value; }
        }

        /// <summary>
        ///     Sets whether the display accepts mouse input or not.  True = no mouse input.
        /// </summary>
        [System.ComponentModel.Description("Enable/Disable Mouse Input")]
        [System.ComponentModel.Category("Grid Properties")]
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; }
        }

        /// <summary>
        ///     Sets the starting color of all the LEDs.
        /// </summary>
        [System.ComponentModel.Description("Set the starting color of all the LEDs")]
        [System.ComponentModel.Category("Grid Properties")]
        public Color Start_Color
        {
            get { return _oneColor; }
            set
            {
                _oneColor = value;
                resetDisplay();
            }
        }

        /// <summary>
        ///     Toggles an LED on mousedown, if mouse input is enabled.
        /// </summary>
        private void LED_Display_ControlMouseDown(object sender, MouseEventArgs e)
        {
            if (_ReadOnly) return;
            System.Drawing.Point mouseClick = new System.Drawing.Point(e.X/(LED_Radius*2), e.Y/(LED_Radius*2));
            _mousepos = new System.Collections.Generic.List<System.Drawing.Point>();
            _mousepos.Add(mouseClick);
            invertLEDAt(mouseClick);
            this.Refresh();
        }

        /// <summary>
        ///     Toggles an LED on mousemove, if mouse input is enabled.
        /// </summary>
        private void LED_Display_ControlMouseMove(object sender, MouseEventArgs e)
        {
            if (_ReadOnly) return;
            System.Drawing.Point mouseClick = new System.Drawing.Point(e.X/(LED_Radius*2), e.Y/(LED_Radius*2));
            if (e.Button == MouseButtons.Left)
            {
                if (!_mousepos.Contains(mouseClick))
                {
                    invertLEDAt(mouseClick);
                    _mousepos.Add(mouseClick);
                }
            }
            this.Refresh();
        }

        //Override functions

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     This method is required for Windows Forms designer support.
        ///     Do not change the method contents inside the source code editor. The Forms designer might
        ///     not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LED_Display_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.DoubleBuffered = true;
            this.Name = "LED_Display_Control";
            this.Size = new System.Drawing.Size(239, 213);
            this.Load += new System.EventHandler(this.LED_Grid_Display_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LED_Grid_Display_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LED_Display_ControlMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LED_Display_ControlMouseMove);
            this.Resize += new System.EventHandler(this.LED_Grid_Display_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
