/// <summary>
/// Abilities with explicit, non-contiguous values; each summary gives the Russian name. No member
/// has value 7.
/// </summary>
public enum EAbility
{
    /// <summary>
    /// Демонологи
    /// </summary>
    Demonology = 1,

    /// <summary>
    /// Инквизиторы
    /// </summary>
    Inquisition = 2,

    /// <summary>
    /// Лучник/ведьмак
    /// </summary>
    Hunter = 3,

    /// <summary>
    /// Вор
    /// </summary>
    Robber = 5,

    /// <summary>
    /// Мастер выживания
    /// </summary>
    MasterOfSurvival = 6,

    /// <summary>
    /// Алхимия
    /// </summary>
    Alchemy = 8,

    /// <summary>
    /// Дубелька
    /// </summary>
    Tanning = 9,

    /// <summary>
    /// Кузнец
    /// </summary>
    Blacksmith = 10,

    /// <summary>
    /// Алкаш
    /// </summary>
    Alcoholic = 11,

    /// <summary>
    /// ДВ
    /// </summary>
    Adventurer = 12,

    /// <summary>
    /// Нападайка
    /// </summary>
    Killer = 13,

    /// <summary>
    /// Телохранитель
    /// </summary>
    Bodyguard = 14,

    /// <summary>
    /// Культ творцов
    /// </summary>
    CultOfCreation = 15,

    /// <summary>
    /// Культ жизни
    /// </summary>
    CultOfLife = 16,

    /// <summary>
    ///  Культ воздуха
    /// </summary>
    CultOfAir = 17,

    /// <summary>
    /// Культ огня
    /// </summary>
    CultOfFire = 18,

    /// <summary>
    /// Культ разрушения
    /// </summary>
    CultOfDestruction = 19,

    /// <summary>
    /// Культ смерти
    /// </summary>
    CultOfDeath = 20,

    /// <summary>
    /// Культ земли
    /// </summary>
    CultOfEarth = 21,

    /// <summary>
    /// Культ льда
    /// </summary>
    CultOfWater = 22,

    /// <summary>
    /// Каменщик
    /// </summary>
    Mason = 23,

    /// <summary>
    /// Плотник
    /// </summary>
    Carpenter = 24,

    /// <summary>
    /// Шахтер
    /// </summary>
    Digger = 25,

    /// <summary>
    /// Declared last, though its value 4 falls between Hunter and Robber.
    /// </summary>
    Scout = 4
}
