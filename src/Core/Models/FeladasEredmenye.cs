/*
 * Carries ten nullable item counts, each named after a DBF file, so a null count stays distinct
 * from zero. FelpubeDbfTetelekSzama can be set only from inside its own assembly.
 */
namespace Konverter.Core.Models
{
    public class FeladasEredmenye
    {
        public int? FelvevoDbfTetelekSzama { get; set; }

        public int? FelkiszDbfTetelekSzama { get; set; }

        public int? FelkulkDbfTetelekSzama { get; set; }

        public int? FelszallDbfTetelekSzama { get; set; }

        public int? FelbeszDbfTetelekSzama { get; set; }

        public int? FelkulbDbfTetelekSzama { get; set; }

        public int? FelfokDbfTetelekSzama { get; set; }

        public int? FelnfDbfTetelekSzama { get; set; }

        public int? FelpukiDbfTetelekSzama { get; set; }

        public int? FelpubeDbfTetelekSzama { get; internal set; }
    }
}
