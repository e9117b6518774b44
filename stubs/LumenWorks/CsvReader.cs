// Stand-in for LumenWorks.Framework.IO.Csv (not served by NuGet here): a CSV IDataReader,
// comma-separated with an optional header, handing on to CsvHelper's data reader.
using System.Globalization;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

namespace LumenWorks.Framework.IO.Csv
{
    public class CsvReader : CsvDataReader
    {
        public CsvReader(TextReader reader, bool hasHeaders)
            : base(new CsvHelper.CsvReader(reader, new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = hasHeaders, Delimiter = "," }))
        {
        }
    }
}
