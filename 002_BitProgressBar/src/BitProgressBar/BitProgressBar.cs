/*
 * Shows a chosen slice of a bit string as a bar whose fill matches the slice's unsigned value. Two
 * text boxes that accept only digits hold the MSB and LSB positions. Whenever either box changes,
 * CalcBorder clamps the positions and sets the bar's Maximum to 2^bits − 1. SetValue reads the
 * same boxes to cut the slice out of a string and set the bar's Value. The AktivCalc flag stops
 * CalcBorder from re-entering itself while it rewrites a box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BitProgressBar
{
	public class BitProgressBar : UserControl
	{
		/// <summary>
		/// ChangeText rewrites a text box, which raises TextChanged and calls CalcBorder again;
		/// while this flag is set, that nested call returns at once.
		/// </summary>
		private bool AktivCalc = false;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textMSB;
        private System.Windows.Forms.TextBox textLSB;
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BitProgressBar()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
            CalcBorder();
		}

        /// <summary>
        /// Ändert den Text der Textbox und behält wenn möglich den Cursor
        /// </summary>
        /// <param name="box"></param>
        /// <param name="Value"></param>
        private void ChangeText(TextBox box, int Value)
        {
            // Setting Text moves the caret to the start, so the old position is saved and put
            // back, capped at the new text length.
            int CursorPos = box.SelectionStart;
            box.Text = Value.ToString();
            if (box.Text.Length > 0) box.SelectionStart = Math.Min(CursorPos, box.Text.Length); // and then fix the cursor position if possible
        }

        private void CalcBorder()
        {
            if (AktivCalc) return;
            AktivCalc = true;

            int MSB;
            int LSB;

            try
            {
                MSB = int.Parse(textMSB.Text);
                LSB = int.Parse(textLSB.Text);
            }
            catch (Exception)
            {
                // Empty or unparsable input leaves the range and the bar unchanged; the flag is
                // cleared here or every later edit would be ignored.
                AktivCalc = false;
                return;
            }

            int Bits = Math.Abs(MSB - LSB) + 1;

            // Shrinks the higher position so the span is 24 bits: MSB 30 and LSB 0 give 31 bits,
            // Border 7, and MSB becomes 23.
            if (Bits > 24) // BitProgressBar max 24Bit
            {
                int Border = Bits - 24;
                if (MSB > LSB)
                    ChangeText(textMSB,MSB -= Border);
                else
                    ChangeText(textLSB,LSB -= Border);
            }
            if (MSB > 31) // Max 32 Bits
                ChangeText(textMSB,MSB = 31);
            if (LSB > 31) // Max32Bits
                ChangeText(textLSB,LSB = 31);
            Bits = Math.Abs(MSB - LSB) + 1;

            // For 8 bits this is 256, so the bar runs from 0 to 255.
            int Maximum = (int)Math.Round(Math.Pow(2, Bits));
            progressBar.Hide();
            progressBar.Maximum = Maximum - 1;
            progressBar.Show();
            AktivCalc = false;
        }

		private void TextMSBKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Subscribers to this control's own KeyPress see each key before the filter below
			// marks it handled.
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

		public void SetValue(string InD)
		{
			// reverse!
			char[] charArray = InD.ToCharArray();
            // After reversal, string index equals bit number, with bit 0 at index 0.
            System.Array.Reverse(charArray);
			InD = new string(charArray);
			int MSB;
			int LSB;
			// cut the interesting Bits
            try
            {
                MSB = int.Parse(textMSB.Text);
                LSB = int.Parse(textLSB.Text);
				// Example: InD "1010" with MSB 3 and LSB 1 reverses to "0101", keeps length 4
				// after padding, and Substring(1,3) gives "101", which the loop sums to 1 + 4 = 5.
				InD = InD.PadRight(Math.Max(MSB, LSB) + 1, '0'); // missing high bits are 0
				InD = InD.Substring(Math.Min(MSB, LSB), Math.Abs(MSB - LSB) + 1);
            }
            catch (Exception){
                // Unparsable positions, or any failure while cutting the slice, empty the bar.
                progressBar.Value = 0;
                return;
            }

			int AnzeigeWert=0;
			for (int t=0; t< InD.Length; t++)
			{
				switch (InD[t])
				{
					// '1' and 'H' count as set bits; every other character counts as 0.
					case '1':
					case 'H':
					AnzeigeWert += (int)Math.Pow(2,t);
					break;
				}
			}
            progressBar.Value = AnzeigeWert;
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
            this.textLSB = new System.Windows.Forms.TextBox();
            this.textMSB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // textLSB
            // 
            this.textLSB.Location = new System.Drawing.Point(468, 9);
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
            this.textMSB.Location = new System.Drawing.Point(405, 9);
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
            this.label3.Location = new System.Drawing.Point(439, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "LSB";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(372, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 18);
            this.label4.TabIndex = 12;
            this.label4.Text = "MSB";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(11, 9);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(355, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 13;
            // 
            // BitProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textMSB);
            this.Controls.Add(this.textLSB);
            this.DoubleBuffered = true;
            this.Name = "BitProgressBar";
            this.Size = new System.Drawing.Size(508, 44);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
