using UnityEngine;

//Цвета применяемые в программе
public class ColorConsts
{
    //Нечетные цвета для групировки строчек
    public static readonly Color32 ColoredRowsOddColor = new Color32(0x00, 0x00, 0x00, 0x19);

    //Четные цвета для групировки строчек
    public static readonly Color32 ColoredRowsEvenColor = new Color32(0x00, 0x00, 0x00, 0x00);

    //Цвет предупреждения, что нельзя отдать
    public static readonly Color32 IndicateAsCantUseColor = new Color32(0xFF, 0x00, 0x00, 0xFF);

    //Цвет положительной характеристики
    public static readonly Color32 PositiveParamColor = new Color32(0x00, 0x51, 0x00, 0xFF);

    //Цвет отрицательной характеристики
    public static readonly Color32 NegativeParamColor = new Color32(0x51, 0x00, 0x00, 0xFF);

    //Цвет вывода "Срок действия истек"
    public static readonly Color32 ExpiresTimeColor = new Color32(0xFB, 0x00, 0x00, 0xFF);

    //цвет для вещей клановой сокровищницы;
    public static readonly Color32 ClanThingColor = new Color32(0x00, 0x93, 0xFB, 0xFF);

    //Цвет вывода уникальной связи героя
    public static readonly Color32 MysticalLinkColor = new Color32(0xE6, 0x00, 0xFF, 0xFF);

    //Цвет вывода дат
    public static readonly Color32 LaunchScene_Last_Enter_Green = new Color32(0x6D, 0xFE, 0x47, 0xFF);
    /// <summary>
    /// This colour and the red one below form the same launch-screen date colour set as the green
    /// one above.
    /// </summary>
    public static readonly Color32 LaunchScene_Last_Enter_Yellow = new Color32(0xFB, 0xF0, 0x49, 0xFF);
    public static readonly Color32 LaunchScene_Last_Enter_Red = new Color32(0xFE, 0x3E, 0x40, 0xFF);
}
