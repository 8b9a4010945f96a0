// Stands in for Growl.CoreLibrary: the failure GrowlConnector reports for an -ERROR answer or a broken exchange.
using System;

namespace Growl.CoreLibrary
{
    public class GrowlException : Exception
    {
        public GrowlException(string message) : base(message)
        {
        }
    }
}
