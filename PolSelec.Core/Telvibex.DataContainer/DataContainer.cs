using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Telvibex.Datamodel.Plastics;
using PolTolerances.DataModel;


namespace Telvibex.DataContainer
{
    public abstract class DataContainer
    {
        /// <summary>
        /// Версия данных, с которой был создан этот контейнер.
        /// </summary>
        private string _dataVersion;
        public string DataVersion { get => _dataVersion; set => _dataVersion = value; }

        /// <summary>Время сохранения.</summary>
        public DateTime SaveDateTime { get; set; }

        /// <summary>
        /// Читает только поле <c>DataVersion</c> из сериализованной строки контейнера
        /// Не требует десериализации всего графа объектов.
        /// Возвращает <c>null</c>, если контента нет, ключ отсутствует или JSON повреждён
        /// </summary>
        public static string GetDataVersion(string serializedContainer)
        {
            // Empty or whitespace-only input returns null before parsing, which would otherwise
            // throw.
            if (string.IsNullOrWhiteSpace(serializedContainer))
                return null;

            try
            {
                // The key lookup is case-sensitive. A missing key gives null through ?. instead of
                // throwing.
                return JObject.Parse(serializedContainer)["DataVersion"]?.Value<string>();
            }
            catch (JsonException)
            {
                // Malformed JSON or a root that is not an object ends up here and is reported as
                // null, not rethrown.
                return null;
            }
        }
    }

    public class DataContainerPolTolerances : DataContainer
    {        

        /// <summary>
        /// Lists start empty, so a new container has no null lists unless a setter assigns one.
        /// </summary>
        private List<FormStoff> _formstoffeMitVerarbSchwindungsWerten = new List<FormStoff>();
        public List<FormStoff> FormstoffeMitVerarbSchwindungsWerten { get => _formstoffeMitVerarbSchwindungsWerten; set => _formstoffeMitVerarbSchwindungsWerten = value; }

        private List<Tolerance> _toleranzen = new List<Tolerance>();
        public List<Tolerance> Toleranzen { get => _toleranzen; set => _toleranzen = value; }
    }
}
