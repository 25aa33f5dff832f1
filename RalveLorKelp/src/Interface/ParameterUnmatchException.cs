using System;

namespace RalveLor.Kelp.Interface {
    /// <summary>
    /// Exception which is raised when parameter is unacceptable
    /// </summary>
    public class ParameterUnmatchException : System.Exception {
        /// <summary>
        /// Carries no message or inner exception; the exception type alone tells the caller what
        /// went wrong.
        /// </summary>
        public ParameterUnmatchException()
            : base() {

        }
    }
}
