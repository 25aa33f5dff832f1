using System;
using System.Text;

namespace RalveLor.Kelp.Interface {
    /// <summary>
    /// A parameter holder class of importer
    /// </summary>
    [Serializable]
    public class ImportParameter {
        /// <summary>
        /// Source the importer reads from.
        /// </summary>
        public string Target {
            get;
            set;
        }

        /// <summary>
        /// Text encoding name for reading the target, given as a string.
        /// </summary>
        public string Encoding {
            get;
            set;
        }
    }

    /// <summary>
    /// A parameter holder class of filter
    /// </summary>
    [Serializable]
    public class FilterParameter {
    }
}
