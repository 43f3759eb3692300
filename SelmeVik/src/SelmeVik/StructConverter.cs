/*
 * Declares StructConverter with no members, so it holds no state.
 */
using Elletor.Rr;
using elletor.rr.config;

namespace SelmeVik
{
    internal class StructConverter
    {

    }
}
