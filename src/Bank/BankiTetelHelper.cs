/*
 * Builds a BankiTetel from one DataRow. Osszeg goes to the constructor and the other columns are
 * copied by direct casts. A null Datum stays null, and an empty Gyujto becomes null.
 */
using Konverter.Bank.Models;
using System;
using System.Data;

namespace Konverter.Bank
{
    public class BankiTetelHelper
    {
        public static BankiTetel DataRowToBankiTetelObject(DataRow dr)
        {
            // Every column except Datum must hold a value, because casting DBNull to decimal, bool
            // or string throws InvalidCastException.
            BankiTetel tetel = new BankiTetel((decimal)dr["Osszeg"])
            {
                NemKerulFeladasba = (bool)dr["NemKerulFeladasba"],
                Datum = dr.IsNull("Datum") ? null : (DateTime?)dr["Datum"],
                Nev = (string)dr["PartnerNeve"],
                Bankszamlaszam = (string)dr["Bankszamlaszam"],
                Kozlemeny = (string)dr["Kozlemeny"],
                Szoveg = (string)dr["Szoveg"],
                ElsoEllenszamlaFokonyviSzamlaszama = (string)dr["Ellenszamla"],
                BankKonyvelesiTetelsorGyujto = string.IsNullOrEmpty((string)dr["Gyujto"]) ? null : (string)dr["Gyujto"],
            };
            return tetel;
        }
    }
}
