/*
 * Unit of measure from the API's JSON: numeric id, name and abbreviation, bound by JsonProperty
 * keys.
 */
using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities.API
{
    class UnidadAPI
    {
        [JsonProperty("idUnidad")]
        public int UnitId { get; set; }
        [JsonProperty("nombre")]
        public string Name { get; set; }
        [JsonProperty("abreviatura")]
        public string Abbreviation { get; set; }
    }
}
