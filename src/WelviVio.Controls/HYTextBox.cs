using System;
using System.Globalization;
using System.Windows.Forms;

namespace WelviVio.Controls
{
    /// <summary>
    /// 数值输入框。A text box that refuses typed characters which would not leave a number as its
    /// properties describe: with IsNumber = 限制输入 only digits, a decimal point (not for 整数 boxes,
    /// and at most DecimalPlaces digits after it when that is positive), a leading '-' (IsInputMinus,
    /// and not 强制为正) or '+' (IsInputPlus), and no value above MostValue.Max when a range is set.
    /// Control keys always pass, and text set from code is taken as it is. Efficacious, IsEmpty,
    /// IsRecord, IsRemoveZero and Prefix are kept for the designer and change nothing here.
    /// </summary>
    public class HYTextBox : TextBox
    {
        public int DecimalPlaces { get; set; } = -1;

        public int Efficacious { get; set; } = -1;

        public bool IsEmpty { get; set; } = true;

        public bool IsInputMinus { get; set; }

        public bool IsInputPlus { get; set; }

        public NumberType IsInt { get; set; }

        public InputSelection IsNumber { get; set; }

        public SymbolSelect IsPositive { get; set; }

        public bool IsRecord { get; set; }

        public bool IsRemoveZero { get; set; }

        public MostValue MostValue { get; set; }

        public string Prefix { get; set; } = "";

        /// <summary>
        /// The form's own KeyPress handlers run first; a key they let through is then checked
        /// against the text it would produce.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || IsNumber != InputSelection.限制输入 || char.IsControl(e.KeyChar))
            {
                return;
            }
            string text = Text ?? "";
            int start = Math.Min(SelectionStart, text.Length);
            int length = Math.Min(SelectionLength, text.Length - start);
            e.Handled = !IsAllowed(text.Remove(start, length).Insert(start, e.KeyChar.ToString()));
        }

        private bool IsAllowed(string text)
        {
            string number = text;
            if (number.StartsWith("-"))
            {
                if (!IsInputMinus || IsPositive == SymbolSelect.强制为正)
                {
                    return false;
                }
                number = number.Substring(1);
            }
            else if (number.StartsWith("+"))
            {
                if (!IsInputPlus)
                {
                    return false;
                }
                number = number.Substring(1);
            }
            int dot = number.IndexOf('.');
            if (dot >= 0)
            {
                int decimals = number.Length - dot - 1;
                if (IsInt == NumberType.整数 || DecimalPlaces == 0 || (DecimalPlaces > 0 && decimals > DecimalPlaces))
                {
                    return false;
                }
            }
            foreach (char c in number.Remove(Math.Max(dot, 0), dot >= 0 ? 1 : 0))
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            double value;
            return MostValue.Max <= MostValue.Min
                || !double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                || value <= MostValue.Max;
        }
    }
}
