/*
 * Volume-price record from the API's JSON that links a product and a list number to a Min–Max
 * range. Its id key "id_cotizacion" uses an underscore, unlike the other keys.
 */
using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities.API
{
    class PrecioPorVolumenAPI
    {
        [JsonProperty("id_cotizacion")]
        public int Id { get; set; }
        [JsonProperty("idProducto")]
        public int ProductId { get; set; }
        [JsonProperty("lista")]
        public int List {  get; set; }
        [JsonProperty("minimo")]
        public double Min { get; set; }
        [JsonProperty("maximo")]
        public double Max { get; set; }
    }
}
