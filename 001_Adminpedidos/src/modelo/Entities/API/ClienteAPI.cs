/*
 * Client record bound to the API's JSON by JsonProperty keys. It carries a status flag, the
 * client's price list number and the current balance as a double.
 */
using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities.API
{
    class ClienteAPI
    {
        [JsonProperty("idCliente")]
        public int ClientId { get; set; }
        [JsonProperty("codigo")]
        public string Code { get; set; }
        [JsonProperty("nombre")]
        public string Name { get; set; }
        [JsonProperty("estatus")]
        public bool Status { get; set; }
        [JsonProperty("listaPrecios")]
        public int PriceList { get; set; }
        [JsonProperty("saldoActual")]
        public double Balance { get; set; }
    }
}
