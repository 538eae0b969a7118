/*
 * Generates a counting value for a bit range and shows it in decimal, hex and binary. A timer or
 * the Step button advances ValueTrackBar and wraps it to 0 after its Maximum. ValueChanged encodes
 * the position in the selected mode (Binär plain, BCD or Gray), stores it in TrackBarValue, writes
 * the text line and raises Changed. insertString writes that value's bits into a caller's string
 * between the LSB and MSB positions. CalcBorder recomputes the track bar range when MSB or LSB is
 * edited or the timer state is re-evaluated. The AktivCalc flag keeps it and ValueChanged from
 * running while a range update is underway.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ClockgeneratorControl
{
	public class ClockgeneratorControl : UserControl
	{
		/// <summary>
		/// Holds the encoded value last computed by ValueChanged; insertString reads it, so it lags
		/// the track bar until ValueChanged runs.
		/// </summary>
		private int TrackBarValue=0;
		/// <summary>
		/// Set while CalcBorder runs, so nested CalcBorder calls and any ValueChanged call return
		/// at once.
		/// </summary>
		private bool AktivCalc = false;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textMSB;
        private System.Windows.Forms.TextBox textLSB;
        private System.Windows.Forms.Button bnStep;
        private System.Windows.Forms.CheckBox CheckBoxTimer;
        private System.Windows.Forms.TrackBar ValueTrackBar;
        private System.Windows.Forms.TrackBar SpeedTrackBar;
        private System.Windows.Forms.RichTextBox TextBox;
        private System.Windows.Forms.DomainUpDown SelectStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer actionsTimer;

		public event ChangedEventHandler Changed;

		// Needed for the Visual Studio NET Forms Designer 
		private System.ComponentModel.IContainer components = null;

		public ClockgeneratorControl()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
			// The timer interval follows the speed bar in milliseconds, which ranges from 10 to
			// 3000 here.
			actionsTimer.Interval = SpeedTrackBar.Value;
			// The items must exist and SelectedIndex must be set before the call below, because
			// CalcBorder and SetState read SelectedItem.ToString().
			SelectStatus.Items.Add("Off");
			SelectStatus.Items.Add("Binär");
			SelectStatus.Items.Add("BCD");
			SelectStatus.Items.Add("Gray");
			SelectStatus.SelectedIndex=0;
			CheckBoxTimerCheckedChanged(null,EventArgs.Empty);
		}

		private void SelectStatusSelectedItemChanged(object sender, System.EventArgs e)
		{
			SetState(true);
			ValueChanged();
		}

		/// <summary>
		/// EnableIt only controls the MSB and LSB boxes; outside Off mode,
		/// CheckBoxTimerCheckedChanged decides on the timer, the speed bar and Step.
		/// </summary>
		private void SetState(bool EnableIt)
		{
			if (SelectStatus.SelectedItem.ToString() == "Off")
			{
				TextBox.Enabled = false;
				actionsTimer.Stop();
				SpeedTrackBar.Enabled=false;
				ValueTrackBar.Enabled=false;
				CheckBoxTimer.Enabled=false;
                bnStep.Enabled = false;
                textLSB.Enabled = false;
                textMSB.Enabled = false;
			}
			else
			{
				TextBox.Enabled = true;
				ValueTrackBar.Enabled=true;
				CheckBoxTimer.Enabled=true;
				CheckBoxTimerCheckedChanged(null,EventArgs.Empty);
                textLSB.Enabled = EnableIt;
                textMSB.Enabled = EnableIt;
			}
		}

		private void SpeedTrackBarScroll(object sender, System.EventArgs e)
		{
			actionsTimer.Interval = SpeedTrackBar.Value;
		}

		private void ValueTrackBarScroll(object sender, System.EventArgs e)
		{
			ValueChanged();
		}

        private void CheckBoxTimerCheckedChanged(object sender, System.EventArgs e)
        {
            // The timer runs only when its box is ticked and a mode other than Off is selected.
            if ((CheckBoxTimer.Checked == true) && (SelectStatus.SelectedItem.ToString() != "Off"))
            {
                actionsTimer.Start();
                SpeedTrackBar.Enabled = true;
            }
            else
            {
                actionsTimer.Stop();
                SpeedTrackBar.Enabled = false;
            }
            // Step is enabled for manual stepping, which applies when the timer box is unticked.
            bnStep.Enabled = !CheckBoxTimer.Checked;
            CalcBorder();
        }

        private void BnStepClick(object sender, System.EventArgs e)
        {
            actionsTimer_Tick(null, EventArgs.Empty);
        }

        private void actionsTimer_Tick(object sender, System.EventArgs e)
        {
            // Counting wraps: at Maximum, the next step returns to 0.
            if (ValueTrackBar.Maximum == ValueTrackBar.Value)
                ValueTrackBar.Value = 0;
            else
                ValueTrackBar.Value += 1;
            ValueChanged();
        }


		public int ConvertDezimal2BCD(int Val)
		{
			int result = 0;
			string DezString = Val.ToString();
			// Puts each decimal digit into its own 4-bit nibble, with the last digit in the lowest
			// nibble; for example, 47 becomes 4*16 + 7 = 0x47 = 71.
			for (int I = DezString.Length-1; I >= 0; I--)
			{
				int RestWert = int.Parse(DezString[I].ToString());
				RestWert *= (int)Math.Pow(16,DezString.Length-I-1);
				result += RestWert;
			}
			return result;
		}


		public void ValueChanged()
		{
			if (AktivCalc) return;
            int BinaryLength, DezimalLength, HexLength;
            
            // Digit counts needed to show every value of the range: 16 bits give ceil(0.301*16) =
            // 5 decimal, 16 binary and 4 hex digits. An empty box falls back to logarithms of the
            // track bar Maximum.
            try
            {
                // Positionen auslesen
                int Bits = Math.Abs(int.Parse(textMSB.Text) - int.Parse(textLSB.Text)) + 1;
                // Abspeichern
                DezimalLength = (int)Math.Ceiling(Math.Log10(2) * Bits);
                BinaryLength = Bits;
                HexLength = (int)Math.Ceiling((Bits / 4.0));
            }
            catch (Exception)
            {
                // Kein Wert angegeben
                // Positionen auf volle Länge
                DezimalLength = (int)Math.Ceiling(Math.Log10(ValueTrackBar.Maximum));
                BinaryLength = (int)Math.Ceiling(Math.Log(ValueTrackBar.Maximum, 2));
                HexLength = (int)Math.Ceiling(Math.Log(ValueTrackBar.Maximum, 16));
            }
            
			//Triggern des EventHandlers für die Anzeige
			if (SelectStatus.SelectedItem.ToString() == "BCD") // We have Decimal Part here
			{
				// Value must be a valid BCD
				TrackBarValue = ConvertDezimal2BCD(ValueTrackBar.Value);  
			}
			else
				if (SelectStatus.SelectedItem.ToString() == "Gray")
				{
					// Gray code: 5 (101) xor 2 (010) gives 7 (111), so neighbouring counts differ
					// in one bit.
					TrackBarValue= ValueTrackBar.Value ^ (ValueTrackBar.Value >> 1);
				}
				else TrackBarValue = ValueTrackBar.Value;

			// For value 5 over 4 bits this gives "05d 5h  0101b      00005"; the last field is the
			// raw track bar position, not the encoded value.
			TextBox.Text = InsertPoints(TrackBarValue.ToString("D"),DezimalLength) + "d " +
				InsertPoints(TrackBarValue.ToString("X"),HexLength) + "h  " +
				InsertPoints(Convert.ToString(TrackBarValue,2),BinaryLength) + "b      " +
				ValueTrackBar.Value.ToString("D5");

			// Left alignment is applied to all of the text, and then the selection is collapsed.
			TextBox.SelectAll();
			TextBox.SelectionAlignment = HorizontalAlignment.Left;
			TextBox.SelectionLength=0;

			if (Changed!= null) Changed(this,EventArgs.Empty); // Send Event
		}

		public string InsertPoints(string Val, int Size) 
		{
			string Result = "";
			// Pads with leading zeros up to Size but never truncates, then puts a dot before every
			// fourth character counted from the right, so "10110" becomes "1.0110".
			if (Size > Val.Length) 
				Val = new string('0',Size-Val.Length)+Val;

			int cnt=0;
			while (cnt < Val.Length)
			{
				if (cnt % 4==0 && cnt!=0) 
				{
					Result = "." + Result;
				}
				Result = Val[Val.Length-cnt-1] + Result;
				cnt++;
			}
			return Result;
		}

		public string insertString(string Input)
		{
            // Input comes back unchanged in Off mode or when a position box can't be parsed.
            if (SelectStatus.Items[SelectStatus.SelectedIndex].ToString() == "Off") return Input;
            int Start, Length;
			try
			{

				Start = Math.Min(int.Parse(textMSB.Text), int.Parse(textLSB.Text));
				Length = Math.Abs(int.Parse(textMSB.Text) - int.Parse(textLSB.Text)) + 1;
									
			}catch (Exception){
				return Input;
			}
			
			// Clips the range to the input: with an 8-character input, MSB 15 and LSB 0, Length
			// drops to 8.
			if (Input.Length < Start + Length) 
			{
				if (Input.Length < Start)
					Start=Input.Length-1;
				Length=Input.Length-Start;
			}


			// Convert value to binary with the right bit-length
			string Trackbar = Convert.ToString(TrackBarValue,2);
			
			// Pads with zeros, or keeps only the lowest Length bits, so exactly Length characters
			// get written.
			if (Trackbar.Length < Length)
			{
				Trackbar = new String('0',Length-Trackbar.Length) + Trackbar;
			}
			else
				Trackbar = Trackbar.Substring(Trackbar.Length-Length);

			// Reversal puts bit 0 at index Start: value 1 with Start 2 and Length 4 turns
			// "00000000" into "00100000".
			char[] charArray = Trackbar.ToCharArray();
			System.Array.Reverse(charArray);
			Input = Input.Remove(Start,Length);
			return Input.Insert(Start,new string(charArray));
		}

        /// <summary>
        /// Ändert den Text der Textbox und behält wenn möglich den Cursor
        /// </summary>
        /// <param name="box"></param>
        /// <param name="Value"></param>
        private void ChangeText(TextBox box, int Value)
        {
            int CursorPos = box.SelectionStart;
            box.Text = Value.ToString();
            if (box.Text.Length > 0) box.SelectionStart = Math.Min(CursorPos, box.Text.Length); // and then fix the cursor position if possible
        }

        private void CalcBorder()
        {
            if (AktivCalc) return;
            AktivCalc = true;
            // The timer stays stopped while the range changes; CheckBoxTimerCheckedChanged
            // restarts it at the end if it is still enabled.
            actionsTimer.Stop();

            int MSB;
            int LSB;

            try
            {
                MSB = int.Parse(textMSB.Text);
                LSB = int.Parse(textLSB.Text);
            }
            catch (Exception)
            {
                AktivCalc = false;
                return;
            }

            int Bits = Math.Abs(MSB - LSB) + 1;

            if (Bits > 24) // TrackBar max 24Bit (if theres more than 24 Bit, ValueTrackBar.TickFrequency=0 and a division by zero occurs)
            {
                int Border = Bits - 24;
                if (MSB > LSB)
                    ChangeText(textMSB, MSB -= Border);
                else
                    ChangeText(textLSB, LSB -= Border);
            }
            if (MSB > 31) // Max 32 Bits
                ChangeText(textMSB, MSB = 31);
            if (LSB > 31) // Max32Bits
                ChangeText(textLSB, LSB = 31);
            Bits = Math.Abs(MSB - LSB) + 1;

            int Maximum = (int)Math.Round(Math.Pow(2, Bits));
            // In BCD mode, the hex digits of 2^bits become decimal digits capped at 9. For 8 bits,
            // 256 is hex "100", read as 100, so the maximum is 99 (BCD 0x99); for 5 bits, 32 is
            // "20", allowing values up to 19.
            if (SelectStatus.SelectedItem.ToString() == "BCD")
            {
                string MaxInHex = "";
                string Max = Maximum.ToString("X");
                for (int I = 0; I < Max.Length; I++)
                {
                    char HexDigit = Max[I];
                    int Digit = int.Parse(HexDigit.ToString(), System.Globalization.NumberStyles.HexNumber);

                    if (Digit > 9) Digit = 9;
                    MaxInHex += Digit.ToString();
                }
                Maximum = int.Parse(MaxInHex); // we got a Dezimal Number here
            }

            ValueTrackBar.Hide();
            ValueTrackBar.Maximum = Maximum - 1;
            ValueTrackBar.Value = Math.Min(ValueTrackBar.Value, Maximum - 1); // Mono keeps a Value above a lowered Maximum
            // For 16 bits, Maximum 65536 gives a tick every 4096 and a LargeChange of 1024.
            ValueTrackBar.TickFrequency = (int)Math.Ceiling(Maximum / 16.0); // only 16 Ticks
            ValueTrackBar.LargeChange = (int)Math.Ceiling(Maximum / 64.0); // only 64 Ticks
            ValueTrackBar.Show();
            // Called while AktivCalc is still set, so the CalcBorder call inside it returns at
            // once; the flag is cleared only afterwards.
            CheckBoxTimerCheckedChanged(null, EventArgs.Empty);
            AktivCalc = false;
        }

        private void TextMSBKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Subscribers to this control's KeyPress see each key first; only digits and backspace
			// reach the box.
			OnKeyPress(e); // to change the calling order during editing
			if (!(
				(Char.IsDigit(e.KeyChar)) || // 0,1,...9
				(e.KeyChar== (char)8) // 8..Backspace
				))
			{
				e.Handled = true;//Don't forward key
			}
		}

		private void TextLSBKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			OnKeyPress(e); // to change the calling order during editing
			if (!(
				(Char.IsDigit(e.KeyChar)) || // 0,1,...9
				(e.KeyChar== (char)8) // 8..Backspace
				))
			{
				e.Handled = true;//Don't forward key
			}
		}

        private void TextMSBTextChanged(object sender, System.EventArgs e)
        {
            CalcBorder();
        }

        private void TextLSBTextChanged(object sender, System.EventArgs e)
        {
            CalcBorder();
        }

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Erforderliche Designer-Methode. Der Inhalt der Methode darf
		/// nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bnStep = new System.Windows.Forms.Button();
            this.ValueTrackBar = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.actionsTimer = new System.Windows.Forms.Timer(this.components);
            this.SelectStatus = new System.Windows.Forms.DomainUpDown();
            this.TextBox = new System.Windows.Forms.RichTextBox();
            this.CheckBoxTimer = new System.Windows.Forms.CheckBox();
            this.textLSB = new System.Windows.Forms.TextBox();
            this.textMSB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ValueTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpeedTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // bnStep
            // 
            this.bnStep.Location = new System.Drawing.Point(426, 60);
            this.bnStep.Name = "bnStep";
            this.bnStep.Size = new System.Drawing.Size(75, 23);
            this.bnStep.TabIndex = 8;
            this.bnStep.Text = "Step";
            this.bnStep.UseVisualStyleBackColor = true;
            this.bnStep.Click += new System.EventHandler(this.BnStepClick);
            // 
            // ValueTrackBar
            // 
            this.ValueTrackBar.LargeChange = 1024;
            this.ValueTrackBar.Location = new System.Drawing.Point(59, 7);
            this.ValueTrackBar.Maximum = 65535;
            this.ValueTrackBar.Name = "ValueTrackBar";
            this.ValueTrackBar.Size = new System.Drawing.Size(250, 42);
            this.ValueTrackBar.TabIndex = 0;
            this.ValueTrackBar.TickFrequency = 4096;
            this.ValueTrackBar.Scroll += new System.EventHandler(this.ValueTrackBarScroll);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Wert";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Wartezeit";
            // 
            // SpeedTrackBar
            // 
            this.SpeedTrackBar.LargeChange = 100;
            this.SpeedTrackBar.Location = new System.Drawing.Point(58, 50);
            this.SpeedTrackBar.Maximum = 3000;
            this.SpeedTrackBar.Minimum = 10;
            this.SpeedTrackBar.Name = "SpeedTrackBar";
            this.SpeedTrackBar.Size = new System.Drawing.Size(250, 42);
            this.SpeedTrackBar.TabIndex = 4;
            this.SpeedTrackBar.TickFrequency = 100;
            this.SpeedTrackBar.Value = 10;
            this.SpeedTrackBar.Scroll += new System.EventHandler(this.SpeedTrackBarScroll);
            // 
            // actionsTimer
            // 
            this.actionsTimer.Interval = 500;
            this.actionsTimer.Tick += new System.EventHandler(this.actionsTimer_Tick);
            // 
            // SelectStatus
            // 
            this.SelectStatus.Location = new System.Drawing.Point(315, 7);
            this.SelectStatus.Name = "SelectStatus";
            this.SelectStatus.Size = new System.Drawing.Size(190, 20);
            this.SelectStatus.TabIndex = 5;
            this.SelectStatus.Text = "SelectStatus";
            this.SelectStatus.SelectedItemChanged += new System.EventHandler(this.SelectStatusSelectedItemChanged);
            // 
            // TextBox
            // 
            this.TextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox.Location = new System.Drawing.Point(7, 90);
            this.TextBox.Name = "TextBox";
            this.TextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.TextBox.Size = new System.Drawing.Size(498, 22);
            this.TextBox.TabIndex = 6;
            this.TextBox.Text = "";
            // 
            // CheckBoxTimer
            // 
            this.CheckBoxTimer.Checked = true;
            this.CheckBoxTimer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxTimer.Location = new System.Drawing.Point(315, 60);
            this.CheckBoxTimer.Name = "CheckBoxTimer";
            this.CheckBoxTimer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CheckBoxTimer.Size = new System.Drawing.Size(70, 24);
            this.CheckBoxTimer.TabIndex = 7;
            this.CheckBoxTimer.Text = "TimerOn";
            this.CheckBoxTimer.UseVisualStyleBackColor = true;
            this.CheckBoxTimer.CheckedChanged += new System.EventHandler(this.CheckBoxTimerCheckedChanged);
            // 
            // textLSB
            // 
            this.textLSB.Location = new System.Drawing.Point(472, 29);
            this.textLSB.MaxLength = 2;
            this.textLSB.Name = "textLSB";
            this.textLSB.Size = new System.Drawing.Size(29, 20);
            this.textLSB.TabIndex = 9;
            this.textLSB.Text = "0";
            this.textLSB.WordWrap = false;
            this.textLSB.TextChanged += new System.EventHandler(this.TextLSBTextChanged);
            this.textLSB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextLSBKeyPress);
            // 
            // textMSB
            // 
            this.textMSB.Location = new System.Drawing.Point(347, 29);
            this.textMSB.MaxLength = 2;
            this.textMSB.Name = "textMSB";
            this.textMSB.Size = new System.Drawing.Size(29, 20);
            this.textMSB.TabIndex = 10;
            this.textMSB.Text = "15";
            this.textMSB.WordWrap = false;
            this.textMSB.TextChanged += new System.EventHandler(this.TextMSBTextChanged);
            this.textMSB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextMSBKeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(443, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "LSB";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(314, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 18);
            this.label4.TabIndex = 12;
            this.label4.Text = "MSB";
            // 
            // ClockgeneratorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textMSB);
            this.Controls.Add(this.textLSB);
            this.Controls.Add(this.bnStep);
            this.Controls.Add(this.CheckBoxTimer);
            this.Controls.Add(this.TextBox);
            this.Controls.Add(this.SelectStatus);
            this.Controls.Add(this.SpeedTrackBar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ValueTrackBar);
            this.DoubleBuffered = true;
            this.Name = "ClockgeneratorControl";
            this.Size = new System.Drawing.Size(508, 122);
            ((System.ComponentModel.ISupportInitialize)(this.ValueTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpeedTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


	}
}
