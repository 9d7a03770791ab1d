/*
 * Classifies an event as unknown, a drain or a fill; zero means unknown.
 */
namespace IxroLor.Data;

public enum DrainFillType
{
    /// <summary>
    /// Неизвестное.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Слив.
    /// </summary>
    Drain = 1,

    /// <summary>
    /// Заправка.
    /// </summary>
    Fill = 2
}
