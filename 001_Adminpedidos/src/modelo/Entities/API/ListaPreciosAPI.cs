/*
 * Price list id and name, bound to the API's JSON keys by JsonProperty.
 */
using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities.API
{
    class ListaPreciosAPI
    {
        [JsonProperty("idLista")]
        public int ListId { get; set; }
        [JsonProperty("nombre")]
        public string Name { get; set; }
    }
}
