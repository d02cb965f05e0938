// Stand-in for the ExcelDataReader.DataSet package (not served by the package registry):
// the options AsDataSet takes.
using System;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }
}
