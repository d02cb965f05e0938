/*
 * Partner categories with Hungarian display text in their Description attributes.
 */
using System.ComponentModel;
namespace Konverter.Caldarel
{
    public enum PartnerTipus
    {
        /// <summary>
        /// Values start at 1, so default(PartnerTipus), which is 0, matches no member. A field of
        /// this type that is never set reads as an unnamed value.
        /// </summary>
        [Description("Magánszemély")]
        Maganszemely = 1,
        [Description("Belföldi adóalany")]
        BelfoldiAdoalany = 2,
        [Description("AB 1. b) Közösségi adószammal rendelkező adóalany")]
        EUAdoalany = 3,
        [Description("AB 1. c) Egyéb, bizonylaton nem szereplő (adószámmal nem rendelkező adóalany)")]
        HarmadikOrszagbeliAdoalany = 4,
        [Description("AB 1. d)Egyéb, bizonylaton szereplő nem adóalanynak nem minősülő (adószámmal nem rendelkező) jogi személy")]
        AdoszammalNemRendelkezoNemMaganszemely = 5
    }
}
