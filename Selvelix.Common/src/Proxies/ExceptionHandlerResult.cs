/*
 * Reports whether an exception handler dealt with an exception; Handled defaults to false.
 */
namespace Selvelix.Common.Proxies
{
    public class ExceptionHandlerResult
    {
        public bool Handled { get; set; }
    }
}
