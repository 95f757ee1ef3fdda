/// <summary>
/// Инфа по кастомному спрайту
/// </summary>
public class CustomSpriteInfo
{
    private readonly string _atlasName;
    private readonly int _x;
    private readonly int _y;
    private readonly int _width;
    private readonly int _height;

    /// <summary>
    /// конструктор
    /// </summary>
    /// <param name="atlasName">атлас к которому привязан спрайт</param>
    /// <param name="x">начальная точка по ширине</param>
    /// <param name="y">начальная точка по высоте</param>
    /// <param name="width">Ширина картинки</param>
    /// <param name="height">Высота картинки</param>
    public CustomSpriteInfo(string atlasNameModificator, string atlasName, int x, int y, int width, int height)
    {
        // A null modificator leaves the atlas name unchanged. For example, "hd_" plus "icons"
        // gives "hd_icons", and that string becomes the atlas cache key in SpriteManager.
        _atlasName = atlasNameModificator != null ? atlasNameModificator + atlasName : atlasName;
        _x = x;
        _y = y;
        _width = width;
        _height = height;
    }

    /// <summary>
    /// получение имени
    /// </summary>
    public string AtlasName
    {
        get
        {
            return _atlasName;
        }
    }

    /// <summary>
    /// получение координаты начала по оси X
    /// </summary>
    public int X
    {
        get
        {
            return _x;
        }
    }

    /// <summary>
    /// получение координаты начала по оси Y
    /// </summary>
    public int Y
    {
        get
        {
            return _y;
        }
    }

    /// <summary>
    /// получение ширины
    /// </summary>
    public int Width
    {
        get
        {
            return _width;
        }
    }

    /// <summary>
    /// получение высоты
    /// </summary>
    public int Height
    {
        get
        {
            return _height;
        }
    }

	/// <summary>
    /// получение информации о спрайте
    /// </summary>
    /// <returns>информация о спрайте</returns>
    public override string ToString()
    {
        // The atlas name is left out of this text, so error logs that use it print the atlas name
        // separately.
        return string.Format("X: {0}, Y: {1}, Width: {2}, Height: {3}", this.X, this.Y, this.Width, this.Height);
    }   
}
