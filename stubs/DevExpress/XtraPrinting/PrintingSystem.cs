// Stand-in for DevExpress Printing: the printing system. Printing is a device this machine has not: Print hands
// the laid-out document's text to the trace listeners as "Printed: ..." instead of a printer.
using System;
using System.Diagnostics;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : IDisposable
    {
        /// <summary>The text a link laid out.</summary>
        internal string Document { get; set; }

        public void Print()
        {
            Trace.WriteLine(Document, "Printed");
        }

        public void Dispose()
        {
        }
    }
}
