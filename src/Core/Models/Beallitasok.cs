/*
 * Holds one boolean setting, AdatvedelmiTajekotatoElfogadva, and has no logic.
 */
namespace Konverter.Core.Models
{
    public class Beallitasok
    {
        public bool AdatvedelmiTajekotatoElfogadva { get; set; }
    }
}
