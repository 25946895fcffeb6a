using System;
using System.Globalization;

/// <summary>
/// Input checks used while reading DP bank replies.
/// </summary>
public class Validation
{
    /// <summary>
    /// True when the text is a number (optional sign, decimal point, thousands separators and
    /// exponent, surrounding blanks allowed) as Convert.ToDouble would read it in the current
    /// culture; false for null, blank or any other text.
    /// </summary>
    public static bool IsNumeric(string strpValue)
    {
        if (strpValue == null || strpValue.Trim().Length == 0)
        {
            return false;
        }

        double dblValue;
        return double.TryParse(strpValue.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out dblValue);
    }
}
