/*
 * Key-press filters for WinForms TextBox and Resco ItemTextBox controls. Each method looks at the
 * pressed key and at the control's current text and selection. It then either sets e.Handled to
 * swallow the key, or moves the selection so that the key, passed on, overwrites exactly one
 * character. The char predicates feed the simple masks. MaskDate keeps a yyyy-MM-dd layout, using
 * CheckDay, CheckDayOfMonth, IsLeapYear and FitDay. MaskDecimal keeps a '.' point and a fixed
 * number of decimals. Both date and decimal masks have two overloads with the same steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using Resco.Controls.OutlookControls;

namespace TI_PDA.TI_MaskedTextBox_Extention
{
    public static class TI_MaskedTxtBoxExt
    {

        /// <summary>
        /// Accepts any character that char.IsNumber counts as numeric, which covers more than
        /// '0'-'9'. Backspace (code 8) is also accepted so the user can still delete.
        /// </summary>
        public static bool OnlyNumber(char KeyChar) 
        {
            if (char.IsNumber(KeyChar) || KeyChar == (char)8)
                return true;
            return false;
        }

        /// <summary>
        /// Accepts letters of any alphabet plus backspace; digits and punctuation are refused.
        /// </summary>
        public static bool OnlyLetter(char KeyChar)
        {
            if (char.IsLetter(KeyChar) || KeyChar == (char)8)
                return true;
            return false;
        }

        /// <summary>
        /// Accepts digits, backspace, '.' and '-'. MaskDecimal uses this as its first filter.
        /// </summary>
        public static bool Only_Digit_Point_Minus(char KeyChar)
        {
            if (char.IsNumber(KeyChar) || KeyChar == (char)8 || KeyChar== '.' || KeyChar=='-')
                return true;
            return false;
        }

        /// <summary>
        /// Accepts digits, backspace and '-'; where the '-' sits is not checked here.
        /// </summary>
        public static bool Only_Digit_Minus(char KeyChar)
        {
            if (char.IsNumber(KeyChar) || KeyChar == (char)8 || KeyChar == '-')
                return true;
            return false;
        }

        #region EXTENTION METHODS WITH TYPE TextBox

#region METHODS WITH TYPE TextBox
        /// <summary>
        /// Setting e.Handled in KeyPress stops the character from reaching the box, so every key
        /// the filter refuses is dropped.
        /// </summary>
        public static void MaskNegAndPosNumbers(this System.Windows.Forms.TextBox tb, KeyPressEventArgs e)
        {
            
            if(!Only_Digit_Minus(e.KeyChar))
                e.Handled = true;
        
        }

        public static void MaskNegAndPosNumbers(this Resco.Controls.DetailView.ItemTextBox tb, KeyPressEventArgs e)
        {

            if (!Only_Digit_Minus(e.KeyChar))
                e.Handled = true;

        }

        public static void MaskLetters(this System.Windows.Forms.TextBox tb, KeyPressEventArgs e)
        {
            
            if (!OnlyLetter(e.KeyChar))
                e.Handled = true;
        
        }

        public static void MaskNumbers(this System.Windows.Forms.TextBox tb, KeyPressEventArgs e)
        {
            if (!OnlyNumber(e.KeyChar))
                e.Handled = true;
        }
/// <summary>
/// Mascara para o tipo Numbers Nomeadamente numeros
/// </summary>
/// <param name="tb"></param>
/// <param name="e"></param>
        public static void MaskNumbers(this Resco.Controls.DetailView.ItemTextBox tb, KeyPressEventArgs e)
        {
            if (!OnlyNumber(e.KeyChar))
                e.Handled = true;
        }
       
        // Year digits are not range-checked, so year 0 may be typed: DateTime.IsLeapYear would throw for it.
        private static bool IsLeapYear(int y)
        {
            // Gregorian rule, worked through: 2024 gives true, 1900 gives false (divisible by 100
            // but not by 400), and 2000 gives true.
            return y % 4 == 0 && (y % 100 != 0 || y % 400 == 0);
        }

/// <summary>
/// Validção de Dias do Mês
/// </summary>
/// <param name="mm">Mês Actual</param> 
/// <param name="dd">Dia a validar</param>
/// <returns>verdadeiro se o dia é válido para o mês</returns>
        public static bool CheckDayOfMonth(int mm, int dd)
        {
            // Days outside 1..31 are refused, and months outside 1..12 fall to the default branch.
            // Examples: (4, 31) gives false, (2, 29) gives false, (13, 5) gives false.
            if (dd < 1 || dd > 31) return false;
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
                // February accepts only days 1..28 here, because no year is passed in; MaskDate lets 29
                // through when the year typed is a leap year.
                case 2:
                    if (dd > 28) return false;
                    return true;
                case 4:
                case 6:
                case 9:
                case 11:
                    if (dd > 30) return false;
                    return true;

                default:
                    return false;
            }

           
        }

 #endregion

       
/// <summary>
/// Mascara para o tipo Datas
/// </summary>
/// <param name="tb"></param>
/// <param name="e"></param>
        public static void MaskDate(this System.Windows.Forms.TextBox tb, KeyPressEventArgs e)
        {

            /*
             1) TextBox possui data default? Nº Pos Cursor;
             2) Caracter é Separador/Backspace?
             3) Validar se o valor do dia esta entre 1 e 31
            */
            
            /*TextBox possui data default? Nº Pos Cursor;*/ 
            if (tb.ReadOnly) { e.Handled = true; return; }
            // Only numeric keys get past this point, so backspace, '-' and every other key are
            // swallowed. The date is edited only by overwriting digits.
            if (!char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            // An empty box is filled with today's date and its first year digit is selected. The
            // key is left unhandled, so it replaces that digit.
            if (string.IsNullOrEmpty(tb.Text))
            {
                tb.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                tb.SelectionStart = 0;
                tb.SelectionLength = 1;
                return; 
            }


            // items[0] is the year, items[1] the month and items[2] the day. The cases below read
            // items[1] and items[2], so they rely on the text still holding two '-' separators.
            string[] items = tb.Text.Split('-');


            // With a separator selected, the selection moves one place right, so the digit lands
            // in the next field instead of replacing the '-'.
            if (tb.SelectedText == "-")
            {
                tb.SelectionStart = tb.SelectionStart + 1;
                tb.SelectionLength = 1;
            }

            // The cursor index picks the field in the fixed layout: 0-3 are the year, 4 and 7 the
            // separators, 5-6 the month, 8-9 the day, and 10 the end.
            switch (tb.SelectionStart)
            {
                // When the year has four characters, each year digit becomes a one-character
                // overwrite. The year's value is not limited.
                case 0:
                    /*
                     Em caso de possuir data default verificar se possui 4 caracteres na string do ano.
                 */
                    char charYear1 = items[0][0];
                    if (System.Convert.ToInt16(charYear1.ToString()) < 0) { e.Handled = true; return; }
                    else if (items[0].Length == 4) { tb.SelectionLength = 1; return; }
                    
                  break;
                case 1:
                case 2:
                case 3:
                    /*
                    Em caso de possuir data default verificar se possui 4 caracteres na string do ano.
                 */
                    if (items[0].Length == 4) { tb.SelectionLength = 1; return; }
                    break;


               case 4://Somente valida entre 0 e 1 para a primeira posição do mês 
                case 5:
                    // A cursor on the separator or on the first month digit is put on the first
                    // month digit. Only 0 or 1 is accepted there.
                    tb.SelectionStart = 5;

                    if (items[1].Length == 2)
                    {
                        char charMonth = e.KeyChar;
                        int monthValue = System.Convert.ToInt16(charMonth.ToString());

                        if (monthValue < 0 || monthValue > 1) { e.Handled = true; return; }
                        else { tb.SelectionLength = 1; return; }
                    }
                    
                    break;
                // The existing first month digit and the typed one form the month. For example,
                // '1' then '3' gives 13, which CheckDay rejects. A day past the new month's end
                // becomes its last day.
                case 6:
                    if (items[1].Length == 2)
                    {
                        /*  Validar Mês com o Caracter
                         *  1) converter para para inteiro o valor do Mês 
                         *  2) construir string para converter o mês e caracter presente
                         */
                        char charMonth = items[1][0];
                        // dayValue holds the two-digit month. For example, an existing first month
                        // digit '0' plus the key '4' gives 4.
                        int dayValue = System.Convert.ToInt32(charMonth.ToString() + e.KeyChar.ToString());

                        if(!CheckDay(dayValue))  { e.Handled = true; return; }
                        // Example: with "2023-03-31" and key '4' at index 6, FitDay returns
                        // "2023-03-30". The text is replaced, the cursor stays at 6, and the key
                        // then overwrites the '3', giving "2023-04-30".
                        string fit = FitDay(items, dayValue);
                        if (fit != null) { tb.Text = fit; tb.SelectionStart = 6; }
                        tb.SelectionLength = 1; return;
                    }
                    break;


                case 7:
                case 8:
                    // A cursor on the separator or on the first day digit goes to the first day
                    // digit. That digit must be 0-3, and at most 2 when the month is 02.
                    tb.SelectionStart = 8;

                    if (items[1].Length == 2)
                    {
                        int intMonthValue = System.Convert.ToInt32(items[1]);
                        char char8 = e.KeyChar;
                        int value = System.Convert.ToInt16(char8.ToString());

                        if (value < 0 || value > 3 || (intMonthValue == 2 && value > 2)) { e.Handled = true; return; }
                        else { tb.SelectionLength = 1; return; }
                    }
                    
                    break;
                case 9:

                    if (items[1].Length == 2)
                    {
                        /*  Validar Dia com o Caracter
                        *  1) converter para para inteiro o valor do Dia 
                        *  2) construir string para converter o dia e caracter presente
                        */
                        char charDay = items[2][0];
                        // The second day digit joins the first. February 29 passes only through
                        // the leap-year clause: "2024-02-2" plus '9' is accepted, while
                        // "2023-02-2" plus '9' is swallowed.
                        int dayValue = System.Convert.ToInt32(charDay.ToString() + e.KeyChar.ToString());

                        if (!CheckDayOfMonth(System.Convert.ToInt32(items[1]),dayValue) && !(System.Convert.ToInt32(items[1]) == 2 && dayValue == 29 && IsLeapYear(System.Convert.ToInt32(items[0]))))  { e.Handled = true; return; }
                        else { tb.SelectionLength = 1; return; }
                    }
                    break;
                // The cursor is past the last day digit, so nothing more can be typed.
                case 10 :
                    e.Handled = true;
                    break;

            }



           
        }
        /// <summary>
        /// The date with its day brought back to the last day of the new month mm, or null when the
        /// day fits it.
        /// </summary>
        private static string FitDay(string[] items, int mm)
        {
            int day, last;
            // Without three fields or a numeric day, there is nothing to adjust.
            if (items.Length != 3 || !int.TryParse(items[2], out day)) return null;
            // Steps the day down while it is past the month's end. It stops at 28 at the latest,
            // so the day written back always has two digits. For February with day 31: 31 and 30
            // fail, 29 stays in a leap year, and otherwise the result is 28.
            for (last = day; last > 28 && !CheckDayOfMonth(mm, last) && !(mm == 2 && last == 29 && IsLeapYear(System.Convert.ToInt32(items[0]))); ) last--;
            // items[1] is still the old month; the pending key overwrites its second digit
            // afterwards.
            return last == day ? null : items[0] + "-" + items[1] + "-" + last;
        }
/// <summary>
/// Validção de Mês
/// </summary>
/// <param name="mm">Mês a validar</param> 
/// <returns>verdadeiro se o mês está entre 1 e 12</returns>
        public static bool CheckDay(int mm)
        {
            // True only for 1..12. MaskDate passes it the month being typed.
            if (mm > 12 || mm < 1) return false;
            return true;
                
        }
        /// <summary>
        /// Same steps as the TextBox overload, with two differences: the year digits skip the
        /// first-digit check, and the first day digit is not limited for February. Case 9 still
        /// refuses days above 29 there.
        /// </summary>
        public static void MaskDate(this Resco.Controls.DetailView.ItemTextBox tb, KeyPressEventArgs e)
        {

            /*
             1) TextBox possui data default? Nº Pos Cursor;
             2) Caracter é Separador/Backspace?
             3) Validar se o valor do dia esta entre 1 e 31
            */ 
            if (tb.ReadOnly) { e.Handled = true; return; }
            if (!char.IsNumber(e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }

            if (string.IsNullOrEmpty(tb.Text))
            {
                tb.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                tb.SelectionStart = 0;
		        tb.SelectionLength = 1;
                return; 
            }

            string[] items = tb.Text.Split('-');


            if (tb.SelectedText == "-")
            {
                tb.SelectionStart = tb.SelectionStart + 1;
                tb.SelectionLength = 1;
            }

            switch (tb.SelectionStart)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    if (items[0].Length == 4)
	                {tb.SelectionLength = 1;return;}
                        
                    break;


               case 4://Somente valida entre 0 e 1 para a primeira posição do mês 
                case 5:
                    tb.SelectionStart = 5;

                    if (items[1].Length == 2)
                    {
                        char charMonth = e.KeyChar;
                        int monthValue = System.Convert.ToInt16(charMonth.ToString());

                        if (monthValue < 0 || monthValue > 1) { e.Handled = true; return; }
                        else { tb.SelectionLength = 1; return; }
                    }
                    
                    break;
                case 6:
                    if (items[1].Length == 2)
                    {
                        /*  Validar Mês com o Caracter
                         *  1) converter para para inteiro o valor do Mês 
                         *  2) construir string para converter o mês e caracter presente
                         */
                        char charMonth = items[1][0];
                        int dayValue = System.Convert.ToInt32(charMonth.ToString() + e.KeyChar.ToString());

                        if(!CheckDay(dayValue))  { e.Handled = true; return; }
                        string fit = FitDay(items, dayValue);
                        if (fit != null) { tb.Text = fit; tb.SelectionStart = 6; }
                        tb.SelectionLength = 1; return;
                    }
                    break;


                case 7:
                case 8:
                    tb.SelectionStart = 8;

                    if (items[1].Length == 2)
                    {
                        char char8 = e.KeyChar;
                        int value = System.Convert.ToInt16(char8.ToString());

                        if (value < 0 || value > 3) { e.Handled = true; return; }
                        else { tb.SelectionLength = 1; return; }
                    }
                    
                    break;
                case 9:

                    if (items[1].Length == 2)
                    {
                        /*  Validar Dia com o Caracter
                        *  1) converter para para inteiro o valor do Dia 
                        *  2) construir string para converter o dia e caracter presente
                        */
                        char charDay = items[2][0];
                        int dayValue = System.Convert.ToInt32(charDay.ToString() + e.KeyChar.ToString());

                        if (!CheckDayOfMonth(System.Convert.ToInt32(items[1]),dayValue) && !(System.Convert.ToInt32(items[1]) == 2 && dayValue == 29 && IsLeapYear(System.Convert.ToInt32(items[0]))))  { e.Handled = true; return; }
                        else { tb.SelectionLength = 1; return; }
                    }
                    break;
                case 10 :
                    e.Handled = true;
                    break;


            }

            


        }


/// <summary>
/// Mascara para o tipo Decimais
/// </summary>
/// <param name="tb"></param>
/// <param name="e"></param>
        public static void MaskDecimal(this System.Windows.Forms.TextBox tb, KeyPressEventArgs e, int decimals)
        {
            // A ReadOnly box takes no keys. After that, only digits, '.', '-' and backspace pass.
            if (tb.ReadOnly) { e.Handled = true; return; }
            if (!Only_Digit_Point_Minus(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            // In an empty box, each key sets up a zero value instead of simply being typed.
            if (string.IsNullOrEmpty(tb.Text))
            {
                switch (e.KeyChar)
                {
                    case '.' :
                        double dafaultValue0 = 0.0;
                        // "F" with the invariant culture gives '.' as the decimal point and no
                        // group separators, as the code below expects.
                        tb.Text = dafaultValue0.ToString("F"+decimals, System.Globalization.CultureInfo.InvariantCulture);
                        // Index 2 skips "0.", so the decimal digits are selected. For example,
                        // decimals 2 gives "0.00" with "00" selected, and the '.' key itself is
                        // swallowed.
                        tb.SelectionStart = 2;
		                tb.SelectionLength = decimals;
                        e.Handled = true;
                        return;
                    case '-' :
                        double dafaultValue1 = 0.0;
                        tb.Text = dafaultValue1.ToString("F" + decimals, System.Globalization.CultureInfo.InvariantCulture);
                        // The '-' is left unhandled, so it replaces the selected leading 0.
                        tb.SelectionStart = 0;
                        tb.SelectionLength = 1;
                        return;
                    case ((char)8) :
                        e.Handled = true;
                        return;
                    default:
                        // A digit writes the literal "0.000" and selects its leading 0 for the
                        // digit to replace. This value does not depend on decimals.
                        tb.Text = "0.000";
                        tb.SelectionStart = 0;
                        tb.SelectionLength = 1;
                        return;
                }
                    
            }


            int separatorindex = tb.Text.IndexOf('.');
            
            // Text without a point is parsed with the current culture and rewritten with decimals
            // places. For example, "12" with decimals 2 becomes "12.00", with separatorindex 2. If
            // parsing fails, the text and the -1 index are left as they are.
            if (separatorindex == -1) {
                try {
                    double value = 0.0;
                    value = System.Convert.ToDouble(tb.Text);
                    tb.Text = value.ToString("F" + decimals, System.Globalization.CultureInfo.InvariantCulture);

                    separatorindex = tb.Text.IndexOf('.');

                }catch{}
                

            }

            // items[0] is the integer part including any sign; items[1] is the decimals.
            string[] items = tb.Text.Split('.'); 

            switch (e.KeyChar)
            {
                // The '.' key jumps between the two parts. With nothing selected, or the integer
                // part selected, it selects the decimals; otherwise it selects the integer part.
                // The '.' is never inserted.
                case '.' : 


                    if (string.IsNullOrEmpty(tb.SelectedText) || (tb.SelectedText == items[0]))
                    {
                        tb.SelectionStart = separatorindex + 1;
                        tb.SelectionLength = decimals;
                    }
                    else
                    {
                        tb.SelectionStart = 0;
                        tb.SelectionLength = items[0].Length;
                    }
                    e.Handled = true;
                    return;

                case '-':
                    // A minus is let through only at the very start, and only if the integer part
                    // has none yet.
                    if (tb.SelectionStart != 0 || items[0].IndexOf('-') >= 0)
                    {
                        e.Handled = true;
                        return;
                    }
                    break;

                case (char)8:
                    // Backspace inside the decimals never shortens them. Just after the point, the
                    // cursor moves in front of the point and the key then works on the integer
                    // part. Further right, the digit before the cursor becomes 0: "12.345" with
                    // the cursor at 5 becomes "12.305" with the cursor at 4.
                    if (tb.SelectionStart > separatorindex)
                    {
                        if (tb.SelectionStart == separatorindex + 1)
                        {
                            tb.SelectionStart = separatorindex;
                            return;
                        }
                        else
                        {
                            string lastText = tb.Text;
                            int lastPosCursor = tb.SelectionStart;

                            lastText = lastText.Remove(--lastPosCursor, 1);
                            lastText = lastText.Insert(lastPosCursor, "0");

                            tb.Text = lastText;
                            tb.SelectionStart = lastPosCursor;
                            
                            e.Handled = true;
                            return;
                        }

                    }
                    else if (items[0].Length == 1)
                    {
                        // Deleting the only integer digit leaves a 0 there instead: "7.50" becomes
                        // "0.50" with the 0 selected. Longer integer parts fall through to a
                        // normal backspace.
                        tb.Text = "0." + items[1];
                        tb.SelectionStart = 0;
                        tb.SelectionLength = 1;
                        e.Handled = true;
                    }
                    
                    break ;
                default :

                    // No typing is allowed after the last decimal, so the number of decimals stays
                    // fixed.
                    if (tb.SelectionStart == tb.Text.Length) { e.Handled = true; return; }


                    // Anywhere else, a digit overwrites one character. At the point's index it is
                    // inserted instead, so "12.50" with the cursor at 2 and key '3' becomes
                    // "123.50".
                    if(tb.SelectionStart != separatorindex)
                        tb.SelectionLength = 1;
                    return;

            }
            

            
        }

/// <summary>
/// Mascara para o tipo Decimais
/// </summary>
/// <param name="tb"></param>
/// <param name="e"></param>
        public static void MaskDecimal(this Resco.Controls.DetailView.ItemTextBox tb, KeyPressEventArgs e, int decimals)
        {
            // Same steps as the TextBox overload above, applied to the Resco ItemTextBox.
            if (tb.ReadOnly) { e.Handled = true; return; }
            if (!Only_Digit_Point_Minus(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            if (string.IsNullOrEmpty(tb.Text))
            {
                switch (e.KeyChar)
                {
                    case '.':
                        double dafaultValue0 = 0.0;
                        tb.Text = dafaultValue0.ToString("F" + decimals, System.Globalization.CultureInfo.InvariantCulture);
                        tb.SelectionStart = 2;
                        tb.SelectionLength = decimals;
                        e.Handled = true;
                        return;
                    case '-':
                        double dafaultValue1 = 0.0;
                        tb.Text = dafaultValue1.ToString("F" + decimals, System.Globalization.CultureInfo.InvariantCulture);
                        tb.SelectionStart = 0;
                        tb.SelectionLength = 1;
                        return;
                    case ((char)8):
                        e.Handled = true;
                        return;
                    default:
                        tb.Text = "0.000";
                        tb.SelectionStart = 0;
                        tb.SelectionLength = 1;
                        return;
                }

            }


            int separatorindex = tb.Text.IndexOf('.');

            if (separatorindex == -1)
            {
                try
                {
                    double value = 0.0;
                    value = System.Convert.ToDouble(tb.Text);
                    tb.Text = value.ToString("F" + decimals, System.Globalization.CultureInfo.InvariantCulture);

                    separatorindex = tb.Text.IndexOf('.');

                }
                catch { }
            }

            string[] items = tb.Text.Split('.');


            switch (e.KeyChar)
            {
                case '.':

                    if (string.IsNullOrEmpty(tb.SelectedText) || (tb.SelectedText == items[0]))
                    {
                        tb.SelectionStart = separatorindex + 1;
                        tb.SelectionLength = decimals;
                    }
                    else
                    {
                        tb.SelectionStart = 0;
                        tb.SelectionLength = items[0].Length;
                    }
                    e.Handled = true;
                    return;

                case '-':
                    if (tb.SelectionStart != 0 || items[0].IndexOf('-') >= 0)
                    {
                        e.Handled = true;
                        return;
                    }
                    break;

                case (char)8:
                    if (tb.SelectionStart > separatorindex)
                    {
                        if (tb.SelectionStart == separatorindex + 1)
                        {
                            tb.SelectionStart = separatorindex;
                            return;
                        }
                        else
                        {
                            string lastText = tb.Text;
                            int lastPosCursor = tb.SelectionStart;

                            lastText = lastText.Remove(--lastPosCursor, 1);
                            lastText = lastText.Insert(lastPosCursor, "0");

                            tb.Text = lastText;
                            tb.SelectionStart = lastPosCursor;

                            e.Handled = true;
                            return;
                        }

                    }
                    else if (items[0].Length == 1)
                    {
                        tb.Text = "0." + items[1];
                        tb.SelectionStart = 0;
                        tb.SelectionLength = 1;
                        e.Handled = true;
                    }

                    break;
                default:

                    if (tb.SelectionStart == tb.Text.Length) { e.Handled = true; return; }


                    if (tb.SelectionStart != separatorindex)
                        tb.SelectionLength = 1;
                    return;

            }



        }
#endregion
    }
}
