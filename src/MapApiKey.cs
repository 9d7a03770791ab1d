/*
 * Holds the settings for one map tile layer: source URL, token, type strings, subdomains and an
 * error tile URL. Layers are shown by Order, and each is either shared or tied to one accounting
 * unit.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data
{
    public class MapApiKey
    {
        public int Id { get; set; }

        /// <summary>
        /// citext makes the name compare case-insensitively in PostgreSQL.
        /// </summary>
        [Column(TypeName = "citext"), Required]
        public string Name { get; set; }

        public string Url { get; set; } 

        public string Token { get; set; }

        public string Type { get; set; } 

        public string TypeMap { get; set; } 

        /// <summary>
        /// With the Npgsql provider, a string array maps to a PostgreSQL text[] column, so all
        /// subdomains sit in one field.
        /// </summary>
        public string[] SubDomains { get; set; }

        public string ErrorTileUrl { get; set; }

        /// <summary>
        /// В первую очередь отображают слои с меньшим свойством order
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Внешний ключ на id подразделения с текущей базой данных.
        /// У разных подразделений будут разные данные в данном поле.
        /// NULL - Общие ресурсы
        /// </summary>
        public int? AccountingUnitId { get; set; }

        /// <summary>
        /// Свойство перехода на подразделение, к которому относится данная запись в текущем домене.
        /// У разных доменов будут разные записи для данного свойства.
        /// Если называть как навигационное свойство более корректно, то у разных доменов
        /// будут одни и те же подразделения, но у них будут разная группировка данных в таблице MapApiKey.
        /// Поэтому каждая запись будет иметь своё отношение к определённой группе, которая называется подразделением (AccountingUnit).
        /// </summary>
        public virtual AccountingUnit AccountingUnit { get; set; }
    }
}
