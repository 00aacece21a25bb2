using System;
using System.Collections.Generic;
using System.Linq;

namespace CMP.Core.Models.Comparison
{
    public class ShapeCMPResult : IDisposable
    {
        private bool? forcedError;

        public string ShapeID { get; set; }
        public int ShapeNumber { get; set; }
        public string ShapeName { get; set; }
        /// <summary>
        /// Setting -> true when that setting found an error.
        /// </summary>
        public Dictionary<CMPSetting, bool> SettingsIsErrorsResults { get; set; } = new Dictionary<CMPSetting, bool>();

        /// <summary>
        /// Any setting in error, until ForceSetError overrides it.
        /// </summary>
        public bool Error => forcedError ?? SettingsIsErrorsResults.Any(x => x.Value);

        public void ForceSetError(bool isError)
        {
            forcedError = isError;
        }

        public ShapeCMPResult Clone()
        {
            return new ShapeCMPResult()
            {
                forcedError = forcedError,
                ShapeID = ShapeID,
                ShapeNumber = ShapeNumber,
                ShapeName = ShapeName,
                SettingsIsErrorsResults = new Dictionary<CMPSetting, bool>(SettingsIsErrorsResults)
            };
        }

        /// <summary>
        /// Nothing to release: the results stay with the error shapes that still hold them.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
