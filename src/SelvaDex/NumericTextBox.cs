using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ASCOM.SelvaDex.NumericTextBoxControl
{
    // A text box that refuses a typed character when the text it would give does not match Format.
    public class NumericTextBox : TextBox
    {
        public int DecimalNumbers { get; set; }
        public string Format { get; set; }
        public bool HasNegatives { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !string.IsNullOrEmpty(Format))
            {
                string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
                e.Handled = !Regex.IsMatch(text, Format);
            }
            base.OnKeyPress(e);
        }
    }
}
