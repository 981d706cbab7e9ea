// Stand-in for Chilkat: a date and time as an FTP listing gives it.
using System;

namespace Chilkat
{
    public class CkDateTime : ComponentBase
    {
        private readonly DateTime value;

        internal CkDateTime(DateTime value)
        {
            this.value = value;
        }

        public DateTime GetAsDateTime(bool local)
        {
            return local ? value.ToLocalTime() : value.ToUniversalTime();
        }
    }
}
