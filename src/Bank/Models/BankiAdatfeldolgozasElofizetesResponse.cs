/*
 * Maps a JSON object with the fields jogosult, feldolgozottCegekSzama and uzenet onto typed
 * properties through Newtonsoft.Json attributes.
 */
using Newtonsoft.Json;

namespace Konverter.Bank.Models
{
    public class BankiAdatfeldolgozasElofizetesResponse
    {
        [JsonProperty("jogosult")]
        public bool Jogosult { get; set; }

        [JsonProperty("feldolgozottCegekSzama")]
        public int FeldolgozottCegekSzama { get; set; }
        
        [JsonProperty("uzenet")]
        public string Uzenet { get; set; }
    }
}
