namespace IxroLor.Data;

/// <summary>
/// Состояния задачи.
/// </summary>
public enum TaskState
{
    /// <summary>
    /// Отменена.
    /// </summary>
    Cancelled = -2,

    /// <summary>
    /// Операция выполнена с ошибкой.
    /// </summary>
    Error = -1,

    /// <summary>
    /// Вновь созданная задача, не отправленная трекеру.
    /// </summary>
    Waiting = 0,

    /// <summary>
    /// Задачи в процессе выполнения.
    /// </summary>
    Running = 1,

    /// <summary>
    /// Операция выполнена.
    /// </summary>
    Done = 2,

    /// <summary>
    /// Выполнение не ошибка, но команда не выполнилась и требует доработки.
    /// </summary>
    OK = 3
}
