// Stand-in for DevExpress Printing: a link that lays out a component (a document server) in a printing system.
using System;
using DevExpress.XtraRichEdit;

namespace DevExpress.XtraPrinting
{
    public class PrintableComponentLink : IDisposable
    {
        public PrintableComponentLink(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        public PrintingSystem PrintingSystem { get; private set; }

        public IPrintable Component { get; set; }

        public void CreateDocument()
        {
            PrintingSystem.Document = ((RichEditDocumentServer)Component).Text;
        }

        public void Dispose()
        {
        }
    }
}
