/*
 * Filters keystrokes in text boxes by deciding, inside a KeyPress handler, whether each typed
 * character may reach the control. The bool predicates classify one character, and the Mask
 * extension methods combine them with the box's current text, setting e.Handled to true to drop a
 * keystroke. The numeric masks allow at most one point or minus sign, and one variant toggles the
 * sign of the parsed value instead of inserting a minus. The date masks edit a "yyyy-MM-dd" text
 * in overwrite mode driven by the caret position, checking month and day digits with CheckDay,
 * CheckDayOfMonth, FitDay and IsLeapDay.
 */
using System;
using System.Windows.Forms;

namespace QUAVADEX.Extension
{
    /// <summary>
    /// Each Mask method expects to be called from the control's KeyPress event with that event's
    /// arguments; leaving e.Handled false lets the control insert the character.
    /// </summary>
    public static class MaskTextBox
    {
        #region Methods

        /// <summary>
        /// Backspace ('\b') is accepted by every predicate here so the user can still delete;
        /// Char.IsNumber also counts Unicode numeric characters that are not ASCII digits.
        /// </summary>
        public static bool OnlyNumber(char KeyChar)
        {
            if (Char.IsNumber(KeyChar) || KeyChar == '\b')
                return true;
            return false;
        }
        public static bool OnlyLetter(char KeyChar)
        {
            if (Char.IsLetter(KeyChar) || KeyChar == '\b')
                return true;
            return false;
        }
        /// <summary>
        /// Only the character itself is checked; how many points or minus signs the text already
        /// holds is left to the callers.
        /// </summary>
        public static bool Only_Digit_Point_Minus(char KeyChar)
        {
            if (Char.IsNumber(KeyChar) || KeyChar == '\b' || KeyChar == '.' || KeyChar == '-')
                return true;
            return false;
        }
        public static bool PositiveDoubleNumbers(char KeyChar)
        {
            if (Char.IsNumber(KeyChar) || KeyChar == '\b' || KeyChar == '.')
                return true;
            return false;
        }
        public static bool Only_Digit_Minus(char KeyChar)
        {
            if (Char.IsNumber(KeyChar) || KeyChar == '\b' || KeyChar == '-')
                return true;
            return false;
        }
        /// <summary>
        /// The minus may be typed at any caret position, but only while the text has none; e.g.
        /// with "12" a '-' passes, with "-12" it is dropped.
        /// </summary>
        public static void MaskNegAndPosNumbers(this TextBox tb, KeyPressEventArgs e)
        {
            string texto = tb.Text;
            char c = '-';

            if (e.KeyChar == c)
            {
                if (texto.IndexOf(c) != -1)
                {
                    e.Handled = true;
                    return;
                }
            }

            if (!Only_Digit_Minus(e.KeyChar))
                e.Handled = true;

        }
        /// <summary>
        /// '.' and '-' are checked separately, each refused once present, then every key falls
        /// through to the general filter.
        /// </summary>
        public static void MaskNegAndPosDoubleNumbers(this TextBox tb, KeyPressEventArgs e)
        {
            string texto = tb.Text;

            char c = '.'; 
            
                if (e.KeyChar == c)
                {
                    if (texto.IndexOf(c) != -1)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                c = '-';

                if (e.KeyChar == c)
                {
                    if (texto.IndexOf(c) != -1)
                    {
                        e.Handled = true;
                        return;
                    }
                }

            if(!Only_Digit_Point_Minus(e.KeyChar))
                 e.Handled = true;
            
        }
        /// <summary>
        /// Unlike the other numeric masks, a '-' never enters the text as typed: it negates the
        /// parsed value and rewrites the whole text, shifting the caret by one to follow the sign.
        /// </summary>
        public static void MaskNegAndPosDoubleNumbersEx(this TextBox tb, KeyPressEventArgs e)
        {
            // If the text does not parse with the nfi format, the empty catch leaves valor at 0,
            // so a '-' on empty or unparseable text turns it into "0".
            decimal valor = 0;
            int iStart = tb.SelectionStart;
            int iLength = tb.SelectionLength;
            
            try
            {
                valor = Convert.ToDecimal(tb.Text, QUAVADEX.Util.convert.nfi);
                
                
            }
            catch {
            }            

            string texto = tb.Text;

            char c = '.';

            if (e.KeyChar == c)
            {
                if (texto.IndexOf(c) != -1)
                {
                    e.Handled = true;
                    return;
                }
            }

            // Example: "12.5" with the caret at 2 becomes "-12.5" with the caret at 3; pressing
            // '-' again yields "12.5" with the caret back at 2, never below 0.
            c = '-';

            if (e.KeyChar == c)
            {
                if (texto.IndexOf(c) != -1)
                {
                    tb.Text = Math.Abs(valor).ToString(QUAVADEX.Util.convert.nfi);
                    tb.SelectionStart = iStart>0 ? iStart-1 : 0;
                    tb.SelectionLength = iLength;
                    e.Handled = true;
                    return;
                }
                
                    if (texto.IndexOf(c) == -1)
                    {
                        decimal valor2 = valor * -1;
                        tb.Text = valor2.ToString(QUAVADEX.Util.convert.nfi);
                        tb.SelectionStart = iStart+1;
                        tb.SelectionLength = iLength;
                        e.Handled = true;
                        return;
                    }
               
            }

            // '+' is refused on empty text or when one is already present; otherwise it passes the
            // final filter and is inserted as typed.
            c = '+';

            if (e.KeyChar == c)
            {
                if (texto.IndexOf(c) != -1)
                {
                    e.Handled = true;
                    return;
                }

                if (texto.Length <= 0)
                {
                    e.Handled = true;
                    return;
                }

            }

            
            // Same set as Only_Digit_Point_Minus with '+' added.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != '+')
                e.Handled = true;

        }
        /// <summary>
        /// '.' is allowed once; the minus is excluded by PositiveDoubleNumbers, so no sign can be
        /// typed.
        /// </summary>
        public static void MaskPosDoubleNumbers(this TextBox tb, KeyPressEventArgs e)
        {
            string texto = tb.Text;

            char c = '.';

            if (e.KeyChar == c)
            {
                if (texto.IndexOf(c) != -1)
                {
                    e.Handled = true;
                    return;
                }
            }

            if (!PositiveDoubleNumbers(e.KeyChar))
                e.Handled = true;
        }
        public static void MaskLetters(this TextBox tb, KeyPressEventArgs e)
        {
            if (!OnlyLetter(e.KeyChar))
                e.Handled = true;
        }
        public static void MaskNumbers(this TextBox tb, KeyPressEventArgs e)
        {
            if (!OnlyNumber(e.KeyChar))
                e.Handled = true;
        }
        /// <summary>
        /// Same digit filter for the ItemTextBox overload.
        /// </summary>
        public static void MaskNumbers(this Resco.Controls.DetailView.ItemTextBox tb, KeyPressEventArgs e)
        {
            if (!OnlyNumber(e.KeyChar))
                e.Handled = true;
        }
        /// <summary>
        /// Validates a month number: true only for 1 to 12.
        /// </summary>
        public static bool CheckDay(int mm)
        {            
            return mm > 12 || mm < 1 ? false : true;
        }
        /// <summary>
        /// Verifica se dia está dntro dos parâmetros
        /// </summary>
        /// <param name="mm">mês</param>
        /// <param name="dd">dia</param>
        public static bool CheckDayOfMonth(int mm, int dd)
        {
            // Days outside 1 to 31 fail for any month.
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
                    if (dd > 31)
                        return false;
                    else
                        return true;                    

                // February is capped at 28; callers accept 29 separately through IsLeapDay.
                case 2:
                    if (dd > 28)
                        return false;
                    else
                        return true;                    
                   
                case 4:
                case 6:
                case 9:
                case 11:                
                {
                    if (dd > 30)
                        return false;
                    else
                        return true;                  
                }

                // Any month outside 1 to 12 yields false.
                default:
                    return false;
            }
        }
        /// <summary>
        /// A data com o dia trazido ao último dia do novo mês mm, ou null se o dia couber nele.
        /// </summary>
        private static string FitDay(string[] valores, int mm)
        {
            int dia, ultimo;
            // Returns null when the text does not split into three parts or the day is not a
            // number.
            if (valores.Length != 3 || !int.TryParse(valores[2], out dia))
                return null;
            // Walks the day down until it fits month mm. Example: "2024-01-31" with mm 2: 31 and
            // 30 fail, 29 is a leap day, giving "2024-01-29"; for 2023 the loop stops at 28. The
            // month part stays as it was, since the pending keystroke overwrites it.
            for (ultimo = dia; ultimo > 28 && !CheckDayOfMonth(mm, ultimo) && !IsLeapDay(valores[0], mm, ultimo); )
                ultimo--;
            // Days of 28 or less never enter the loop, so null means no change is needed.
            return ultimo == dia ? null : valores[0] + "-" + valores[1] + "-" + ultimo;
        }
        private static bool IsLeapDay(string yyyy, int mm, int dd)
        {
            // Only 29 February can be a leap day; the Gregorian rule gives true for 2000 and 2024,
            // false for 1900 and 2023.
            if (mm != 2 || dd != 29)
                return false;
            int y = Convert.ToInt32(yyyy);
            return y % 4 == 0 && (y % 100 != 0 || y % 400 == 0);
        }
        /// <summary>
        /// Treats the caret as an overwrite cursor over "yyyy-MM-dd": each accepted digit leaves a
        /// one-character selection so the unhandled keystroke replaces that character, while
        /// rejected digits set e.Handled.
        /// </summary>
        public static void MaskDate(this TextBox tb, KeyPressEventArgs e)
        {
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

            // An empty box is filled with today's date and its first character selected, so the
            // digit just typed replaces the first year digit.
            if (String.IsNullOrEmpty(tb.Text))
            {
                tb.Text = DateTime.Now.ToString("yyyy-MM-dd");
                tb.SelectionStart = 0;
                tb.SelectionLength = 1;
                return;
            }

            string[] valores = tb.Text.Split('-');

            // When the selection is a hyphen, it moves onto the following digit so the keystroke
            // does not overwrite the separator.
            if (tb.SelectedText == "-")
            {
                tb.SelectionStart += 1;
                tb.SelectionLength = 1;
            }

            // The caret index maps onto "yyyy-MM-dd": 0 to 3 year, 4 and 7 hyphens, 5 and 6 month,
            // 8 and 9 day, 10 the end.
            switch (tb.SelectionStart)
            {
                case 0: //'0'
                {
                    if (Convert.ToInt16((valores[0])[0].ToString()) < 0)
                    {
                        e.Handled = true;
                        return;
                    }
                    
                    // Year digits are overwritten once the year has four characters; otherwise the
                    // digit is inserted.
                    if (valores[0].Length == 4)
                    {
                        tb.SelectionLength = 1;
                        return;
                    }
                    
                }
                break;


                case 1: //'0'
                case 2: //'0'
                case 3: //'0'
                {
                    if (valores[0].Length == 4)
                    {
                        tb.SelectionLength = 1;
                        return;
                    }
                }
                break;

                // On the hyphen or the month tens, the caret jumps to index 5 and only 0 or 1 is
                // accepted.
                case 4: // '-'
                case 5: // '1'
                    {
                        tb.SelectionStart = 5;

                        if (valores[1].Length == 2)
                        {
                            int valor = Convert.ToInt16((e.KeyChar).ToString());
                            if (valor < 0 || valor > 1)
                            {
                                e.Handled = true;
                                return;
                            }
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                // Combines the existing tens digit with the key: tens '1' and key '3' give 13,
                // refused; a valid month may pull the day down through FitDay before the key lands
                // at index 6.
                case 6: // '2'         
                    {
                        if (valores[1].Length == 2)
                        {
                            int valor = Convert.ToInt32(((valores[1])[0]).ToString() + (e.KeyChar).ToString());
                            if (!CheckDay(valor)) //mm
                            {
                                e.Handled = true;
                                return;
                            }
                            string data = FitDay(valores, valor);
                            if (data != null)
                            {
                                tb.Text = data;
                                tb.SelectionStart = 6;
                            }
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                // On the hyphen or the day tens, the caret jumps to index 8; the digit must be 0
                // to 3, and at most 2 when the current month is 02.
                case 7: // '-'
                case 8: // '1'
                    {
                        tb.SelectionStart = 8;

                        if (valores[1].Length == 2)
                        {
                            int valor = Convert.ToInt32(valores[1]);
                            int valor2 = Convert.ToInt16((e.KeyChar).ToString());
                            if (valor2 < 0 || valor2 > 3 || (valor == 2 && valor2 > 2))
                            {
                                e.Handled = true;
                                return;
                            }
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                // Checks the day formed by the current tens and the key against the current month,
                // letting 29 February through in leap years; e.g. month 04 with tens '3' and key
                // '1' gives 31, refused. The check runs only while the month part has two
                // characters.
                case 9: // '2'         
                    {
                        if (valores[1].Length == 2)
                        {
                            int valor = Convert.ToInt32(valores[2][0].ToString() + (e.KeyChar).ToString());
                            if (!CheckDayOfMonth(Convert.ToInt32(valores[1]), valor) && !IsLeapDay(valores[0], Convert.ToInt32(valores[1]), valor)) //mm
                            {
                                e.Handled = true;
                                return;
                            }
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                   // Typing at the end of the text is refused.
                   case 10: // '2'         
                    {
                        e.Handled = true;
                    }
                    break;


            }
        }
        /// <summary>
        /// Same overwrite scheme for ItemTextBox; the year positions 0 to 3 share one case, and the
        /// day tens accept 0 to 3 whatever the month.
        /// </summary>
        public static void MaskDate(this Resco.Controls.DetailView.ItemTextBox tb, KeyPressEventArgs e)
        {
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

            if (String.IsNullOrEmpty(tb.Text))
            {
                tb.Text = DateTime.Now.ToString("yyyy-MM-dd");
                tb.SelectionStart = 0;
                tb.SelectionLength = 1;
                return;
            }

            // Parts are year, month and day in that order; the cases below index them as
            // valores[0], [1] and [2].
            string[] valores = tb.Text.Split('-');

            // When the selection is a hyphen, it moves onto the following digit so the keystroke
            // does not overwrite the separator.
            if (tb.SelectedText == "-")
            {
                tb.SelectionStart += 1;
                tb.SelectionLength = 1;
            }

            switch (tb.SelectionStart)
            {
                case 0: //'0'
                case 1: //'0'
                case 2: //'0'
                case 3: //'0'
                    {
                        if (valores[0].Length == 4)
                        {
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                case 4: // '-'
                case 5: // '1'
                    {
                        tb.SelectionStart = 5;

                        if (valores[1].Length == 2)
                        {
                            int valor = Convert.ToInt16((e.KeyChar).ToString());
                            if (valor < 0 || valor > 1)
                            {
                                e.Handled = true;
                                return;
                            }
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                case 6: // '2'         
                    {
                        if (valores[1].Length == 2)
                        {
                            // Same month check as the TextBox overload: tens '1' and key '3' give
                            // 13, refused; a valid month may shift the day down through FitDay.
                            int valor = Convert.ToInt32(((valores[1])[0]).ToString() + (e.KeyChar).ToString());
                            if (!CheckDay(valor)) //mm
                            {
                                e.Handled = true;
                                return;
                            }
                            string data = FitDay(valores, valor);
                            if (data != null)
                            {
                                tb.Text = data;
                                tb.SelectionStart = 6;
                            }
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                case 7: // '-'
                case 8: // '1'
                    {
                        tb.SelectionStart = 8;

                        if (valores[1].Length == 2)
                        {
                            int valor = Convert.ToInt16((e.KeyChar).ToString());
                            if (valor < 0 || valor > 3)
                            {
                                e.Handled = true;
                                return;
                            }
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                case 9: // '2'         
                    {
                        if (valores[1].Length == 2)
                        {
                            // Day tens plus key is checked against the current month, with 29
                            // February allowed in leap years.
                            int valor = Convert.ToInt32(valores[2][0].ToString() + (e.KeyChar).ToString());
                            if (!CheckDayOfMonth(Convert.ToInt32(valores[1]), valor) && !IsLeapDay(valores[0], Convert.ToInt32(valores[1]), valor)) //mm
                            {
                                e.Handled = true;
                                return;
                            }
                            tb.SelectionLength = 1;
                            return;
                        }
                    }
                    break;

                    case 10: // '2'         
                    {
                        e.Handled = true;
                    }
                    break;


            }

            
        }
        #endregion
    }
}
