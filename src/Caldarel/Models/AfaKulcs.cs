/*
 * Holds an immutable record pairing an AfaKod with its bookkeeping code string, a decimal rate and
 * a name; the constructor sets every property once and none has a setter.
 */
namespace Konverter.Caldarel.Models
{ 
    public class AfaKulcs
    {
        public AfaKulcs(AfaKod kod, string afaKodKonyvelesben, decimal mertek, string megnevezes)
        {
            Kod = kod;
            AfaKodKonyvelesben = afaKodKonyvelesben;
            Mertek = mertek;
            Megnevezes = megnevezes;
        }

        public AfaKod Kod { get; }

        public string AfaKodKonyvelesben { get; }

        public decimal Mertek { get; }
        public string Megnevezes { get; }
    }
}
