/*
 * Reports the outcome for one line of a CSV file as a line number, a message and an error flag.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class CsvResponse
    {
        [JsonProperty("csvLine")]
        public int CsvLine { get; set; }

        [JsonProperty("error")]
        public bool Error { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        public CsvResponse(int line, string msg)
        {
            CsvLine = line;
            Message = msg;
            Error = false;
        }

        public CsvResponse(int line, string msg, bool err)
        {
            CsvLine = line;
            Message = msg;
            Error = err;
        }
    }
}
