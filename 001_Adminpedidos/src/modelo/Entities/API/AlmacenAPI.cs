/*
 * Warehouse record bound to the API's JSON by JsonProperty keys. LastUpdate stays as text rather
 * than a parsed date.
 */
using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities.API
{
    class AlmacenAPI
    {
        [JsonProperty("idAlmacen")]
        public int WarehouseId { get; set; }
        [JsonProperty("codAlmacen")]
        public string Code { get; set; }
        [JsonProperty("nomAlmacen")]
        public string Name { get; set; }
        [JsonProperty("ultActualizacion")]
        public string LastUpdate { get; set; }
    }
}
