/*
 * Key-press filters for WinForms text boxes. Each Mask method is meant to be called from a
 * KeyPress handler and rejects a character by setting e.Handled, which stops the TextBox from
 * inserting it. The bool helpers decide which characters are allowed at all. The Mask extensions
 * add rules that look at the text already typed, such as at most one decimal point or one minus
 * sign. MaskDate drives a fixed yyyy-MM-dd layout by caret position, overwriting one digit at a
 * time, and relies on CheckDay, CheckDayOfMonth and IsLeapYear to keep month and day consistent.
 */
using System;
using System.Windows.Forms;

namespace RALTAREL.Util
{
    public static class MaskTextBox
    {
        /// <summary>
        /// char.IsNumber accepts any Unicode numeric character, not only ASCII 0-9. Backspace is
        /// let through so the user can still delete.
        /// </summary>
        public static bool OnlyNumber(char KeyChar)
        {
            return (((char.IsNumber(KeyChar)) || (KeyChar == (char)Keys.Back)));
        }

        public static bool OnlyLetter(char KeyChar)
        {
            return ((char.IsLetter(KeyChar) || (KeyChar == (char)Keys.Back)));
        }

        /// <summary>
        /// Only says which characters may appear in a signed decimal number; how many of each may
        /// appear is checked by the Mask methods.
        /// </summary>
        public static bool Only_Digit_Point_Minus(char KeyChar)
        {
            return ((char.IsNumber(KeyChar)) || (KeyChar == (char)Keys.Back) || (KeyChar == '.') || (KeyChar == '-'));
        }


        public static bool PositiveDoubleNumbers(char KeyChar)
        {
            return ((char.IsNumber(KeyChar)) || (KeyChar == (char)Keys.Back) || (KeyChar == '.'));  
        }

        public static bool Only_Digit_Minus(char KeyChar)
        {
            return ((char.IsNumber(KeyChar)) || (KeyChar == (char)Keys.Back) || (KeyChar == '-'));
        }

        /// <summary>
        /// A minus is refused once the text already holds one. Its position is not checked, so
        /// "12-" can still be typed.
        /// </summary>
        public static void MaskNegAndPosNumbers(this TextBox tb, KeyPressEventArgs e)
        {
            string Text = tb.Text;
            if (e.KeyChar == '-')
                if (Text.IndexOf('-') != -1)
                {
                    e.Handled = true;
                    return;
                }
            if (!MaskTextBox.Only_Digit_Minus(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        public static void MaskNegAndPosDoubleNumbers(this TextBox tb, KeyPressEventArgs e)
        {
            // The checks run in order: a second '.', then a second '-', then the allowed character
            // set. Each early return skips the later checks.
            string Text = tb.Text;
            if (e.KeyChar == '.')
                if (Text.IndexOf('.') != -1)
                {
                    e.Handled = true;
                    return;
                } 
            if (e.KeyChar == '-')
                if (Text.IndexOf('-') != -1)
                {
                    e.Handled = true;
                    return;
                }
            if (!MaskTextBox.Only_Digit_Point_Minus(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        public static void MaskNegAndPosDoubleNumbersEx(this TextBox tb, KeyPressEventArgs e)
        {
            string Text = tb.Text;
            // Só pode conter um ponto decimal
            if (e.KeyChar == '.')
                if (Text.IndexOf('.') != -1)
                {
                    e.Handled = true;
                    return;
                }
            // Não pode conter dois sinais -
            if (e.KeyChar == '-')
                if (Text.IndexOf('-') != -1)
                {
                    e.Handled = true;
                    return;
                }

           // A minus is accepted only into an empty box, so it can only be the first character.
           if (e.KeyChar == '-')
               if (Text.Length > 0)
                {
                    e.Handled = true;
                    return;
                } 
            // Não pode conter dois sinais +
              if (e.KeyChar == '+')
                if (Text.IndexOf('+') != -1)
                {
                    e.Handled = true;
                    return;
                }

              // O sinal + não pode ser o primeiro caracter
              if (e.KeyChar == '+')
                  if (Text.Length <= 0 )
                  {
                      e.Handled = true;
                      return;
                  }



            // The final set is the one used by Only_Digit_Point_Minus with '+' added.
            if (!((char.IsNumber(e.KeyChar)) || (e.KeyChar == (char)Keys.Back) || (e.KeyChar == '.') || (e.KeyChar == '-') || (e.KeyChar == '+')))
            {
                e.Handled = true;
            }
        }

        public static void MaskPosDoubleNumbers(this TextBox tb, KeyPressEventArgs e)
        {
            // Like MaskNegAndPosDoubleNumbers without the minus sign: digits, Backspace and a
            // single decimal point.
            string Text = tb.Text;
            if (e.KeyChar == '.')
                if (Text.IndexOf('.') != -1)
                {
                    e.Handled = true;
                    return;
                } 
            if (!MaskTextBox.PositiveDoubleNumbers(e.KeyChar))
            {
                e.Handled = true;
            }
        }



        public static void MaskLetters(this TextBox tb, KeyPressEventArgs e)
        {
            if (!MaskTextBox.OnlyLetter(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        public static void MaskNumbers(this TextBox tb, KeyPressEventArgs e)
        {
            if (!MaskTextBox.OnlyNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts 1 through 12. MaskDate uses it on the two-digit month.
        /// </summary>
        public static bool CheckDay(int mm)
        {
            return (mm <= 12 && mm >= 1);
        }

        /// <summary>
        /// February is capped at 28 here, and callers add the leap-year 29 themselves. A month
        /// outside 1 to 12 falls through the switch and yields false.
        /// </summary>
        public static bool CheckDayOfMonth(int mm, int dd)
        {
            if (dd < 1 || dd > 31)
                return false;  

            switch (mm)
            {   
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    if (dd > 31) return false;
                    return true;   
                case 2:
                    if (dd > 28) return false;
                    return true;
                case 4:
                case 6:
                case 9:
                case 11:
                    if (dd > 30) return false;
                    return true;
            }

            return false;
        }

        private static bool IsLeapYear(string yyyy)
        {
            int y;
            // Gregorian leap-year rule: a year divisible by 400 is leap, and one divisible by 100
            // but not 400, such as 1900, is not. Text that does not parse as an int counts as
            // non-leap.
            return int.TryParse(yyyy, out y) && ((y % 4 == 0 && y % 100 != 0) || y % 400 == 0);
        }

        /// <summary>
        /// Works as overtype on a yyyy-MM-dd string. Caret positions 0-3 are the year, 5-6 the
        /// month and 8-9 the day, with separators at 4 and 7. After each accepted digit one
        /// character is selected, so the TextBox replaces it instead of inserting.
        /// </summary>
        public static void MaskDate(this TextBox tb, KeyPressEventArgs e)
        {
            // Read-only boxes are blocked, and so is any key that is not a digit, Backspace
            // included.
            if (tb.ReadOnly)
            {
                e.Handled = true;
                return;
            }
            if (!Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            // 2007-05-22
            if (string.IsNullOrEmpty(tb.Text))
            {
                // An empty box is filled with today's date and its first character is selected.
                // The digit just typed is not handled, so it then replaces the first year digit.
                tb.Text = DateTime.Now.ToString("yyyy-MM-dd");
                tb.SelectionStart = 0;
                tb.SelectionLength = 1;
                return;
            }

            string[] Dates = tb.Text.Split('-');
            // A selection covering a separator is moved one place on, so the digit overwrites the
            // next field character instead.
            if (tb.SelectedText == "-")
            {
                tb.SelectionStart += 1;
                tb.SelectionLength = 1;
            }

            // (0'2'30-05-15) 0... o primeiro numero do ano pode ser maior que 0
            switch (tb.SelectionStart)
            {
                case 0:
                    if (Convert.ToInt16(Dates[0][0].ToString()) < 0)
                    {
                        e.Handled = true;
                        return;
                    }

                    // Only a complete four-digit year is overwritten; otherwise the digit is
                    // inserted normally.
                    if (Dates[0].Length == 4)
                        tb.SelectionLength = 1;
                    break;

                case 1:
                case 2:
                case 3:
                    if (Dates[0].Length == 4)
                        tb.SelectionLength = 1;
                    break;

                case 4:  // 2006(5)-05-15   // (4)5 o primeiro numero do mes pode ser entre 0-1
                case 5:
                    // Typing at the separator position also lands on the first month digit, which
                    // may only be 0 or 1.
                    tb.SelectionStart = 5;
                    int mm1, mm;
                    if (Dates[1].Length == 2)
                    {
                        mm1 = Convert.ToInt16(e.KeyChar.ToString());
                        if (mm1 < 0 || mm1 > 1)
                        {
                            e.Handled = true;
                            return;
                        }
                        tb.SelectionLength = 1;
                    }
                    break;

                case 6:     // 2006-05(-)15     // (6)-
                    if (Dates[1].Length == 2)
                    {
                        // The month is the existing first digit plus the typed one, e.g. '1' then
                        // '3' gives 13, which CheckDay rejects.
                        mm1 = Convert.ToInt32(Dates[1][0].ToString() + e.KeyChar.ToString());
                        if (!CheckDay(mm1))
                        {
                            e.Handled = true;
                            return;
                        }
                        // A day past the new month's last day is brought back to it.
                        int day;
                        if (Dates.Length == 3 && int.TryParse(Dates[2], out day))
                        {
                            // Steps the day down until it fits the new month, allowing the 29th of
                            // February in a leap year. Day 31 with month 04 becomes 30. Day 31
                            // with month 02 becomes 29 in a leap year and 28 otherwise. Days of 28
                            // or less are left alone.
                            int last = day;
                            while (last > 28 && !CheckDayOfMonth(mm1, last) && !(mm1 == 2 && last == 29 && IsLeapYear(Dates[0]))) last--;
                            if (last != day)
                            {
                                // The text is rebuilt with the old month digits, and the typed key
                                // then overwrites position 6 through the selection set below,
                                // completing the new month.
                                tb.Text = Dates[0] + "-" + Dates[1] + "-" + last;
                                tb.SelectionStart = 6;
                            }
                        }

                        tb.SelectionLength = 1;
                    }
                    break;

                case 7:     //2006-05-1(5) // (7)5 o segundo numero pode ser entre 0-3
                case 8:     // entre 0-2 se o segundo numero do mês for 2
                    int dd1, dd;
                    // The caret moves to the first day digit, which must be 0-3, or 0-2 when the
                    // month is 02.
                    tb.SelectionStart = 8;

                    if (Dates[1].Length == 2)
                    {
                        mm = Convert.ToInt32(Dates[1]);
                        dd1 = Convert.ToInt16(e.KeyChar.ToString());
                        if (dd1 < 0 || dd1 > 3 || (mm == 2 && dd1 > 2))
                        {
                            e.Handled = true;
                            return;
                        }
                        tb.SelectionLength = 1;
                    }
                    break;

                case 9:    //2006-05-15 // (9)15    //relacionamento entre o mês e o dia  
                    if (Dates[1].Length == 2)
                    {
                        // The day is the first day digit plus the typed one, e.g. '3' then '1'
                        // gives 31, which is refused for month 04. A 29 in February passes only
                        // when the year is leap.
                        dd = Convert.ToInt32(Dates[2][0].ToString() + e.KeyChar.ToString());

                        if (!CheckDayOfMonth(Convert.ToInt32(Dates[1]), dd) && !(Convert.ToInt32(Dates[1]) == 2 && dd == 29 && IsLeapYear(Dates[0])))
                        {
                            e.Handled = true;
                            return;
                        }
                        tb.SelectionLength = 1;
                    }
                    break;

                case 10:
                    // Position 10 is past the last day digit, so nothing more can be typed.
                    e.Handled = true;
                    break;
                default:
                    break;
            }
            return;
        }
    }
}
