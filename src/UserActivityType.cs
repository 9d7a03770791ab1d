namespace IxroLor.Data;

/// <summary>
/// Статичные действия пользователя.
/// </summary>
public enum UserActivityType
{
    /// <summary>
    /// Отсутствие активности.
    /// </summary>
    None = 0,

    /// <summary>
    /// Сменился статус отображения объекта на мониторинге.
    /// <para>Пример: "Объект {0} выведен на экран" или "Объект {0} убран с экрана"</para>
    /// </summary>
    ObjectMonitoringChange = 1,

    /// <summary>
    /// Создан API ключ.
    /// <para>Пример: "Создан API ключ {0}"</para>
    /// </summary>
    CreateApiKey = 2,

    /// <summary>
    /// Создан отчёт по треку.
    /// <para>Пример: "Создан отчёт по треку {0}"</para>
    /// </summary>
    CreateTrack = 3,

    /// <summary>
    /// Создан табличный отчёт.
    /// <para>Пример: "Создан отчёт {0}"</para>
    /// </summary>
    CreateReport = 4,

    /// <summary>
    /// Создан нового пользователя.
    /// <para>Пример: "Создан пользователь {0}"</para>
    /// </summary>
    CreateUser = 5,

    /// <summary>
    /// Создан объект.
    /// <para>Пример: "Создан объект {0}"</para>
    /// </summary>
    CreateObject = 6,

    /// <summary>
    /// Создан ретранслятор.
    /// <para>Пример: "Создан ретранслятор {0}"</para>
    /// </summary>
    CreateRepeater = 7,

    /// <summary>
    /// Объект обновлён.
    /// <para>Пример: "Обновлён объект {0}"</para>
    /// </summary>
    UpdateObject = 8,

    /// <summary>
    /// Объект удалён.
    /// <para>Пример: "Удалён объект {0}"</para>
    /// </summary>
    DeleteObject = 9,

    /// <summary>
    /// Создан датчик.
    /// <para>Пример: "Создан датчик {0}"</para>
    /// </summary>
    CreateSensor = 10,

    /// <summary>
    /// Датчик обновлён.
    /// <para>Пример: "Обновлён датчик {0}"</para>
    /// </summary>
    UpdateSensor = 11,

    /// <summary>
    /// Датчик удалён.
    /// <para>Пример: "Удалён датчик {0}"</para>
    /// </summary>
    DeleteSensor = 12,

    /// <summary>
    /// Удалён API ключ.
    /// <para>Пример: "Удалён API ключ {0}"</para>
    /// </summary>
    DeleteApiKey = 13,

    /// <summary>
    /// Удалён отчёт.
    /// <para>Пример: "Удалён отчёт {0}"</para>
    /// </summary>
    DeleteReport = 14,

    /// <summary>
    /// Удалён пользователь.
    /// <para>Пример: "Удалён пользователь {0}"</para>
    /// </summary>
    DeleteUser = 15,

    /// <summary>
    /// Открыт отчёт.
    /// <para>Пример: "Открыт отчёт {0}"</para>
    /// </summary>
    OpenReport = 16,

    /// <summary>
    /// Открыт список событий.
    /// </summary>
    OpenReportEvent = 17,

    /// <summary>
    /// Произошло событие с произвольным содержимым.
    /// </summary>
    CustomEvent = 18,
}
