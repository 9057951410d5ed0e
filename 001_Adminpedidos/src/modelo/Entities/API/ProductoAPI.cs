/*
 * Product record bound to the API's JSON by JsonProperty keys. It holds code, name, a base unit
 * number, ten price levels, a promotion value, three tax values, a parameters number, a status
 * flag and a last-update text.
 */
using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities.API
{
    class ProductoAPI
    {
        [JsonProperty("idProducto")]
        public int ProductId { get; set; }
        [JsonProperty("codigo")]
        public string Code { get; set; }
        [JsonProperty("nombre")]
        public string Name { get; set; }
        [JsonProperty("unidadBase")]
        public int BaseUnit { get; set; }
        /// <summary>
        /// Price1 to Price10 are ten separate properties rather than an array, and each is tied to
        /// its own key from precio1 to precio10, so another level needs a new property and key.
        /// </summary>
        [JsonProperty("precio1")]
        public double Price1 { get; set; }
        [JsonProperty("precio2")]
        public double Price2 { get; set; }
        [JsonProperty("precio3")]
        public double Price3 { get; set; }
        [JsonProperty("precio4")]
        public double Price4 { get; set; }
        [JsonProperty("precio5")]
        public double Price5 { get; set; }
        [JsonProperty("precio6")]
        public double Price6 { get; set; }
        [JsonProperty("precio7")]
        public double Price7 { get; set; }
        [JsonProperty("precio8")]
        public double Price8 { get; set; }
        [JsonProperty("precio9")]
        public double Price9 { get; set; }
        [JsonProperty("precio10")]
        public double Price10 { get; set; }
        [JsonProperty("promocion")]
        public double Promotion { get; set; }
        [JsonProperty("impuesto1")]
        public double Tax1 { get; set; }
        [JsonProperty("impuesto2")]
        public double Tax2 { get; set; }
        [JsonProperty("impuesto3")]
        public double Tax3 { get; set; }
        [JsonProperty("parametros")]
        public int Parameters { get; set; }
        [JsonProperty("estatus")]
        public bool Status { get; set; }
        /// <summary>
        /// Kept as a string, so the API's date text passes through without being parsed.
        /// </summary>
        [JsonProperty("ultActualizacion")]
        public string LastUpdate { get; set; }
    }
}
