/*
 * Maps a user-info JSON body onto a resident record: the email, plus a nested metadata object
 * whose condominio, token, token1 and token2 keys fill its four strings.
 */
using Newtonsoft.Json;

namespace qrcode.Models
{
	public class Morador
	{
		[JsonProperty("email")]
		public string email { get; set; }
        public MetaData user_metadata { get; set; }
    }
    public class MetaData
    {
        [JsonProperty("condominio")]
        public string Condominio { get; set; }
        [JsonProperty("token")]
        public string Qr { get; set; }
        [JsonProperty("token1")]
        public string QrPanic { get; set; }
        [JsonProperty("token2")]
        public string QrExtra { get; set; }
    }
}
