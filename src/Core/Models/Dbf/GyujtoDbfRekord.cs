/*
 * Holds three values set once by an internal constructor through private setters. ToString prints
 * all three, with nulls, including a null Konyvel, shown as empty.
 */
namespace Konverter.Core.Models.Dbf
{
    public class GyujtoDbfRekord
    {
        internal GyujtoDbfRekord(string gyujto, string gyujtnev, bool? konyvel)
        {
            Gyujto = gyujto;
            Gyujtnev = gyujtnev;
            Konyvel = konyvel;
        }

        public string Gyujto { get; private set; }
        public string Gyujtnev { get; private set; }
        public bool? Konyvel { get; private set; }

        public override string ToString()
        {
            return $"(Gyujto: {Gyujto}, Gyujtnev: {Gyujtnev}, Konyvel: {Konyvel})";
        }
    }
}
