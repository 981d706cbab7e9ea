// Stand-in for DevExpress XPO: the error Parse throws on text it cannot read.
using System;

namespace DevExpress.Data.Filtering
{
    public class CriteriaParserException : Exception
    {
        public CriteriaParserException(string message)
            : base(message)
        {
        }
    }
}
