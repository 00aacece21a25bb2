using System;

namespace QuaviRa.Models
{
    /// <summary>
    /// One line of the comparison log.
    /// </summary>
    public class LogRow
    {
        public DateTime Date { get; set; }
        public int ComparisonCount { get; set; }
        public string FileName { get; set; }
        public string ComparisonRoleName { get; set; }
        public LogGeneratedBy GenerateBy { get; set; }
        public string CamerasNumbersNames { get; set; }
        public string CamerasScenesNumbersNames { get; set; }
        public string ComparisonResult { get; set; }
        public string ErrorShapesNumbersNames { get; set; }

        /// <summary>
        /// The CSV header line, with its line break.
        /// </summary>
        public string GetHeader()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// One CSV line, with its line break.
        /// </summary>
        public override string ToString()
        {
            throw new NotImplementedException();
        }
    }
}
