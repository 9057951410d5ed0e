/*
 * Agent record exchanged with the API as JSON. Newtonsoft binds each property by its JsonProperty
 * key, so C# names can change but the keys must match the API.
 */
using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities.API
{
    class AgenteAPI
    {
        [JsonProperty("idAgente")]
        public int AgentId { get; set; }
        [JsonProperty("codigo")]
        public string Code { get; set; }
        [JsonProperty("nombre")]
        public string Name { get; set; }
        [JsonProperty("estatus")]
        public bool Status { get; set; }
        [JsonProperty("ultActualizacion")]
        public string LastUpdate { get; set; }
    }
}
