using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities.API
{
    // Entidad de conversión para ser enviada a la API y registrar o actualizar los
    // registros de conversión en la base de datos del servicio web.
    class UnidadConversionAPI
    {
        /// <summary>
        /// These keys match the column names read from the database, except for factorConversion.
        /// </summary>
        [JsonProperty("idConversion")]
        public int ConversionId { get; set; }
        [JsonProperty("idUnidad1")]
        public int UnitId1 { get; set; }
        [JsonProperty("idUnidad2")]
        public int UnitId2 { get; set; }
        [JsonProperty("factorConversion")]
        public string Factor { get; set; }
    }
}
