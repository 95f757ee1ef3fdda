/*
 * Small string helpers for asset names, joined lists, duration text, capitals, file extensions and
 * Roman numerals.
 */
using System;
using System.Collections.Generic;
using System.Text;

public delegate string ConvertorToString<in T>(T value);

public static class StringUtils
{
    /// <summary>
    /// Trims first, then drops a trailing ".swf" (case-sensitive), so " hero.swf " gives "hero".
    /// </summary>
    public static string NormalizeAssetName(string name)
    {
        name = name.Trim();
        return name.EndsWith(".swf") ? name.Substring(0, name.Length - 4) : name;
    }

	/// <summary>
	/// Appends the delimiter after every item and then cuts the last one, so an empty list gives
	/// "".
	/// </summary>
	public static string ListToString<T>(IList<T> list, ConvertorToString<T> convertor = null, string delimiter = ", ")
    {
        StringBuilder stringBuilder = new StringBuilder();
        foreach (T item in list)
        {
            stringBuilder.Append(convertor != null ? convertor(item) : item.ToString());
            stringBuilder.Append(delimiter);
        }
        if (stringBuilder.Length > 0)
        {
            stringBuilder.Remove(stringBuilder.Length - delimiter.Length, delimiter.Length);
        }
        return stringBuilder.ToString();
    }

    public static string GetTimeSpanMessage(long milliseconds)
    {
        // Days, hours and minutes are TimeSpan components rather than totals, and seconds are
        // dropped. For example, 90,061,000 ms gives 1 day, 1 hour, 1 minute. Each part starts with
        // a space, so the result does too.
        var timeSpan = new TimeSpan(milliseconds * TimeSpan.TicksPerMillisecond);

        int days = timeSpan.Days;
        int hours = timeSpan.Hours;
        int minutes = timeSpan.Minutes;

        string timeString = string.Empty;

        if (days > 0)
            timeString += " " + days + " " + ResourceStrings.Declination(days, "declination.day");
        if (hours > 0)
            timeString += " " + hours + " " + ResourceStrings.Declination(hours, "declination.hour");
        if (minutes > 0)
            timeString += " " + minutes + " " + ResourceStrings.Declination(minutes, "declination.minutes");

        // Anything under a minute, including zero or negative input, is shown as one minute.
        if (timeString == string.Empty)
            timeString += " 1 " + ResourceStrings.Declination(1, "declination.minutes");

        return timeString;
    }

    /// <summary>
    /// Only the first character is uppercased, using the current culture; null or empty input gives
    /// "".
    /// </summary>
    public static string UpperFirstLetter(string value)
    {
        if (String.IsNullOrEmpty(value))
        {
            return string.Empty;
        }
        char[] letters = value.ToCharArray();
        letters[0] = char.ToUpper(letters[0]);

        return new string(letters);
    }

    /// <summary>
    /// Drops ".swf", then appends defaultExtension unless the name ends in ".jpg" or ".png"
    /// (case-sensitive). With ".png", "a.swf" gives "a.png" and "b.jpg" stays the same.
    /// </summary>
    public static string NormalizeExtension(string fileName, string defaultExtension)
    {
        if (fileName.EndsWith(".swf"))
        {
            fileName = fileName.Substring(0, fileName.Length - 4);
        }
        if (!fileName.EndsWith(".jpg") && !fileName.EndsWith(".png"))
        {
            return fileName + defaultExtension;
        }
        return fileName;
    }

    /// <summary>
    /// Only 1 to 10 have Roman forms; any other value is printed as a decimal number, so 11 gives
    /// "11".
    /// </summary>
    public static string GetRomanNumber(int value)
    {
        switch (value)
        {
            case 1:
                return "I";
            case 2:
                return "II";
            case 3:
                return "III";
            case 4:
                return "IV";
            case 5:
                return "V";
            case 6:
                return "VI";
            case 7:
                return "VII";
            case 8:
                return "VIII";
            case 9:
                return "IX";
            case 10:
                return "X";
            default:
                return value.ToString();
        }
    }
}
