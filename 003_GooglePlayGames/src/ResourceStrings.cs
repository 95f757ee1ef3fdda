/*
 * Static store of localized strings. InitializeInlineStringResources reads text files from
 * Resources, and InitializeExternalStringResources reads every TextAsset in a language asset
 * bundle on disk. Both pass the files to UpdateByTextAsset, which parses key=value lines into one
 * shared dictionary. A later load overwrites earlier values for the same key, so load order
 * decides which text wins. GetString and every helper look keys up there and fall back to the key
 * itself, so a lookup made before initialization returns the key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

using System.Text.RegularExpressions;


/// <summary>
/// Некоторый статический интерфейс для доступа к строковым ресурсам.
/// Данные действия произведены в некоторой попытке выделить отдельный
/// класс для доступа к строковым ресурсам.
/// </summary>
public static class ResourceStrings
{
    private const String PreloaderHintPrefix = "preloader_hints";

    /// <summary>
    /// Maps a last digit of 0 to 4 to a form index 0, 1 or 2; index 5 stands for every digit from 5
    /// to 9. Declination reads this table.
    /// </summary>
    private static readonly int[] DECLINATION_CASES = new int[] { 2, 0, 1, 1, 1, 2 };
    

	//стринги встраиваемые в проект
    private static readonly String[] INLINE_BUNDLES = new String[] {
        "TranslationBundles/initialize_game/Generated/initialize_game", 
    };
	
	/// <summary>
	/// One shared generator for GetPreloaderHint, so repeated calls give different picks.
	/// </summary>
	private static readonly System.Random RANDOM = new System.Random();
    /// <summary>
    /// Keys that start with the preloader hint prefix, kept in load order; a key found in several
    /// files is added once for each time it is read.
    /// </summary>
    private static readonly IList<String> PRELOADER_HINT_KEYS = new List<String>(50);

    //Хранилище строк
    private static readonly Dictionary<String, string> STRINGS = new Dictionary<String, string>();

    /// <summary>
    /// Возвращает локализованную строку по ключу и подставляет
    /// переменные в шаблонные строки.
    /// </summary>
    /// <param name="key">Ключ локалицованных строк.</param>
    /// <param name="messageArgs">Переменные шаблонных строк.</param>
    /// <returns>Локализованную строку или ключ, если он не существует.</returns>
    public static string GetString(string key, params object[] messageArgs)
    {
        string str;
        // Formatting runs only when arguments are given, so a stored text containing braces comes
        // back unchanged when no arguments are passed. A missing key is returned as is and is
        // never formatted. If the template refers to more arguments than were passed,
        // string.Format throws.
        if (STRINGS.TryGetValue(key, out str))
        {
            if (messageArgs != null && messageArgs.Length > 0)
            {
                str = string.Format(str, messageArgs);
            }
            return str;
        }
        return key;
    }

    public static bool IsKeyPresent(String key)
    {
        return STRINGS.ContainsKey(key);
    }

    public static String GetPreloaderHint()
    {
        // With no hints loaded this returns an empty string. Otherwise Next(Count) gives an index
        // from 0 to Count-1, and the chosen key still goes through GetString.
        if (PRELOADER_HINT_KEYS.Count > 0)
        {
            int index = RANDOM.Next(PRELOADER_HINT_KEYS.Count);
            return GetString(PRELOADER_HINT_KEYS[index]);
        }
        else
        {
            return String.Empty;
        }
    }

	/// <summary>
    /// Инициализация локальны стоковых ресурсов (в проекте)
    /// </summary>
    public static void InitializeInlineStringResources()
    {
        foreach (var inlineBundle in INLINE_BUNDLES)
        {
            // "_ru" is appended to each path, so only that variant is loaded. A missing resource,
            // or one that is not a TextAsset, gives null, which UpdateByTextAsset skips.
            var textAsset = Resources.Load(inlineBundle + "_ru") as TextAsset;
            UpdateByTextAsset(textAsset);
        }
    }
	
    /// <summary>
    /// Инициализация локальны стоковых ресурсов (вне обычных ассетов)
    /// </summary>
    public static void InitializeExternalStringResources()
    {
        String path=AssetPathResolver.Instance.Resolve("languages/lang_ru.assetbundle");
        if (File.Exists(path))
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(path);
            try
            {
                TextAsset[] text = bundle.LoadAllAssets<TextAsset>();
                foreach (TextAsset textAsset in text)
                {
                    UpdateByTextAsset(textAsset);
                }
            }
            finally
            {
                // Unload(true) also releases the loaded TextAssets; the parsed values are already
                // stored in STRINGS as ordinary strings.
                bundle.Unload(true);
            }
        }
        else
        {
            // A missing file is only logged, and STRINGS keeps whatever was loaded before.
            Debug.LogError("File "+path+" not found!!! String bundles not initialized!");
        }
    }

    private static void UpdateByTextAsset(TextAsset textAsset)
    {
        if (textAsset != null)
        {
            using (var textReader = new StringReader(textAsset.text))
            {
                string line;
                while ((line = textReader.ReadLine()) != null)
                {
                    // Blank lines and lines starting with '#' are skipped. A line holding only
                    // spaces has no '=' and is dropped below anyway.
                    if (string.IsNullOrEmpty(line) || line.StartsWith("#", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    // Splits at the first '=', so a value may contain more '=' signs: "a.b = x=y"
                    // gives the key "a.b" and the value "x=y". Lines without '=' are ignored.
                    var separatorIndex = line.IndexOf('=');
                    if (separatorIndex >= 0)
                    {
                        var key = line.Substring(0, separatorIndex).Trim();
                        var value = line.Substring(separatorIndex + 1).Trim();
                        // Escaped new lines
                        value = value.Replace("\\n", Environment.NewLine);
                        // The literal \n is replaced first, so it becomes Environment.NewLine and
                        // not a bare line feed; Regex.Unescape then turns the remaining escapes,
                        // such as \t, into characters.
                        value = Regex.Unescape(value);
                        // Indexer assignment overwrites, so for a duplicate key the value from the
                        // last line or file read wins.
                        STRINGS[key] = value;

                        if (key.StartsWith(PreloaderHintPrefix))
                        {
                            PRELOADER_HINT_KEYS.Add(key);
                        }
                    }
                }
                textReader.Close();
            }
        }
    }

    public static String Declination(int number, String stringId)
    {
        // Numbers from 5 to 19 after mod 100 take form 2; all others use their last digit through
        // the table. For example, 21 gives form 0 and "._1", 3 gives form 1 and "._2", and 12 and
        // 25 both give form 2 and "._3". The number must not be negative, because a negative
        // remainder would index outside the array.
        int declinationCase = number % 100 > 4 && number % 100 < 20 ? 2 : DECLINATION_CASES[number % 10 < 5 ? number % 10 : 5];
        var result = GetString(stringId + "._" + (declinationCase + 1));
        return result;
    }

    /// <summary>
    /// Метод для локализации текста
    /// </summary>
    /// <param name="text">текстовая компонента</param>
    /// <param name="key">ключ в файле стрингов</param>
    /// <param name="messageArgs">параметры для построения строки</param>
    public static void LocalizeText(Text text, string key, params object[] messageArgs)
    {
        if (text != null)
        {
            text.text = GetString(key, messageArgs);
        }
    }

    /// <summary>
    /// Метод для локализации кнопок
    /// </summary>
    /// <param name="button">компонента кнопки</param>
    /// <param name="key">ключ в файле стрингов</param>
    /// <param name="messageArgs">аргументы для формата</param>
    public static void LocalizeButton(Button button, string key, params object[] messageArgs)
    {
        if (button != null)
        {
            // GetComponentInChildren searches the button itself and its children; if no Text is
            // found, LocalizeText ignores the null.
            Text text = button.GetComponentInChildren<Text>();
            LocalizeText(text, key, messageArgs);
        }
    }

    /// <summary>
    /// Метод для локализации кнопок
    /// </summary>
    /// <param name="toggle">компонента кнопки</param>
    /// <param name="key">ключ в файле стрингов</param>
    /// <param name="messageArgs">аргументы для формата</param>
    public static void LocalizeToggle(Toggle toggle, string key, params object[] messageArgs)
    {
        if (toggle != null)
        {
            Text text = toggle.GetComponentInChildren<Text>();
            LocalizeText(text, key, messageArgs);
        }
    }

    /// <summary>
    /// This helper and the ones below only build a key from a prefix and an id, with enums cast to
    /// int, so a missing entry shows the built key text.
    /// </summary>
    public static String GetSkillName(int skillId)
    {
        return GetString("abilities.ability" + skillId + ".name");
    }

    public static String GetMasteryLevelName(int level)
    {
        return GetString("masteries.levels." + level);
    }

    public static string GetRaceName(int race)
    {
        return GetString("races.race" + race + ".name");
    }

    public static string GetProfessionName(EAbility ability)
    {
        return GetString("professions.id" + (int)ability + ".name");
    }

    public static string GetProfessionLevel(int abilityLevel)
    {
        return GetString("professions.level." + abilityLevel);
    }

    public static string GetLootProbability(ELootProbability probability)
    {
        return GetString("gui.scoutingdialog.probability." + (int)probability);
    }

    public static string GetGlobalEnchantmentGroupName(int id)
    {
        return GetString("enchantment.group." + id);
    }

    public static string GetGlobalEnchantmentActionName(int id)
    {
        return GetString("enchantment.action." + id);
    }

    public static String FloatToString(float value)
    {
        // Example: 2.004 rounds to 2.0 and prints "2" with format "0", while 2.5 prints "2.50".
        // Math.Round uses the default to-even rounding at midpoints, and ToString uses the current
        // culture's decimal separator.
        double d = System.Math.Round(value, 2);
        String format = System.Math.Abs(d - (Int32)d) < 0.01 ? "0" : "0.00";
        return d.ToString(format);
    }
}
