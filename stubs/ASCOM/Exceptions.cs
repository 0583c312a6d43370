// Stand-in for the ASCOM Platform: the exceptions a driver throws to its client.
using System;

namespace ASCOM
{
    public class DriverException : Exception
    {
        public DriverException(string message) : base(message) { }
    }

    public class MethodNotImplementedException : DriverException
    {
        public MethodNotImplementedException(string method)
            : base(method + " is not implemented in this driver.") { }
    }

    public class InvalidValueException : DriverException
    {
        public InvalidValueException(string propertyOrMethod, string value, string range)
            : base(propertyOrMethod + " - '" + value + "' is an invalid value. The valid range is: " + range + ".") { }
    }
}
