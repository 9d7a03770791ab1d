/*
 * Holds a single Id of any type T, so a query can project rows onto it.
 */
namespace IxroLor.Data;

/// <summary>
/// Класс для возвращения результатов из подзапросов
/// </summary>
public class TempTable<T>
{
    public T Id { get; set; }
}
