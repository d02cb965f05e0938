// Stand-in for the ExcelDataReader.DataSet package (not served by the package registry):
// the per-sheet options of AsDataSet.
namespace ExcelDataReader
{
    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
        public string EmptyColumnNamePrefix { get; set; } = "Column";
    }
}
