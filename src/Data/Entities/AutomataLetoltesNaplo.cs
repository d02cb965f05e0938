/*
 * One log entry row; its table, required columns and length caps are set in
 * AutomataLetoltesNaploConfiguration.
 */
using System;

namespace Konverter.Data.Entities
{
    public class AutomataLetoltesNaplo
    {
        public int Id { get; set; }
        public DateTime Datum { get; set; }
        public string Cegnev { get; set; }
        public AutomataLetoltesNaplobejegyzesKategoria Kategoria { get; set; }
        public string Uzenet { get; set; }
    }
}
