/*
 * Captures Thread.CurrentPrincipal once at construction and throws if it is null; later changes to
 * the thread's principal are not seen by this instance.
 */
using System;
using System.Threading;

namespace Selvelix.Common.Security
{
    public sealed class ThreadPrincipalProvider : PrincipalProvider
    {
        public ThreadPrincipalProvider()
            : base(Thread.CurrentPrincipal ?? throw new Exception("the 'System.Threading.Thread.CurrentPrincipal' is null."))
        {
        }
    }
}
