/*
 * Holds a string-to-string dictionary of command-line parameters together with a marshal_context,
 * and releases that context on Dispose or in the finalizer. The dictionary is kept by reference,
 * so GetParams hands back the very instance the object holds.
 */
using System;
using System.Collections.Generic;
using msclr.interop;

namespace WelmeNex
{
    public class CommandLineParamsWrapper : IDisposable
    {
        private IDictionary<string, string> commandLineParams;
        private marshal_context context;
        private IDictionary<string, string> m_MsiParams;

        /// <summary>
        /// Stores the caller's dictionary itself rather than a copy, so later changes made by the
        /// caller show through GetParams; a null argument is stored as null.
        /// </summary>
        public CommandLineParamsWrapper(IDictionary<string, string> dictionary)
        {
            context = new marshal_context();
            commandLineParams = dictionary;
        }
        public CommandLineParamsWrapper()
        {
            context = new marshal_context();
            commandLineParams = new Dictionary<string, string>();
            m_MsiParams = new Dictionary<string, string>();
        }

        internal IDictionary<string, string> GetParams()
        {
            return commandLineParams;
        }

        ~CommandLineParamsWrapper()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (context != null)
                context.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
