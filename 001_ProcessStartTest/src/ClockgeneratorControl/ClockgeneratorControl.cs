#region usings

using System;

#endregion

namespace ClockgeneratorControl
{
    /// <summary>
    ///     Control that generates a counting value in different codes.
    /// </summary>
    public class ClockgeneratorControl : System.Windows.Forms.UserControl
    {
        int _TrackBarValue = 0;

        private bool _delay = true;
        private System.Windows.Forms.Button _bnStep;
        private System.Windows.Forms.CheckBox _CheckBoxTimer;
        private System.Windows.Forms.TrackBar _ValueTrackBar;
        private System.Windows.Forms.TrackBar _SpeedTrackBar;
        private System.Windows.Forms.RichTextBox _TextBox;
        private System.Windows.Forms.DomainUpDown _SelectStatus;
        private System.Windows.Forms.Label _label2;
        private System.Windows.Forms.Label _label1;
        private System.Windows.Forms.Timer _actionsTimer;

        public event ChangedEventHandler Changed;

        /// <summary>
        ///     Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public ClockgeneratorControl()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            //Setup the time dealy
            _actionsTimer.Interval = _SpeedTrackBar.Value;

            //Setup the initial statuses in the combo box
            _SelectStatus.Items.Add("Off");
            _SelectStatus.Items.Add("Binär");
            _SelectStatus.Items.Add("BCD");
            _SelectStatus.Items.Add("Gray");
            _SelectStatus.SelectedIndex = 0;

            //Update the Text of the checkbox
            CheckBoxTimerCheckedChanged(null, EventArgs.Empty);
        }

        private void ClockgeneratorControlLoad(object sender, EventArgs e)
        {
        }

        private void ClockgeneratorControlPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void ClockgeneratorControlResize(object sender, EventArgs e)
        {
        }

        //Change the state every tick
        private void actionsTimer_Tick(object sender, EventArgs e)
        {
            if (_ValueTrackBar.Maximum == _ValueTrackBar.Value)
                _ValueTrackBar.Value = 0;
            else
                _ValueTrackBar.Value++;

            ValueChanged();
        }

        /// <summary>
        ///     Method which updates all the displays and calls the event handler.
        /// </summary>
        public void ValueChanged()
        {
            if (_SelectStatus.SelectedItem.ToString() == "BCD")
            {
                //Get the decimal number as string
                string decimalString = _ValueTrackBar.Value.ToString();
                int carry = 0;
                _TrackBarValue = 0;

                //Convert the decimal string to the little endian BCD value
                for (int i = decimalString.Length - 1; i >= 0; --i)
                {
                    int digit = int.Parse(decimalString[i].ToString(), System.Globalization.NumberStyles.HexNumber);
                    digit += carry;
                    carry = digit/10;
                    digit %= 10;
                    _TrackBarValue += digit*(int) Math.Pow(16, decimalString.Length - i - 1);
                }
                _TrackBarValue += carry*(int) Math.Pow(16, decimalString.Length);
            }
            else
            {
                if (_SelectStatus.SelectedItem.ToString() == "Gray")
                    _TrackBarValue = _ValueTrackBar.Value >> 1 ^ _ValueTrackBar.Value;
                else
                    //Just copy for the decimal and binary
                    _TrackBarValue = _ValueTrackBar.Value;
            }

            //Update the text of the text edit
            _TextBox.Text = _TrackBarValue.ToString("D5") + "d\n" + _TrackBarValue.ToString("X4") + "h\n" +
                            Convert.ToString(_TrackBarValue, 2) + "b" + "\n\n" + _ValueTrackBar.Value.ToString("D5");

            //Execute the handle function
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Function for getting the current string for the transmitter.
        /// </summary>
        /// <returns>Returns the string</returns>
        public string getString()
        {
            if (_SelectStatus.SelectedItem.ToString() == "Off")
            {
                return "";
            }
            else
            {
                //Fill the 32 characters of return-characters with 0 left aligned of the value in the track bar
                string ret = Convert.ToString(_TrackBarValue, 2);
                ret = new string('0', 32 - ret.Length) + ret;

                //Reverse the string
                char[] charArray = ret.ToCharArray();
                Array.Reverse(charArray);
                return new string(charArray);
            }
        }

        /// <summary>
        ///     Property to set whether the program should wait or not.  This is similar to handshaking/ready-accept.
        /// </summary>
        [System.ComponentModel.Category("Grid Properties")]
        [System.ComponentModel.Description("Set whether the program should wait after a command.")]
        public bool Actions_Delayed
        {
            get { return _delay; }
            set { _delay = value; }
        }

        /// <summary>
        ///     Called when the Status is changed
        /// </summary>
        private void SelectStatusSelectedItemChanged(object sender, EventArgs e)
        {
            if (_SelectStatus.SelectedItem.ToString() == "Off")
            {
                _TextBox.Enabled = false;
                _actionsTimer.Stop();
                _SpeedTrackBar.Enabled = false;
                _ValueTrackBar.Enabled = false;
                _CheckBoxTimer.Enabled = false;
                _bnStep.Enabled = false;
            }
            else
            {
                _TextBox.Enabled = true;
                _ValueTrackBar.Enabled = true;
                _CheckBoxTimer.Enabled = true;
                CheckBoxTimerCheckedChanged(null, EventArgs.Empty);
            }

            ValueChanged();
        }

        /// <summary>
        ///     Called when the user changed the speed
        /// </summary>
        private void SpeedTrackBarScroll(object sender, EventArgs e)
        {
            _actionsTimer.Interval = _SpeedTrackBar.Value;
        }

        /// <summary>
        ///     Called when the user changed the value of the track bar
        /// </summary>
        private void ValueTrackBarScroll(object sender, EventArgs e)
        {
            ValueChanged();
        }

        /// <summary>
        ///     Chandes the status of the checkbox so that everything can be controlld automatic or manual
        /// </summary>
        void CheckBoxTimerCheckedChanged(object sender, EventArgs e)
        {
            if (_CheckBoxTimer.Checked && _SelectStatus.SelectedItem.ToString() != "Off")
            {
                _actionsTimer.Start();
                _SpeedTrackBar.Enabled = true;
            }
            else
            {
                _actionsTimer.Stop();
                _SpeedTrackBar.Enabled = false;
            }

            _bnStep.Enabled = !_CheckBoxTimer.Checked;
        }

        /// <summary>
        ///     When the step button is called the value of the track bar should increment
        /// </summary>
        void BnStepClick(object sender, EventArgs e)
        {
            actionsTimer_Tick(null, EventArgs.Empty);
        }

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
            this.components = new System.ComponentModel.Container();
            this._actionsTimer = new System.Windows.Forms.Timer(this.components);
            this._ValueTrackBar = new System.Windows.Forms.TrackBar();
            this._label1 = new System.Windows.Forms.Label();
            this._label2 = new System.Windows.Forms.Label();
            this._SpeedTrackBar = new System.Windows.Forms.TrackBar();
            this._SelectStatus = new System.Windows.Forms.DomainUpDown();
            this._TextBox = new System.Windows.Forms.RichTextBox();
            this._CheckBoxTimer = new System.Windows.Forms.CheckBox();
            this._bnStep = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._ValueTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._SpeedTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // _actionsTimer
            // 
            this._actionsTimer.Interval = 500;
            this._actionsTimer.Tick += new System.EventHandler(this.actionsTimer_Tick);
            // 
            // _ValueTrackBar
            // 
            this._ValueTrackBar.LargeChange = 1024;
            this._ValueTrackBar.Location = new System.Drawing.Point(65, 7);
            this._ValueTrackBar.Maximum = 65535;
            this._ValueTrackBar.Name = "ValueTrackBar";
            this._ValueTrackBar.Size = new System.Drawing.Size(250, 42);
            this._ValueTrackBar.TabIndex = 0;
            this._ValueTrackBar.TickFrequency = 4096;
            this._ValueTrackBar.Scroll += new System.EventHandler(this.ValueTrackBarScroll);
            // 
            // _label1
            // 
            this._label1.Location = new System.Drawing.Point(7, 15);
            this._label1.Name = "label1";
            this._label1.Size = new System.Drawing.Size(38, 23);
            this._label1.TabIndex = 2;
            this._label1.Text = "Wert";
            // 
            // _label2
            // 
            this._label2.Location = new System.Drawing.Point(7, 50);
            this._label2.Name = "label2";
            this._label2.Size = new System.Drawing.Size(57, 23);
            this._label2.TabIndex = 3;
            this._label2.Text = "Wartezeit";
            // 
            // _SpeedTrackBar
            // 
            this._SpeedTrackBar.LargeChange = 100;
            this._SpeedTrackBar.Location = new System.Drawing.Point(65, 50);
            this._SpeedTrackBar.Maximum = 3000;
            this._SpeedTrackBar.Minimum = 10;
            this._SpeedTrackBar.Name = "SpeedTrackBar";
            this._SpeedTrackBar.Size = new System.Drawing.Size(250, 42);
            this._SpeedTrackBar.TabIndex = 4;
            this._SpeedTrackBar.TickFrequency = 100;
            this._SpeedTrackBar.Value = 10;
            this._SpeedTrackBar.Scroll += new System.EventHandler(this.SpeedTrackBarScroll);
            // 
            // _SelectStatus
            // 
            this._SelectStatus.Location = new System.Drawing.Point(321, 7);
            this._SelectStatus.Name = "SelectStatus";
            this._SelectStatus.Size = new System.Drawing.Size(120, 20);
            this._SelectStatus.TabIndex = 5;
            this._SelectStatus.Text = "SelectStatus";
            this._SelectStatus.SelectedItemChanged += new System.EventHandler(this.SelectStatusSelectedItemChanged);
            // 
            // _TextBox
            // 
            this._TextBox.Location = new System.Drawing.Point(321, 33);
            this._TextBox.Name = "TextBox";
            this._TextBox.Size = new System.Drawing.Size(120, 80);
            this._TextBox.TabIndex = 6;
            this._TextBox.Text = "";
            // 
            // _CheckBoxTimer
            // 
            this._CheckBoxTimer.Checked = true;
            this._CheckBoxTimer.CheckState = System.Windows.Forms.CheckState.Checked;
            this._CheckBoxTimer.Location = new System.Drawing.Point(3, 89);
            this._CheckBoxTimer.Name = "CheckBoxTimer";
            this._CheckBoxTimer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._CheckBoxTimer.Size = new System.Drawing.Size(70, 24);
            this._CheckBoxTimer.TabIndex = 7;
            this._CheckBoxTimer.Text = "TimerOn";
            this._CheckBoxTimer.UseVisualStyleBackColor = true;
            this._CheckBoxTimer.CheckedChanged += new System.EventHandler(this.CheckBoxTimerCheckedChanged);
            // 
            // _bnStep
            // 
            this._bnStep.Location = new System.Drawing.Point(162, 89);
            this._bnStep.Name = "bnStep";
            this._bnStep.Size = new System.Drawing.Size(75, 23);
            this._bnStep.TabIndex = 8;
            this._bnStep.Text = "Step";
            this._bnStep.UseVisualStyleBackColor = true;
            this._bnStep.Click += new System.EventHandler(this.BnStepClick);
            // 
            // ClockgeneratorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._bnStep);
            this.Controls.Add(this._CheckBoxTimer);
            this.Controls.Add(this._TextBox);
            this.Controls.Add(this._SelectStatus);
            this.Controls.Add(this._SpeedTrackBar);
            this.Controls.Add(this._label2);
            this.Controls.Add(this._label1);
            this.Controls.Add(this._ValueTrackBar);
            this.DoubleBuffered = true;
            this.Name = "ClockgeneratorControl";
            this.Size = new System.Drawing.Size(450, 123);
            this.Load += new System.EventHandler(this.ClockgeneratorControlLoad);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ClockgeneratorControlPaint);
            this.Resize += new System.EventHandler(this.ClockgeneratorControlResize);
            ((System.ComponentModel.ISupportInitialize)(this._ValueTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._SpeedTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
