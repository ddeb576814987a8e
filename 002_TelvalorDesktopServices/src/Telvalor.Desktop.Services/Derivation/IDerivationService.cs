using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telvalor.Desktop.Services.Derivation
{
    /// <summary>
    /// This contract also holds the well-known node names as static interface members, which needs
    /// C# 8 or later.
    /// </summary>
    public interface IDerivationService
    {
        /// <summary>
        /// Имя узла проекта
        /// </summary>
        public static readonly string ProjectNodeName = "$ProjectNode";

        /// <summary>
        /// Имя для узла 'Вид'
        /// </summary>
        public static readonly string BasicKindNodeName = "$BasicKindNode";

        /// <summary>
        /// Имя для узла 'Месторождение'
        /// </summary>
        public static readonly string ScopeKindNodeName = "$ScopeKindNode";

        /// <summary>
        /// Имя для узла 'Типовой проект'
        /// </summary>
        public static readonly string EtlKindNodeName = "$EtlKindNode";

        /// <summary>
        /// Имя для узла 'Коннектор'
        /// </summary>
        public static readonly string ConnectorKindNodeName = "$ConnectorKindNode";

        /// <summary>
        /// Имя для узла 'Симулятор'
        /// </summary>
        public static readonly string SimulatorKindNodeName = "$SimulatorKindNode";

        /// <summary>
        /// Имя для узла 'Метрика"
        /// </summary>
        public static readonly string MetricKindNodeName = "$MetricKindNode";

        /// <summary>
        /// Имя для узла 'Расписание"
        /// </summary>
        public static readonly string ScheduleKindNodeName = "$ScheduleKindNode";

        /// <summary>
        /// Имя для узла 'Сплиттер"
        /// </summary>
        public static readonly string SplitterKindNodeName = "$SplitterKindNode";

        /// <summary>
        /// Имя для узла 'Мнемосхема'
        /// </summary>
        public static readonly string MnemoSchemeKindNodeName = "$MnemoSchemeKindNode";

        /// <summary>
        /// Вовзращает коллекцию объектов, имена которых соответствуют фильтру
        /// </summary>
        /// <param name="filter">Фильтр для получения объектов</param>
        /// <returns>Коллекцию загруженных объектов, которые удовлетворяют фильтру</returns>
        Task<IEnumerable<DerivationItemDetails>> GetAsync(string filter = null);


        /// <summary>
        /// Возвращает искусственный узел по его типу.
        /// </summary>
        DerivationItemDetails GetArtificialNode(string type);
    }
}
