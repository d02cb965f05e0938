/*
 * A plain data holder for the Fokszam, Foknev and Defgyujt strings.
 */
namespace Konverter.Core.Dtos
{
    public class FokszamDto
    {
        public string Fokszam { get; set; }
        public string Foknev { get; set; }
        public string Defgyujt { get; set; }
    }
}
